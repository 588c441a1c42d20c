/*
 * Holds one protocol buffers message of a string, _Id, and four unsigned integers, PlayerId, Id,
 * Time and State, and converts it to and from bytes. Every Deserialize overload reaches one of two
 * stream readers: an unbounded loop that stops when the stream ends, and a bounded one that reads
 * a size prefix first. Reading sets the matching has flag for each field. Serialize ignores the
 * flags, writing the string only when non-null and the integers always.
 */
namespace Msg {
    public class OnLinePrize {
        /// <summary>
        /// These flags stay true once set, since no code here resets them; reuse an instance only
        /// if stale flags are acceptable.
        /// </summary>
        public bool has_Id;
        public bool hasPlayerId;
        public bool hasId;
        public bool hasTime;
        public bool hasState;

        public string _Id { get; set; }

        public uint PlayerId { get; set; }

        public uint Id { get; set; }

        public uint Time { get; set; }

        public uint State { get; set; }

        public OnLinePrize() {
        }

        /// <summary>
        /// Takes everything left in the stream as one message; use the length-delimited variant
        /// when messages are stacked back to back.
        /// </summary>
        public static OnLinePrize Deserialize(System.IO.Stream stream) {
            Msg.OnLinePrize instance = new Msg.OnLinePrize();
            Msg.OnLinePrize.Deserialize(stream, instance);

            return instance;
        }

        public static Msg.OnLinePrize DeserializeLengthDelimited(System.IO.Stream stream) {
            Msg.OnLinePrize instance = new Msg.OnLinePrize();
            Msg.OnLinePrize.DeserializeLengthDelimited(stream, instance);

            return instance;
        }

        public static Msg.OnLinePrize Deserialize(byte[] buffer) {
            Msg.OnLinePrize instance = new Msg.OnLinePrize();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Msg.OnLinePrize.Deserialize(ms, instance);

            return instance;
        }

        /// <summary>
        /// Fields the buffer does not mention keep their existing values on instance.
        /// </summary>
        public static Msg.OnLinePrize Deserialize(byte[] buffer, Msg.OnLinePrize instance) {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer)) {
                Msg.OnLinePrize.Deserialize(ms, instance);
                return instance;
            }
        }

        public static Msg.OnLinePrize Deserialize(System.IO.Stream stream, Msg.OnLinePrize instance) {
            while (true) {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num) {
                    // 10 = 1 << 3 | 2 is field 1 as a length-prefixed UTF-8 string. Later
                    // occurrences of any key replace earlier ones.
                    case 10:
                        instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        continue;
                    // 16, 24, 32 and 40 are fields 2 to 5 with wire type 0, read as varints.
                    case 16:
                        instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
                    case 24:
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 32:
                        instance.Time = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTime = true;
                        continue;
                    case 40:
                        instance.State = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        continue;
                    default:
                        // Keys not matched above, including field 1 with a non-string wire type
                        // (byte 8), are decoded fully by ReadKey and their values skipped by
                        // SkipKey.
                        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num, stream);
                        uint field = key.Field;
                        // A decoded field number of 0 cannot occur in valid protobuf and means the
                        // stream is out of step.
                        if (field == 0U)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");

                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

            return instance;
        }

        public static Msg.OnLinePrize DeserializeLengthDelimited(System.IO.Stream stream, Msg.OnLinePrize instance) {
            // For a prefix of 12 read from position 0, Position becomes 1 and the body ends at 13;
            // the stream must support Position.
            long num1 = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long num2 = num1 + stream.Position;
            while (true) {
                // Reaching the end exactly closes the message; going beyond it means a field
                // crossed the declared boundary.
                if (stream.Position >= num2) {
                    if (stream.Position == num2)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }

                int num3 = stream.ReadByte();
                // Input that ends before that boundary throws instead of returning a partial
                // result.
                if (num3 == -1)
                    throw new System.IO.EndOfStreamException();
                switch (num3) {
                    case 10:
                        instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        continue;
                    case 16:
                        instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser
                            .ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
                    case 24:
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 32:
                        instance.Time = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTime = true;
                        continue;
                    case 40:
                        instance.State = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        continue;
                    default:
                        SilentOrbit.ProtocolBuffers.Key key =
                            SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num3, stream);
                        uint field = key.Field;
                        if (field == 0U)
                            throw new System.IO.IOException(
                                "Invalid field id: 0, something went wrong in the stream");

                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

            return instance;
        }

        public static void Serialize(System.IO.Stream stream, Msg.OnLinePrize instance) {
            // A null _Id is skipped, so has_Id stays false when these bytes are read back.
            if (instance._Id != null) {
                stream.WriteByte(10);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream,
                    System.Text.Encoding.UTF8.GetBytes(instance._Id));
            }

            // The integer fields are always emitted, zero included: PlayerId 0 still costs the two
            // bytes 16 and 0.
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);
            stream.WriteByte(24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
            stream.WriteByte(32);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Time);
            stream.WriteByte(40);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.State);
        }

        /// <summary>
        /// Returns a new array with no size prefix.
        /// </summary>
        public static byte[] SerializeToBytes(Msg.OnLinePrize instance) {
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream()) {
                Msg.OnLinePrize.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Field numbers behind the key bytes: key = number &lt;&lt; 3 | wire type, so StateFieldID
        /// 5 gives 40.
        /// </summary>
        public const int _IdFieldID = 1;
        public const int PlayerIdFieldID = 2;
        public const int IdFieldID = 3;
        public const int TimeFieldID = 4;
        public const int StateFieldID = 5;
    }
}
