/*
 * Converts a message with one field, Id (field 1, an unsigned varint), between protocol buffer
 * wire bytes and a TimeLvPrize object. Each read overload ends in either an unbounded loop, which
 * finishes at end of stream, or a bounded loop, which first reads a varint length and stops
 * exactly there. Serialize writes the field back, and SerializeToBytes returns those bytes as an
 * array.
 */
namespace Msg
{
    public class TimeLvPrize
    {
        public uint Id { get; set; }
        /// <summary>
        /// Set by the readers once a field 1 key is read; the object never clears it, and Serialize
        /// does not read it.
        /// </summary>
        public bool hasId;
        public TimeLvPrize()
        {
        }

        public static Msg.TimeLvPrize Deserialize(System.IO.Stream stream)
        {
            var instance = new Msg.TimeLvPrize();
            Msg.TimeLvPrize.Deserialize(stream, instance);
            return instance;
        }

        public static Msg.TimeLvPrize DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new Msg.TimeLvPrize();
            Msg.TimeLvPrize.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Msg.TimeLvPrize Deserialize(byte[] buffer)
        {
            var instance = new Msg.TimeLvPrize();
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.TimeLvPrize.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// The given instance is filled in place, so Id keeps its old value when the buffer has no
        /// field 1.
        /// </summary>
        public static Msg.TimeLvPrize Deserialize(byte[] buffer, Msg.TimeLvPrize instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.TimeLvPrize.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Returns when ReadByte gives -1, so an empty stream is a valid, empty message.
        /// </summary>
        public static Msg.TimeLvPrize Deserialize(System.IO.Stream stream, Msg.TimeLvPrize instance)
        {
            while (true)
            {
                var key = stream.ReadByte();
                switch (key)
                {
                    case -1:
                        return instance;
                    // Key 8 is field 1 as a varint; 08 AC 02 sets Id to 300, and a second 08 key
                    // would replace it.
                    case 8:
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    default:
                        {
                            // Unknown or multi-byte keys are decoded by ReadKey and skipped
                            // according to their wire type; only field 0 is treated as corrupt.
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

        public static Msg.TimeLvPrize DeserializeLengthDelimited(System.IO.Stream stream, Msg.TimeLvPrize instance)
        {
            // Adds Position to the relative length to get an absolute end; a prefix of 3 read when
            // Position is 20 stops at 23.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Finishing exactly on the limit returns the message, and finishing past it
                // throws.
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
                    // Here the stream ending before the limit counts as truncation.
                    case -1:
                        throw new System.IO.EndOfStreamException();
                    case 8:
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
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
        /// Id is written even when it was never set, so a fresh object serializes to 08 00.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, Msg.TimeLvPrize instance)
        {
            {
                stream.WriteByte(8);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
            }
        }

        public static byte[] SerializeToBytes(Msg.TimeLvPrize instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Msg.TimeLvPrize.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// (1 &lt;&lt; 3) | 0 gives the key byte 8 used above.
        /// </summary>
        public const int IdFieldID = 1;
    }
}
