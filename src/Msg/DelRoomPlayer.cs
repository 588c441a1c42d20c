/*
 * Encodes and decodes a protocol buffer message whose only content is an unsigned Id in field 1,
 * stored as a varint. Every Deserialize overload ends in one of two readers. The plain reader
 * consumes bytes until the stream ends. The length-delimited reader first reads a varint byte
 * count and stops exactly at that boundary. The byte-array overloads wrap the buffer in a
 * MemoryStream, and Serialize and SerializeToBytes go the other way, always emitting the Id
 * whether or not hasId is set.
 */
namespace Msg
{
    //S2C删除成员
    public class DelRoomPlayer
    {
        /// <summary>
        /// Only the readers set this to true, when they see key 8. Serialize ignores it, and a
        /// reused instance keeps it true from an earlier read.
        /// </summary>
        public bool hasId = false;
        public uint Id { get; set; }
        public DelRoomPlayer()
        {
        }
        public static DelRoomPlayer Deserialize(System.IO.Stream stream)
        {
            DelRoomPlayer instance = new DelRoomPlayer();
            Deserialize(stream, instance);
            return instance;
        }
        public static DelRoomPlayer DeserializeLengthDelimited(System.IO.Stream stream)
        {
            DelRoomPlayer instance = new DelRoomPlayer();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        public static DelRoomPlayer Deserialize(byte[] buffer)
        {
            DelRoomPlayer instance = new DelRoomPlayer();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        /// <summary>
        /// Fills a caller-supplied instance instead of a new one, so Id and hasId keep their
        /// earlier values when the buffer lacks field 1.
        /// </summary>
        public static DelRoomPlayer Deserialize(byte[] buffer, DelRoomPlayer instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static DelRoomPlayer Deserialize(System.IO.Stream stream, DelRoomPlayer instance)
        {
            while (true)
            {
                // ReadByte returns -1 only at end of stream, which is the normal end of an
                // undelimited message rather than an error.
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num)
                {
                    // Byte 8 is the key for field 1 with the varint wire type, (1 << 3) | 0. A
                    // repeated key overwrites Id, so the last value wins.
                    case 8:
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                }
                // Any other byte starts a key that the library decodes in full. A field-1 key with
                // another wire type, such as 13, lands here and is skipped.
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
        public static DelRoomPlayer DeserializeLengthDelimited(System.IO.Stream stream, DelRoomPlayer instance)
        {
            long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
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
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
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

        public static void Serialize(System.IO.Stream stream, DelRoomPlayer instance)
        {

            // Writes key 8, then Id as a varint: Id 300 gives the bytes 8, 0xAC, 0x02, and Id 0
            // still gives 8, 0.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
        }

        public static byte[] SerializeToBytes(DelRoomPlayer instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        public const int IdFieldID = 1;

    }

}
