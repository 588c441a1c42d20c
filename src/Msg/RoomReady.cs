/*
 * Wraps a single unsigned Guild value in protocol buffer field 1 and moves it between objects and
 * bytes. Two readers do the parsing: one is bounded by end of stream and the other by a varint
 * length prefix. All the Deserialize overloads end in one of these two. Serialize emits key 8 and
 * the Guild varint without any presence check. Unrecognized fields are consumed and ignored, and
 * field number 0 aborts the read with an IOException.
 */
namespace Msg
{
    public class RoomReady
    {
        /// <summary>
        /// True once a Guild value has been decoded. If the key appears twice, Guild holds the
        /// later value and the flag simply stays true.
        /// </summary>
        public bool hasGuild = false;
        public uint Guild { get; set; }
        public RoomReady()
        {
        }
        public static RoomReady Deserialize(System.IO.Stream stream)
        {
            RoomReady instance = new RoomReady();
            Deserialize(stream, instance);
            return instance;
        }
        public static RoomReady DeserializeLengthDelimited(System.IO.Stream stream)
        {
            RoomReady instance = new RoomReady();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        public static RoomReady Deserialize(byte[] buffer)
        {
            RoomReady instance = new RoomReady();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        /// <summary>
        /// Lets a caller reuse one instance across buffers. hasGuild is never cleared here, so
        /// after a buffer without field 1 it may still read true.
        /// </summary>
        public static RoomReady Deserialize(byte[] buffer, RoomReady instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static RoomReady Deserialize(System.IO.Stream stream, RoomReady instance)
        {
            while (true)
            {
                // -1 means end of stream. Every byte before that is treated as the start of a key.
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num)
                {
                    case 8:
                        instance.Guild = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasGuild = true;
                        continue;
                }
                // A byte other than 8 is decoded as a full key, which spans more than one byte for
                // field numbers above 15.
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
        public static RoomReady DeserializeLengthDelimited(System.IO.Stream stream, RoomReady instance)
        {
            // Sets the absolute end of this message, which is Position after the length prefix
            // plus the prefixed byte count. A prefix of 0 ends the loop at once, leaving hasGuild
            // false.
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
                        instance.Guild = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasGuild = true;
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

        public static void Serialize(System.IO.Stream stream, RoomReady instance)
        {

            // Guild 0 still encodes as the bytes 8, 0, because nothing tests hasGuild before
            // writing.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Guild);
        }

        public static byte[] SerializeToBytes(RoomReady instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Field number 1 with the varint wire type gives the key byte 8 used throughout.
        /// </summary>
        public const int GuildFieldID = 1;

    }

}
