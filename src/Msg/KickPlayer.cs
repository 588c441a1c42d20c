/*
 * Reads and writes a message holding one unsigned Id in field 1, in the protocol buffer wire
 * format, using the SilentOrbit ProtocolParser helpers. Decoding goes through one of two readers.
 * The unbounded reader stops at end of stream, and the bounded reader relies on a varint length
 * prefix. The byte-array and stream overloads only decide which instance is filled and where the
 * bytes come from. Encoding writes the Id unconditionally, so a default instance encodes as Id 0.
 */
namespace Msg
{
    //C2S移除房间成员
    public class KickPlayer
    {
        /// <summary>
        /// Records whether field 1 appeared during decoding. It stays false on a new instance and
        /// on empty input.
        /// </summary>
        public bool hasId = false;
        public uint Id { get; set; }
        public KickPlayer()
        {
        }
        public static KickPlayer Deserialize(System.IO.Stream stream)
        {
            KickPlayer instance = new KickPlayer();
            Deserialize(stream, instance);
            return instance;
        }
        public static KickPlayer DeserializeLengthDelimited(System.IO.Stream stream)
        {
            KickPlayer instance = new KickPlayer();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        public static KickPlayer Deserialize(byte[] buffer)
        {
            KickPlayer instance = new KickPlayer();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static KickPlayer Deserialize(byte[] buffer, KickPlayer instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        /// <summary>
        /// An empty stream returns the instance untouched, which on a fresh object means hasId is
        /// false and Id is 0.
        /// </summary>
        public static KickPlayer Deserialize(System.IO.Stream stream, KickPlayer instance)
        {
            while (true)
            {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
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
        public static KickPlayer DeserializeLengthDelimited(System.IO.Stream stream, KickPlayer instance)
        {
            // The prefix counts the bytes after itself, so adding Position after reading it gives
            // the absolute end. For the bytes 2, 8, 5 starting at position 0, limit is 2 + 1 = 3
            // and Id becomes 5. This needs a stream that reports Position.
            long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Landing exactly on the limit ends the message. Passing it means the last field
                // ran over the declared length, and that throws.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new System.InvalidOperationException("Read past max limit");
                }
                int num = stream.ReadByte();
                // Inside a delimited message, running out of bytes before the limit is a
                // truncation and throws, unlike in the unbounded reader.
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
                    // Field number 0 never appears in valid wire data, so a key that decodes to it
                    // means the bytes are misaligned.
                    case 0:
                        throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");

                    default:
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
            return instance;
        }

        public static void Serialize(System.IO.Stream stream, KickPlayer instance)
        {

            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
        }

        public static byte[] SerializeToBytes(KickPlayer instance)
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
