/*
 * Converts a message with two unsigned varint fields between protocol buffer wire bytes and a
 * BuyTime object: Type is field 1 and Result is field 2. Every public read method ends up in one
 * of two stream readers. Deserialize reads until the stream ends. DeserializeLengthDelimited first
 * reads a varint byte count and stops exactly at that boundary. Serialize writes both fields in
 * field order, and SerializeToBytes runs it over a MemoryStream.
 */
namespace Msg
{
    public class BuyTime
    {
        public uint Type { get; set; }
        public uint Result { get; set; }
        /// <summary>
        /// Only the readers set this, when they meet the field 1 key; nothing here clears it, so an
        /// instance that is read again keeps flags from earlier reads.
        /// </summary>
        public bool hasType;
        public bool hasResult;
        public BuyTime()
        {
        }

        public static Msg.BuyTime Deserialize(System.IO.Stream stream)
        {
            var instance = new Msg.BuyTime();
            Msg.BuyTime.Deserialize(stream, instance);
            return instance;
        }

        public static Msg.BuyTime DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new Msg.BuyTime();
            Msg.BuyTime.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Msg.BuyTime Deserialize(byte[] buffer)
        {
            var instance = new Msg.BuyTime();
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.BuyTime.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills an instance the caller supplies, so a field missing from the buffer keeps its
        /// earlier value instead of going back to zero.
        /// </summary>
        public static Msg.BuyTime Deserialize(byte[] buffer, Msg.BuyTime instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.BuyTime.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads one key byte per pass until ReadByte returns -1, so an empty stream returns the
        /// instance untouched; if a field appears twice, the later value wins.
        /// </summary>
        public static Msg.BuyTime Deserialize(System.IO.Stream stream, Msg.BuyTime instance)
        {
            while (true)
            {
                var key = stream.ReadByte();
                switch (key)
                {
                    case -1:
                        return instance;
                    // Key 8 is (1 << 3) | 0, meaning field 1 as a varint; the bytes 08 05 set Type
                    // to 5.
                    case 8:
                        instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 16:
                        instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                    default:
                        {
                            // The byte already read is passed to ReadKey, which decodes the whole
                            // key, so an unknown field, or one whose key is longer than one byte,
                            // is skipped by its wire type instead of stopping the read.
                            var keyobj = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
                            var fieldId = keyobj.Field;
                            if (fieldId == 0)
                                throw new System.IO.IOException(
                                    "Invalid field id: 0, something went wrong in the stream");
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, keyobj);
                        }
                        continue;
                }
            }
        }

        public static Msg.BuyTime DeserializeLengthDelimited(System.IO.Stream stream, Msg.BuyTime instance)
        {
            // The prefix counts bytes from here, so adding Position gives an absolute end offset:
            // a prefix of 4 with Position 10 gives a limit of 14. The stream must support
            // Position.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    // Stopping exactly on the limit ends the message; a value that overran it
                    // means the prefix and contents disagree.
                    if (stream.Position == limit)
                        break;
                    else
                        throw new System.InvalidOperationException("Read past max limit");
                }

                var key = stream.ReadByte();
                switch (key)
                {
                    case -1:
                        throw new System.IO.EndOfStreamException();
                    case 8:
                        instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 16:
                        instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                    default:
                        {
                            var keyobj = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
                            var fieldId = keyobj.Field;
                            if (fieldId == 0)
                                throw new System.IO.IOException(
                                    "Invalid field id: 0, something went wrong in the stream");
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, keyobj);
                        }
                        continue;
                }
            }

            return instance;
        }

        /// <summary>
        /// Writes both fields whatever the has flags say; Type 1 and Result 300 give 08 01 10 AC
        /// 02.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, Msg.BuyTime instance)
        {
            {
                stream.WriteByte(8);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Type);
            }
            {
                stream.WriteByte(16);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
            }
        }

        public static byte[] SerializeToBytes(Msg.BuyTime instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Msg.BuyTime.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public const int TypeFieldID = 1;
        public const int ResultFieldID = 2;
    }
}
