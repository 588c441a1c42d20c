/*
 * Carries one unsigned Id as protocol buffer field 1 and converts it to and from bytes.
 * Deserialize(stream, instance) and DeserializeLengthDelimited(stream, instance) hold all the
 * parsing. The other overloads either create an instance or wrap a byte array in a MemoryStream,
 * then delegate to those two. Unknown fields are skipped rather than rejected, so input with extra
 * fields still decodes. Serialize writes only the key byte and the varint Id, and SerializeToBytes
 * collects that output into an array.
 */
namespace Msg
{
    //S2C开启符文
    public class OpenRune
    {
        public bool hasId = false;
        /// <summary>
        /// Any uint value is accepted. Values up to 127 encode in one varint byte, and larger ones
        /// take up to five.
        /// </summary>
        public uint Id { get; set; }
        public OpenRune()
        {
        }
        public static OpenRune Deserialize(System.IO.Stream stream)
        {
            OpenRune instance = new OpenRune();
            Deserialize(stream, instance);
            return instance;
        }
        public static OpenRune DeserializeLengthDelimited(System.IO.Stream stream)
        {
            OpenRune instance = new OpenRune();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        public static OpenRune Deserialize(byte[] buffer)
        {
            OpenRune instance = new OpenRune();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        /// <summary>
        /// Unlike the one-argument overload, this lets the caller choose the target object. The
        /// MemoryStream is disposed once parsing returns.
        /// </summary>
        public static OpenRune Deserialize(byte[] buffer, OpenRune instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static OpenRune Deserialize(System.IO.Stream stream, OpenRune instance)
        {
            while (true)
            {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num)
                {
                    // Tag 8 is field 1 as a varint, matched on the raw byte before any full key
                    // decoding.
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
                        // SkipKey consumes the unknown field's value so that the loop resumes at
                        // the next key.
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
            return instance;
        }
        public static OpenRune DeserializeLengthDelimited(System.IO.Stream stream, OpenRune instance)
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

        public static void Serialize(System.IO.Stream stream, OpenRune instance)
        {

            // There is no check of hasId: the Id is written even when it was never set, so reading
            // the output back always sets hasId.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
        }

        public static byte[] SerializeToBytes(OpenRune instance)
        {
            // ToArray copies only the written bytes, so the result is exactly the key plus the
            // varint, two to six bytes in all.
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        public const int IdFieldID = 1;

    }

}
