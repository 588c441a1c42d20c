/*
 * Converts one protocol buffers message between bytes and an object holding a string, _Id, and
 * four unsigned integers, each with a has flag. All the public Deserialize overloads reach one of
 * two stream readers. One reads key bytes until the stream runs out; the other reads a size prefix
 * first and stops at exactly that many bytes. Serialize writes the fields in field-number order,
 * and the Deserialize methods are the only code here that sets the has flags.
 */
namespace Msg {
    public class ChessBoard {
        /// <summary>
        /// Each flag turns true when its key is read, and nothing here clears it, so an instance
        /// reused for a second Deserialize call keeps the flags from the first input.
        /// </summary>
        public bool has_Id;
        public bool hasPlayerId;
        public bool hasPost;
        public bool hasNum;
        public bool hasTime;

        public string _Id { get; set; }

        public uint PlayerId { get; set; }

        public uint Post { get; set; }

        public uint Num { get; set; }

        public uint Time { get; set; }

        public ChessBoard() {
        }

        /// <summary>
        /// Consumes the stream to its end, so the remaining bytes must be exactly one message;
        /// several messages in one stream need the length-delimited reader.
        /// </summary>
        public static ChessBoard Deserialize(System.IO.Stream stream) {
            Msg.ChessBoard instance = new Msg.ChessBoard();
            Msg.ChessBoard.Deserialize(stream, instance);

            return instance;
        }

        public static Msg.ChessBoard DeserializeLengthDelimited(System.IO.Stream stream) {
            Msg.ChessBoard instance = new Msg.ChessBoard();
            Msg.ChessBoard.DeserializeLengthDelimited(stream, instance);

            return instance;
        }

        public static Msg.ChessBoard Deserialize(byte[] buffer) {
            Msg.ChessBoard instance = new Msg.ChessBoard();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Msg.ChessBoard.Deserialize(ms, instance);

            return instance;
        }

        public static Msg.ChessBoard Deserialize(byte[] buffer, Msg.ChessBoard instance) {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer)) {
                Msg.ChessBoard.Deserialize(ms, instance);
                return instance;
            }
        }

        public static Msg.ChessBoard Deserialize(System.IO.Stream stream, Msg.ChessBoard instance) {
            while (true) {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num) {
                    // A key byte is (field number << 3) | wire type, so 10 = 1 << 3 | 2 is field
                    // 1, length-delimited: a size, then that many UTF-8 bytes. If a key repeats,
                    // the later value overwrites the earlier one.
                    case 10:
                        instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        continue;
                    // 16 = 2 << 3 | 0 is field 2 as a varint; the same rule gives 24, 32 and 40
                    // for fields 3, 4 and 5.
                    case 16:
                        instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
                    case 24:
                        instance.Post = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPost = true;
                        continue;
                    case 32:
                        instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        continue;
                    case 40:
                        instance.Time = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTime = true;
                        continue;
                    default:
                        // Every other first byte lands here, including a known field with an
                        // unexpected wire type, such as 8 for field 1. ReadKey completes the key
                        // from the byte already taken, and SkipKey discards its value.
                        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num, stream);
                        uint field = key.Field;
                        // Field number 0 is not valid in protobuf, so it signals that the reader
                        // is no longer aligned on a key.
                        if (field == 0U)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");

                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

            return instance;
        }

        public static Msg.ChessBoard DeserializeLengthDelimited(System.IO.Stream stream, Msg.ChessBoard instance) {
            // The prefix counts the bytes after itself: a prefix of 7 read from position 0 leaves
            // Position at 1, so the message ends at 8. The stream must report Position.
            long num1 = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long num2 = num1 + stream.Position;
            while (true) {
                if (stream.Position >= num2) {
                    if (stream.Position == num2)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }

                int num3 = stream.ReadByte();
                // Here a stream that ends before the declared size is reached is an error, not a
                // normal finish.
                if (num3 == -1)
                    throw new System.IO.EndOfStreamException();
                switch (num3) {
                    case 10:
                        instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        continue;
                    case 16:
                        instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
                    case 24:
                        instance.Post = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPost = true;
                        continue;
                    case 32:
                        instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        continue;
                    case 40:
                        instance.Time = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTime = true;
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

        public static void Serialize(System.IO.Stream stream, Msg.ChessBoard instance) {
            // A null _Id is left out, so reading the bytes back leaves has_Id false; an empty
            // string still writes key 10 and a zero length.
            if (instance._Id != null) {
                stream.WriteByte(10);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance._Id));
            }

            // The integers are written even when zero or unflagged, so every has flag comes back
            // true after a round trip. A varint takes one to five bytes; for example, 300 is
            // written as 0xAC 0x02.
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);
            stream.WriteByte(24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Post);
            stream.WriteByte(32);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Num);
            stream.WriteByte(40);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Time);
        }

        public static byte[] SerializeToBytes(Msg.ChessBoard instance) {
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream()) {
                Msg.ChessBoard.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Wire field numbers; each key byte in the switches is one of these shifted left three
        /// bits plus the wire type.
        /// </summary>
        public const int _IdFieldID = 1;
        public const int PlayerIdFieldID = 2;
        public const int PostFieldID = 3;
        public const int NumFieldID = 4;
        public const int TimeFieldID = 5;
    }
}
