/*
 * Converts a protocol buffers message with one string field, Word, to and from bytes, with hasWord
 * noting whether the field was read. Every Deserialize overload ends in one of two stream readers.
 * One reads key bytes until the stream is exhausted; the other reads a size prefix first and stops
 * at exactly that boundary. Serialize writes Word only when it is non-null.
 */
namespace Msg {
    public class GetGiftWord {
        /// <summary>
        /// Set by reading and never reset, so it stays true on a reused instance even if later
        /// input lacks the field.
        /// </summary>
        public bool hasWord;

        public string Word { get; set; }

        public GetGiftWord() {
        }

        public static GetGiftWord Deserialize(System.IO.Stream stream) {
            Msg.GetGiftWord instance = new Msg.GetGiftWord();
            Msg.GetGiftWord.Deserialize(stream, instance);

            return instance;
        }

        public static Msg.GetGiftWord DeserializeLengthDelimited(System.IO.Stream stream) {
            Msg.GetGiftWord instance = new Msg.GetGiftWord();
            Msg.GetGiftWord.DeserializeLengthDelimited(stream, instance);

            return instance;
        }

        public static Msg.GetGiftWord Deserialize(byte[] buffer) {
            Msg.GetGiftWord instance = new Msg.GetGiftWord();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Msg.GetGiftWord.Deserialize(ms, instance);

            return instance;
        }

        /// <summary>
        /// Only keys present in buffer change the instance; without key 10, Word and hasWord keep
        /// their earlier values.
        /// </summary>
        public static Msg.GetGiftWord Deserialize(byte[] buffer, Msg.GetGiftWord instance) {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer)) {
                Msg.GetGiftWord.Deserialize(ms, instance);
                return instance;
            }
        }

        public static Msg.GetGiftWord Deserialize(System.IO.Stream stream, Msg.GetGiftWord instance) {
            while (true) {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num) {
                    // 10 = 1 << 3 | 2 is field 1, length-delimited. A byte of 8, the same field as
                    // a varint, does not match and is skipped by the default branch.
                    case 10:
                        instance.Word = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasWord = true;
                        continue;
                    default:
                        // ReadKey decodes the rest of a key that may span several bytes, and
                        // SkipKey drops its value by wire type, so unrecognised fields are
                        // tolerated.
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

        public static Msg.GetGiftWord DeserializeLengthDelimited(System.IO.Stream stream, Msg.GetGiftWord instance) {
            long num1 = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            // The end is the prefix plus the position just after it; for example, prefix 5 read
            // from position 0 gives 6. The stream must report Position.
            long num2 = num1 + stream.Position;
            while (true) {
                if (stream.Position >= num2) {
                    if (stream.Position == num2)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }

                int num3 = stream.ReadByte();
                // A stream that ends before that boundary throws rather than returning a partial
                // message.
                if (num3 == -1)
                    throw new System.IO.EndOfStreamException();
                switch (num3) {
                    case 10:
                        instance.Word = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasWord = true;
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

        public static void Serialize(System.IO.Stream stream, Msg.GetGiftWord instance) {
            // A null Word writes nothing and yields an empty message. An empty string still writes
            // key 10 followed by a zero length, so hasWord comes back true.
            if (instance.Word != null) {
                stream.WriteByte(10);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Word));
            }
        }

        /// <summary>
        /// The output carries no size prefix, so pair it with Deserialize(byte[]) rather than
        /// DeserializeLengthDelimited.
        /// </summary>
        public static byte[] SerializeToBytes(Msg.GetGiftWord instance) {
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream()) {
                Msg.GetGiftWord.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        public const int WordFieldID = 1;
    }
}
