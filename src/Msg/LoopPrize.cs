/*
 * Encodes two unsigned integers, Cn and NextRmb, as protocol buffers varints under field numbers 1
 * and 2, each with a has flag that reading sets. Byte-array overloads wrap the data in a
 * MemoryStream and call the stream reader, which loops over key bytes until the stream is
 * exhausted. DeserializeLengthDelimited reads a size prefix first and stops at that boundary.
 * Serialize always emits both fields.
 */
namespace Msg {
    public class LoopPrize {
        /// <summary>
        /// These flags only ever go from false to true here, so reusing an instance carries earlier
        /// flags forward.
        /// </summary>
        public bool hasCn;
        public bool hasNextRmb;

        public uint Cn { get; set; }

        public uint NextRmb { get; set; }

        public LoopPrize() {
        }

        /// <summary>
        /// Reads until the stream ends, so nothing after this message may share the stream.
        /// </summary>
        public static LoopPrize Deserialize(System.IO.Stream stream) {
            Msg.LoopPrize instance = new Msg.LoopPrize();
            Msg.LoopPrize.Deserialize(stream, instance);

            return instance;
        }

        public static Msg.LoopPrize DeserializeLengthDelimited(System.IO.Stream stream) {
            Msg.LoopPrize instance = new Msg.LoopPrize();
            Msg.LoopPrize.DeserializeLengthDelimited(stream, instance);

            return instance;
        }

        public static Msg.LoopPrize Deserialize(byte[] buffer) {
            Msg.LoopPrize instance = new Msg.LoopPrize();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Msg.LoopPrize.Deserialize(ms, instance);

            return instance;
        }

        public static Msg.LoopPrize Deserialize(byte[] buffer, Msg.LoopPrize instance) {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer)) {
                Msg.LoopPrize.Deserialize(ms, instance);
                return instance;
            }
        }

        public static Msg.LoopPrize Deserialize(System.IO.Stream stream, Msg.LoopPrize instance) {
            while (true) {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num) {
                    // 8 = 1 << 3 | 0 and 16 = 2 << 3 | 0 are both varints; a repeated key
                    // overwrites the value read before it.
                    case 8:
                        instance.Cn = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCn = true;
                        continue;
                    case 16:
                        instance.NextRmb = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasNextRmb = true;
                        continue;
                    default:
                        // Unknown or mismatched keys are completed by ReadKey and their values
                        // dropped by SkipKey; a field number of 0 means the bytes are misaligned.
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

        public static Msg.LoopPrize DeserializeLengthDelimited(System.IO.Stream stream, Msg.LoopPrize instance) {
            // With prefix 4 read at position 10, Position becomes 11 and reading stops at 15.
            // Overshooting that end throws, and so does running out of stream first.
            long num1 = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long num2 = num1 + stream.Position;
            while (true) {
                if (stream.Position >= num2) {
                    if (stream.Position == num2)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }

                int num3 = stream.ReadByte();
                if (num3 == -1)
                    throw new System.IO.EndOfStreamException();
                switch (num3) {
                    case 8:
                        instance.Cn = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCn = true;
                        continue;
                    case 16:
                        instance.NextRmb = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasNextRmb = true;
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

        public static void Serialize(System.IO.Stream stream, Msg.LoopPrize instance) {
            // Both fields are written whatever their has flags say, even at zero: Cn 1 and NextRmb
            // 0 encode as hex 08 01 10 00.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Cn);
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.NextRmb);
        }

        /// <summary>
        /// The output has no size prefix, so it reads back through Deserialize(byte[]) rather than
        /// DeserializeLengthDelimited.
        /// </summary>
        public static byte[] SerializeToBytes(Msg.LoopPrize instance) {
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream()) {
                Msg.LoopPrize.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Field numbers on the wire; each equals its key byte shifted right by three, for example
        /// 16 &gt;&gt; 3 = 2.
        /// </summary>
        public const int CnFieldID = 1;
        public const int NextRmbFieldID = 2;
    }
}
