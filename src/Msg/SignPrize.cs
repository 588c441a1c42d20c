/*
 * Converts a message with one field, Result (field 1, an unsigned varint), between protocol buffer
 * wire bytes and a SignPrize object. The read entry points wrap either a stream or a byte array in
 * a MemoryStream and run one of two loops. One loop reads until the stream ends, and the other
 * reads a varint length prefix first and stops exactly at it. Serialize and SerializeToBytes write
 * the single field back.
 */
namespace Msg
{
    public class SignPrize
    {
        public uint Result { get; set; }
        /// <summary>
        /// Marks that a read met field 1; only the deserializers set it, and they never clear it.
        /// </summary>
        public bool hasResult;
        public SignPrize()
        {
        }

        public static Msg.SignPrize Deserialize(System.IO.Stream stream)
        {
            var instance = new Msg.SignPrize();
            Msg.SignPrize.Deserialize(stream, instance);
            return instance;
        }

        public static Msg.SignPrize DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new Msg.SignPrize();
            Msg.SignPrize.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Msg.SignPrize Deserialize(byte[] buffer)
        {
            var instance = new Msg.SignPrize();
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.SignPrize.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills the supplied instance; if the buffer has no field 1, Result keeps its previous
        /// value.
        /// </summary>
        public static Msg.SignPrize Deserialize(byte[] buffer, Msg.SignPrize instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.SignPrize.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// The end of the stream (-1) is the normal exit, so an empty input returns the instance as
        /// it was.
        /// </summary>
        public static Msg.SignPrize Deserialize(System.IO.Stream stream, Msg.SignPrize instance)
        {
            while (true)
            {
                var key = stream.ReadByte();
                switch (key)
                {
                    case -1:
                        return instance;
                    // Key 8 is (1 << 3) | 0; for example the bytes 08 00 set Result to 0 and still
                    // set hasResult.
                    case 8:
                        instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                    default:
                        {
                            // Other keys are fully decoded by ReadKey and skipped by wire type, so
                            // extra fields from a larger schema do not break the read; field 0 is
                            // rejected.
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

        public static Msg.SignPrize DeserializeLengthDelimited(System.IO.Stream stream, Msg.SignPrize instance)
        {
            // The length is measured from just after the prefix, so Position is added to get the
            // absolute end offset.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Landing past the limit means a field straddled the boundary, which throws rather
                // than returning a partial message.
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
                    case -1:
                        throw new System.IO.EndOfStreamException();
                    case 8:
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
        /// Writes Result without checking hasResult; Result 1 becomes 08 01.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, Msg.SignPrize instance)
        {
            {
                stream.WriteByte(8);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
            }
        }

        public static byte[] SerializeToBytes(Msg.SignPrize instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Msg.SignPrize.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Matches key byte 8 from (1 &lt;&lt; 3) | 0.
        /// </summary>
        public const int ResultFieldID = 1;
    }
}
