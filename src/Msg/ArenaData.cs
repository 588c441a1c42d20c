/*
 * Reads and writes arena data in the protocol buffers wire format: two repeated lists of nested
 * Arena messages and one unsigned Time value. Every entry point funnels into one of two loops.
 * Deserialize reads tags until the stream ends, while DeserializeLengthDelimited first reads a
 * varint byte count and stops exactly at that offset, which is how a parent embeds this message.
 * Each Arena element is decoded through Arena.DeserializeLengthDelimited, so the nested type must
 * use the same framing. Serialize writes each list element under its own tag and then Time.
 */
namespace Msg
{
    /// <summary>
    /// 竞技场信息
    /// </summary>
    public class ArenaData
    {
        /// <summary>
        /// Repeated field 1. Each Arena read is appended, so deserializing into an instance that
        /// already holds entries keeps the old ones.
        /// </summary>
        public System.Collections.Generic.List<Arena> Arena { get; set; }

        public System.Collections.Generic.List<Arena> Ten { get; set; }

        public uint Time { get; set; }

        /// <summary>
        /// The has flags are set only by the deserializers when a field's tag is seen. Nothing here
        /// clears them, and Serialize ignores them.
        /// </summary>
        public bool hasArena;
        public bool hasTen;
        public bool hasTime;
        /// <summary>
        /// These are the field numbers behind the wire tags below: tag byte = field number shifted
        /// left by three, OR the wire type.
        /// </summary>
        public const int ArenaFieldID = 1;
        public const int TenFieldID = 2;
        public const int TimeFieldID = 3;

        public static ArenaData Deserialize(System.IO.Stream stream)
        {
            ArenaData instance = new ArenaData();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static ArenaData DeserializeLengthDelimited(System.IO.Stream stream)
        {
            ArenaData instance = new ArenaData();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static ArenaData Deserialize(byte[] buffer)
        {
            ArenaData instance = new ArenaData();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }

        /// <summary>
        /// Reuses the given instance, so its existing list entries are kept and new ones are added
        /// after them.
        /// </summary>
        public static ArenaData Deserialize(byte[] buffer, ArenaData instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }

        public static ArenaData Deserialize(System.IO.Stream stream, ArenaData instance)
        {
            // The lists are created here so the Add calls below never hit null; lists passed in
            // already set keep their contents.
            if (instance.Arena == null)
            {
                instance.Arena = new System.Collections.Generic.List<Arena>();
            }
            if (instance.Ten == null)
            {
                instance.Ten = new System.Collections.Generic.List<Arena>();
            }
            while (true)
            {
                // Reading a single byte works because every tag this type knows fits in one varint
                // byte. End of stream (-1) is the normal end of an unframed message.
                int num = stream.ReadByte();
                if (num == -1)
                {
                    break;
                }
                switch (num)
                {
                    // 10 is field 1 with wire type 2 (length-delimited): 1 << 3 | 2.
                    case 10:
                        instance.Arena.Add(Msg.Arena.DeserializeLengthDelimited(stream));
                        instance.hasArena = true;
                        continue;

                    case 18:
                        instance.Ten.Add(Msg.Arena.DeserializeLengthDelimited(stream));
                        instance.hasTen = true;
                        continue;

                    // 24 is field 3 with wire type 0 (varint). A repeated Time tag overwrites the
                    // earlier value, so the last one wins.
                    case 24:
                        instance.Time = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTime = true;
                        continue;
                }
                // Any other byte is treated as the first byte of a key. ReadKey decodes the full
                // key and SkipKey moves past its value, so unknown fields are ignored rather than
                // failing.
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num, stream);
                uint field = key.Field;
                // Field number 0 is not valid in protocol buffers, so reaching it means the reader
                // lost its place.
                if (field == 0)
                {
                    throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                }
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        public static ArenaData DeserializeLengthDelimited(System.IO.Stream stream, ArenaData instance)
        {
            if (instance.Arena == null)
            {
                instance.Arena = new System.Collections.Generic.List<Arena>();
            }
            if (instance.Ten == null)
            {
                instance.Ten = new System.Collections.Generic.List<Arena>();
            }
            // The prefix is this message's byte count; adding the current position makes it an
            // absolute end offset. For example, prefix 5 read with Position then at 12 gives limit
            // 17. The stream must report Position.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    // Overshooting the limit means a nested read consumed bytes that belong to the
                    // parent.
                    if (stream.Position != limit)
                    {
                        throw new System.InvalidOperationException("Read past max limit");
                    }
                    break;
                }
                int num2 = stream.ReadByte();
                if (num2 == -1)
                {
                    // Inside a framed message, reaching the end of the stream before the limit is
                    // an error, unlike in the unframed loop.
                    throw new System.IO.EndOfStreamException();
                }
                switch (num2)
                {
                    case 10:
                        instance.Arena.Add(Msg.Arena.DeserializeLengthDelimited(stream));
                        instance.hasArena = true;
                        continue;

                    case 18:
                        instance.Ten.Add(Msg.Arena.DeserializeLengthDelimited(stream));
                        instance.hasTen = true;
                        continue;

                    case 24:
                        instance.Time = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTime = true;
                        continue;
                }
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num2, stream);
                uint field = key.Field;
                if (field == 0)
                {
                    throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                }
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        public static void Serialize(System.IO.Stream stream, ArenaData instance)
        {
            if (instance.Arena != null)
            {
                foreach (Arena arena in instance.Arena)
                {
                    // Each element gets its own tag and length prefix (unpacked repeated
                    // encoding). A null or empty list writes nothing.
                    stream.WriteByte(10);
                    // The element is serialized to a scratch stream first, because its length must
                    // be written before its bytes.
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                    {
                        Msg.Arena.Serialize(ms, arena);
                        uint length = (uint) ms.Length;
                        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
                        // GetBuffer returns the underlying buffer, which can be longer than the
                        // data, so only length bytes are copied.
                        stream.Write(ms.GetBuffer(), 0, (int) length);
                    }
                }
            }
            if (instance.Ten != null)
            {
                foreach (Arena arena2 in instance.Ten)
                {
                    stream.WriteByte(18);
                    using (System.IO.MemoryStream ms2 = new System.IO.MemoryStream())
                    {
                        Msg.Arena.Serialize(ms2, arena2);
                        uint length2 = (uint) ms2.Length;
                        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length2);
                        stream.Write(ms2.GetBuffer(), 0, (int) length2);
                    }
                }
            }
            // Time is written even when hasTime is false, so a zero Time still appears on the
            // wire.
            stream.WriteByte(24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Time);
        }

        public static byte[] SerializeToBytes(ArenaData instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}
