/*
 * Converts a protocol buffers message of three unsigned integers, Id, Gold and Prize, to and from
 * bytes, each stored as a varint under field numbers 1 to 3. The Deserialize overloads funnel into
 * a stream reader that consumes key bytes until the stream ends. DeserializeLengthDelimited
 * instead reads a size prefix and stops there. Reading sets hasId, hasGold and hasPrize, and
 * Serialize writes all three fields regardless of them.
 */
namespace Msg {
    public class SerialCon {
        /// <summary>
        /// Nothing here clears these flags, so reusing an instance keeps earlier flags.
        /// </summary>
        public bool hasId;
        public bool hasGold;
        public bool hasPrize;

        public uint Id { get; set; }

        public uint Gold { get; set; }

        public uint Prize { get; set; }

        public SerialCon() {
        }

        /// <summary>
        /// The stream must hold exactly one message, since reading continues to its end.
        /// </summary>
        public static SerialCon Deserialize(System.IO.Stream stream) {
            Msg.SerialCon instance = new Msg.SerialCon();
            Msg.SerialCon.Deserialize(stream, instance);

            return instance;
        }

        public static Msg.SerialCon DeserializeLengthDelimited(System.IO.Stream stream) {
            Msg.SerialCon instance = new Msg.SerialCon();
            Msg.SerialCon.DeserializeLengthDelimited(stream, instance);

            return instance;
        }

        public static Msg.SerialCon Deserialize(byte[] buffer) {
            Msg.SerialCon instance = new Msg.SerialCon();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Msg.SerialCon.Deserialize(ms, instance);

            return instance;
        }

        public static Msg.SerialCon Deserialize(byte[] buffer, Msg.SerialCon instance) {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer)) {
                Msg.SerialCon.Deserialize(ms, instance);
                return instance;
            }
        }

        public static Msg.SerialCon Deserialize(System.IO.Stream stream, Msg.SerialCon instance) {
            while (true) {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num) {
                    // Keys 8, 16 and 24 are fields 1, 2 and 3 with the varint wire type; a
                    // repeated key keeps the last value.
                    case 8:
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 16:
                        instance.Gold = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasGold = true;
                        continue;
                    case 24:
                        instance.Prize = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPrize = true;
                        continue;
                    default:
                        // Anything else is decoded by ReadKey, which may need further bytes for
                        // large field numbers, and its value is dropped by SkipKey.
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

        public static Msg.SerialCon DeserializeLengthDelimited(System.IO.Stream stream, Msg.SerialCon instance) {
            // The body ends prefix bytes after the prefix itself: prefix 6 read from position 3
            // leaves Position at 4, so the loop stops at 10.
            long num1 = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long num2 = num1 + stream.Position;
            while (true) {
                // An exact hit ends the message; any overshoot means a value crossed the declared
                // size.
                if (stream.Position >= num2) {
                    if (stream.Position == num2)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }

                int num3 = stream.ReadByte();
                // A stream that ends inside the declared body throws.
                if (num3 == -1)
                    throw new System.IO.EndOfStreamException();
                switch (num3) {
                    case 8:
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 16:
                        instance.Gold = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasGold = true;
                        continue;
                    case 24:
                        instance.Prize = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPrize = true;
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

        public static void Serialize(System.IO.Stream stream, Msg.SerialCon instance) {
            // All three fields are written even at zero, so a default instance yields the six
            // bytes 08 00 10 00 18 00 in hex.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Gold);
            stream.WriteByte(24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Prize);
        }

        /// <summary>
        /// The result has no size prefix, so read it back with Deserialize(byte[]).
        /// </summary>
        public static byte[] SerializeToBytes(Msg.SerialCon instance) {
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream()) {
                Msg.SerialCon.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Wire field numbers; shifting each left by three gives its key byte, so PrizeFieldID 3
        /// gives 24.
        /// </summary>
        public const int IdFieldID = 1;
        public const int GoldFieldID = 2;
        public const int PrizeFieldID = 3;
    }
}
