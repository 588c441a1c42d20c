/*
 * Converts a one-field message, an unsigned Post in protocol buffer field 1, between objects and
 * bytes. Callers choose how the input is bounded. Deserialize reads until the stream ends,
 * DeserializeLengthDelimited reads a varint size and stops after that many bytes, and the
 * byte-array forms read the whole array. All parsing paths set hasPost when they meet key 8 and
 * skip every other field. Serialize always writes key 8 and then the Post varint.
 */
namespace Msg
{
    //C2S选择出战位置
    public class SelectPost
    {
        /// <summary>
        /// Tells a reader whether Post was present in the decoded bytes. A new instance starts
        /// false, and Serialize never looks at it.
        /// </summary>
        public bool hasPost = false;
        public uint Post { get; set; }
        public SelectPost()
        {
        }
        public static SelectPost Deserialize(System.IO.Stream stream)
        {
            SelectPost instance = new SelectPost();
            Deserialize(stream, instance);
            return instance;
        }
        /// <summary>
        /// Creates the instance and hands it to the bounded reader, which consumes the length
        /// prefix and exactly the bytes it announces.
        /// </summary>
        public static SelectPost DeserializeLengthDelimited(System.IO.Stream stream)
        {
            SelectPost instance = new SelectPost();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        public static SelectPost Deserialize(byte[] buffer)
        {
            SelectPost instance = new SelectPost();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static SelectPost Deserialize(byte[] buffer, SelectPost instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static SelectPost Deserialize(System.IO.Stream stream, SelectPost instance)
        {
            while (true)
            {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num)
                {
                    case 8:
                        // Post is decoded as an unsigned varint. For example, 0x05 gives 5, and
                        // 0x80, 0x01 gives 128.
                        instance.Post = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPost = true;
                        continue;
                }
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                switch (key.Field)
                {
                    case 0:
                        // A key whose field number is 0 cannot occur in valid data, so parsing
                        // stops with an IOException instead of skipping it.
                        throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");

                    default:
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
            return instance;
        }
        public static SelectPost DeserializeLengthDelimited(System.IO.Stream stream, SelectPost instance)
        {
            // For the bytes 2, 8, 3 read from position 10, the prefix ends at 11 and limit is 13.
            // After 8 and 3 are read, Position is 13 and Post is 3.
            long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // The limit check runs before each key, so a message that ends exactly on the
                // limit finishes cleanly, while an overrun throws InvalidOperationException.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new System.InvalidOperationException("Read past max limit");
                }
                int num = stream.ReadByte();
                if (num == -1)
                    throw new System.IO.EndOfStreamException();
                switch (num)
                {
                    case 8:
                        instance.Post = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPost = true;
                        continue;
                }
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                switch (key.Field)
                {
                    case 0:
                        throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");

                    default:
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
            return instance;
        }

        public static void Serialize(System.IO.Stream stream, SelectPost instance)
        {

            stream.WriteByte(8);
            // Values below 128 take one byte after the key, and larger Post values take up to
            // five.
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Post);
        }

        public static byte[] SerializeToBytes(SelectPost instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        public const int PostFieldID = 1;

    }

}
