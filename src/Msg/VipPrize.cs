/*
 * Converts a message with three unsigned varint fields between protocol buffer wire bytes and a
 * VipPrize object: Type is field 1, Lv is field 2 and Result is field 3. The stream and byte array
 * overloads all lead to two readers: one reads to end of stream, and the other reads a varint
 * length prefix and stops exactly at that offset. Serialize writes all three fields in order, and
 * SerializeToBytes collects them into an array. The has flags show only what the last reads met.
 */
namespace Msg
{
    public class VipPrize
    {
        public uint Type { get; set; }
        public uint Lv { get; set; }
        public uint Result { get; set; }
        /// <summary>
        /// Becomes true when a read meets field 1; nothing in this class sets it back to false.
        /// </summary>
        public bool hasType;
        public bool hasLv;
        public bool hasResult;
        public VipPrize()
        {
        }

        public static Msg.VipPrize Deserialize(System.IO.Stream stream)
        {
            var instance = new Msg.VipPrize();
            Msg.VipPrize.Deserialize(stream, instance);
            return instance;
        }

        public static Msg.VipPrize DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new Msg.VipPrize();
            Msg.VipPrize.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Msg.VipPrize Deserialize(byte[] buffer)
        {
            var instance = new Msg.VipPrize();
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.VipPrize.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Writes into the instance provided, so fields missing from the buffer keep what they held
        /// before.
        /// </summary>
        public static Msg.VipPrize Deserialize(byte[] buffer, Msg.VipPrize instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.VipPrize.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Loops one key byte at a time until end of stream (-1); the fields may come in any order,
        /// and a repeated field keeps its last value.
        /// </summary>
        public static Msg.VipPrize Deserialize(System.IO.Stream stream, Msg.VipPrize instance)
        {
            while (true)
            {
                var key = stream.ReadByte();
                switch (key)
                {
                    case -1:
                        return instance;
                    case 8:
                        instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 16:
                        instance.Lv = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;
                    // Key 24 is (3 << 3) | 0, field 3 as a varint; 18 02 sets Result to 2.
                    case 24:
                        instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                    default:
                        {
                            // Keys the switch does not list, including those with field numbers
                            // above 15, which need more than one byte, are decoded by ReadKey and
                            // skipped; a decoded field 0 throws IOException.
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

        public static Msg.VipPrize DeserializeLengthDelimited(System.IO.Stream stream, Msg.VipPrize instance)
        {
            // The prefix gives the body length from the current offset, so adding Position yields
            // an absolute limit; a prefix of 6 with Position 0 stops at 6.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Hitting the limit exactly ends the loop; passing it means a field crossed the
                // boundary and throws.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new System.InvalidOperationException("Read past max limit");
                }

                var key = stream.ReadByte();
                switch (key)
                {
                    // Running out of data before the limit is treated as truncation and throws
                    // EndOfStreamException.
                    case -1:
                        throw new System.IO.EndOfStreamException();
                    case 8:
                        instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 16:
                        instance.Lv = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;
                    case 24:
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
        /// All three fields are written every time; Type 2, Lv 5 and Result 0 give 08 02 10 05 18
        /// 00.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, Msg.VipPrize instance)
        {
            {
                stream.WriteByte(8);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Type);
            }
            {
                stream.WriteByte(16);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Lv);
            }
            {
                stream.WriteByte(24);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
            }
        }

        public static byte[] SerializeToBytes(Msg.VipPrize instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Msg.VipPrize.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Shifting each id left 3 bits gives the key bytes 8, 16 and 24 used by the readers.
        /// </summary>
        public const int TypeFieldID = 1;
        public const int LvFieldID = 2;
        public const int ResultFieldID = 3;
    }
}
