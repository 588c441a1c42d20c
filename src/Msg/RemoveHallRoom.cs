/*
 * Serializes a message whose only content is an unsigned Id in protocol buffer field 1. Data can
 * enter in three ways: as a stream read to its end, as a stream holding a varint length followed
 * by that many bytes, or as a byte array. A byte array is wrapped in a MemoryStream and read to
 * its end. Parsing loops over keys, storing field 1, skipping all others, and throwing on the
 * invalid field number 0. Writing goes the other way, with a fixed key byte of 8.
 */
namespace Msg
{
    //移除房间
    public class RemoveHallRoom
    {
        /// <summary>
        /// Only meaningful after decoding. It flags that Id came from the input rather than from
        /// the default value 0.
        /// </summary>
        public bool hasId = false;
        public uint Id { get; set; }
        public RemoveHallRoom()
        {
        }
        public static RemoveHallRoom Deserialize(System.IO.Stream stream)
        {
            RemoveHallRoom instance = new RemoveHallRoom();
            Deserialize(stream, instance);
            return instance;
        }
        /// <summary>
        /// Reads a varint length first, which suits several messages sharing one stream. A plain
        /// Deserialize would keep reading past this message into whatever follows.
        /// </summary>
        public static RemoveHallRoom DeserializeLengthDelimited(System.IO.Stream stream)
        {
            RemoveHallRoom instance = new RemoveHallRoom();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        public static RemoveHallRoom Deserialize(byte[] buffer)
        {
            RemoveHallRoom instance = new RemoveHallRoom();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static RemoveHallRoom Deserialize(byte[] buffer, RemoveHallRoom instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        /// <summary>
        /// Parsing changes the given instance in place and returns the same reference. Fields
        /// absent from the input keep whatever values the instance already had.
        /// </summary>
        public static RemoveHallRoom Deserialize(System.IO.Stream stream, RemoveHallRoom instance)
        {
            while (true)
            {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num)
                {
                    // Key byte 8 means field 1 with the varint wire type. The value is read as a
                    // varint, so for example the bytes 0x96, 0x01 give 150.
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
        public static RemoveHallRoom DeserializeLengthDelimited(System.IO.Stream stream, RemoveHallRoom instance)
        {
            // The length is read as a uint and widened to long before Position is added, so a
            // length near uint.MaxValue does not wrap.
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

        public static void Serialize(System.IO.Stream stream, RemoveHallRoom instance)
        {

            stream.WriteByte(8);
            // Id is written as a varint after the key, which gives a two-byte message for any Id
            // below 128.
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
        }

        public static byte[] SerializeToBytes(RemoveHallRoom instance)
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
