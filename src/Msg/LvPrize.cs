/*
 * Converts a message with two unsigned varint fields between protocol buffer wire bytes and an
 * LvPrize object: Lv is field 1 and Result is field 2. The byte and stream overloads all run one
 * of two loops. The plain loop reads to end of stream. The length-delimited loop reads a varint
 * size and stops exactly at that offset. Serialize emits both fields in field order, and
 * SerializeToBytes collects that output into an array.
 */
namespace Msg
{
    public class LvPrize
    {
        public uint Lv { get; set; }
        public uint Result { get; set; }
        /// <summary>
        /// Set only by the readers when a field 1 key is read; it is never reset here.
        /// </summary>
        public bool hasLv;
        public bool hasResult;
        public LvPrize()
        {
        }

        public static Msg.LvPrize Deserialize(System.IO.Stream stream)
        {
            var instance = new Msg.LvPrize();
            Msg.LvPrize.Deserialize(stream, instance);
            return instance;
        }

        public static Msg.LvPrize DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new Msg.LvPrize();
            Msg.LvPrize.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Msg.LvPrize Deserialize(byte[] buffer)
        {
            var instance = new Msg.LvPrize();
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.LvPrize.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reuses the given instance, so values already in it survive for any field the buffer does
        /// not contain.
        /// </summary>
        public static Msg.LvPrize Deserialize(byte[] buffer, Msg.LvPrize instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.LvPrize.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Loops until ReadByte reports end of stream with -1; with no bytes at all, the instance
        /// comes back unchanged.
        /// </summary>
        public static Msg.LvPrize Deserialize(System.IO.Stream stream, Msg.LvPrize instance)
        {
            while (true)
            {
                var key = stream.ReadByte();
                switch (key)
                {
                    case -1:
                        return instance;
                    // Key 8 is field 1 with wire type 0; for example 08 96 01 decodes to Lv 150.
                    case 8:
                        instance.Lv = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;
                    case 16:
                        instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                    default:
                        {
                            // Keys outside the switch, including those longer than one byte, are
                            // decoded by ReadKey and skipped. Field number 0 does not exist in the
                            // format, so it raises IOException.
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

        public static Msg.LvPrize DeserializeLengthDelimited(System.IO.Stream stream, Msg.LvPrize instance)
        {
            // Turns the relative length prefix into an absolute stop offset; a prefix of 2 with
            // Position 7 gives a limit of 9.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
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

                var key = stream.ReadByte();
                switch (key)
                {
                    // Ending the stream before the limit is an error here, while the plain reader
                    // treats it as a normal finish.
                    case -1:
                        throw new System.IO.EndOfStreamException();
                    case 8:
                        instance.Lv = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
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
        /// Emits Lv and Result every time, including zero values.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, Msg.LvPrize instance)
        {
            {
                stream.WriteByte(8);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Lv);
            }
            {
                stream.WriteByte(16);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
            }
        }

        public static byte[] SerializeToBytes(Msg.LvPrize instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Msg.LvPrize.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Each id, shifted left 3 bits, gives the key byte above: 1 → 8 and 2 → 16.
        /// </summary>
        public const int LvFieldID = 1;
        public const int ResultFieldID = 2;
    }
}
