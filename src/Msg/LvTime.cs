/*
 * Moves a protocol buffers message of two unsigned integers, Id and State, between bytes and an
 * object, setting hasId and hasState as each field is read. The stream reader loops over key bytes
 * until the stream ends. The byte-array and instance-less overloads only prepare a stream or a
 * fresh instance for it, and DeserializeLengthDelimited bounds the same loop by a leading size.
 * Serialize writes both fields unconditionally.
 */
namespace Msg {
    public class LvTime {
        /// <summary>
        /// Only the Deserialize methods set these, and they never clear them.
        /// </summary>
        public bool hasId;
        public bool hasState;

        public uint Id { get; set; }

        public uint State { get; set; }

        public LvTime() {
        }

        public static LvTime Deserialize(System.IO.Stream stream) {
            Msg.LvTime instance = new Msg.LvTime();
            Msg.LvTime.Deserialize(stream, instance);

            return instance;
        }

        public static Msg.LvTime DeserializeLengthDelimited(System.IO.Stream stream) {
            Msg.LvTime instance = new Msg.LvTime();
            Msg.LvTime.DeserializeLengthDelimited(stream, instance);

            return instance;
        }

        public static Msg.LvTime Deserialize(byte[] buffer) {
            Msg.LvTime instance = new Msg.LvTime();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Msg.LvTime.Deserialize(ms, instance);

            return instance;
        }

        /// <summary>
        /// Decoding into an existing instance leaves any field missing from buffer untouched.
        /// </summary>
        public static Msg.LvTime Deserialize(byte[] buffer, Msg.LvTime instance) {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer)) {
                Msg.LvTime.Deserialize(ms, instance);
                return instance;
            }
        }

        public static Msg.LvTime Deserialize(System.IO.Stream stream, Msg.LvTime instance) {
            while (true) {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num) {
                    // 8 and 16 are fields 1 and 2 with wire type 0, the varint type; only a
                    // single-byte key equal to one of these takes a case here.
                    case 8:
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 16:
                        instance.State = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        continue;
                    default:
                        // Other keys, possibly multi-byte, are finished by ReadKey from the byte
                        // already read, and SkipKey then discards the value.
                        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num, stream);
                        uint field = key.Field;
                        if (field == 0U)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");

                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

            return instance;
        }

        public static Msg.LvTime DeserializeLengthDelimited(System.IO.Stream stream, Msg.LvTime instance) {
            // The varint prefix gives the body size in bytes, so the end lies that many bytes past
            // the current position; the stream must expose Position.
            long num1 = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long num2 = num1 + stream.Position;
            while (true) {
                if (stream.Position >= num2) {
                    if (stream.Position == num2)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }

                int num3 = stream.ReadByte();
                // Running out of input inside the declared body is an error here, unlike in the
                // unbounded reader.
                if (num3 == -1)
                    throw new System.IO.EndOfStreamException();
                switch (num3) {
                    case 8:
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 16:
                        instance.State = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        continue;
                    default:
                        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num3, stream);
                        uint field = key.Field;
                        if (field == 0U)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");

                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

            return instance;
        }

        public static void Serialize(System.IO.Stream stream, Msg.LvTime instance) {
            // Both fields are written even when zero; Id 150 and State 1 encode as hex 08 96 01 10
            // 01, since 150 needs two varint bytes.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.State);
        }

        /// <summary>
        /// Collects the Serialize output from a MemoryStream; the bytes carry no size prefix.
        /// </summary>
        public static byte[] SerializeToBytes(Msg.LvTime instance) {
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream()) {
                Msg.LvTime.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        public const int IdFieldID = 1;
        public const int StateFieldID = 2;
    }
}
