/*
 * Carries a challenge outcome in protocol buffers form: unsigned Result, Flag and Slot values plus
 * a repeated list of nested ItemList messages. The readers fill a new or caller-supplied instance,
 * create the Items list if needed, and append one ItemList per tag 18. Unknown keys are skipped.
 * The length-delimited reader is the variant for when this message is embedded, and it bounds its
 * loop by a varint byte count. Serialize writes Result, each item, Flag and Slot in that order, so
 * field numbers on the wire rise from 1 to 4.
 */
namespace Msg
{
    /// <summary>
    /// 挑战结果
    /// </summary>
    public class ChallengeResult
    {
        public uint Result { get; set; }

        /// <summary>
        /// Each tag 18 adds one element, and the readers never remove any, so reusing an instance
        /// accumulates items from several messages.
        /// </summary>
        public System.Collections.Generic.List<ItemList> Items { get; set; }

        public uint Flag { get; set; }

        public uint Slot { get; set; }

        /// <summary>
        /// These flags mark fields whose tags were read. Serialize does not consult them, so values
        /// set in code without a flag are still written.
        /// </summary>
        public bool hasResult;
        public bool hasItems;
        public bool hasFlag;
        public bool hasSlot;
        public const int ResultFieldID = 1;
        public const int ItemsFieldID = 2;
        public const int FlagFieldID = 3;
        public const int SlotFieldID = 4;

        public static ChallengeResult Deserialize(System.IO.Stream stream)
        {
            ChallengeResult instance = new ChallengeResult();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static ChallengeResult DeserializeLengthDelimited(System.IO.Stream stream)
        {
            ChallengeResult instance = new ChallengeResult();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static ChallengeResult Deserialize(byte[] buffer)
        {
            ChallengeResult instance = new ChallengeResult();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }

        public static ChallengeResult Deserialize(byte[] buffer, ChallengeResult instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }

        public static ChallengeResult Deserialize(System.IO.Stream stream, ChallengeResult instance)
        {
            // Creating the list here lets the caller pass an instance whose Items is null; an
            // existing list is kept as is.
            if (instance.Items == null)
            {
                instance.Items = new System.Collections.Generic.List<ItemList>();
            }
            while (true)
            {
                // A -1 from ReadByte is the only normal exit from this loop; the whole rest of the
                // stream is treated as one message.
                int num = stream.ReadByte();
                if (num == -1)
                {
                    break;
                }
                switch (num)
                {
                    case 8:
                        instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;

                    // 18 is field 2 with wire type 2, one length-delimited ItemList.
                    case 18:
                        instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
                        instance.hasItems = true;
                        continue;

                    case 24:
                        instance.Flag = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFlag = true;
                        continue;

                    // 32 is field 4 with wire type 0: 4 << 3 | 0.
                    case 32:
                        instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;
                }
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num, stream);
                uint field = key.Field;
                // Guards against a corrupted key; protocol buffers field numbers start at 1.
                if (field == 0)
                {
                    throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                }
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        public static ChallengeResult DeserializeLengthDelimited(System.IO.Stream stream, ChallengeResult instance)
        {
            if (instance.Items == null)
            {
                instance.Items = new System.Collections.Generic.List<ItemList>();
            }
            // Example: a prefix of 6 read when Position becomes 40 gives limit 46. Result, Flag
            // and Slot, at two bytes each (tag plus a varint under 128), end exactly at 46.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    // Ending past the limit means a field or nested ItemList ran beyond the
                    // declared size.
                    if (stream.Position != limit)
                    {
                        throw new System.InvalidOperationException("Read past max limit");
                    }
                    break;
                }
                int num2 = stream.ReadByte();
                if (num2 == -1)
                {
                    // The stream ended before the limit, so the declared length was larger than
                    // the bytes available.
                    throw new System.IO.EndOfStreamException();
                }
                switch (num2)
                {
                    case 8:
                        instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;

                    case 18:
                        instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
                        instance.hasItems = true;
                        continue;

                    case 24:
                        instance.Flag = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFlag = true;
                        continue;

                    case 32:
                        instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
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

        public static void Serialize(System.IO.Stream stream, ChallengeResult instance)
        {
            // Result is written first and unconditionally, so a default instance still serializes
            // tags 8, 24 and 32, each followed by a zero.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
            if (instance.Items != null)
            {
                foreach (ItemList list in instance.Items)
                {
                    stream.WriteByte(18);
                    // Every ItemList gets its own scratch stream so its byte count is known before
                    // it is copied out.
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                    {
                        ItemList.Serialize(ms, list);
                        uint length = (uint) ms.Length;
                        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
                        // Copies only the serialized bytes, since GetBuffer may include unused
                        // capacity.
                        stream.Write(ms.GetBuffer(), 0, (int) length);
                    }
                }
            }
            // Flag and Slot follow the items regardless of their has flags.
            stream.WriteByte(24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Flag);
            stream.WriteByte(32);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Slot);
        }

        public static byte[] SerializeToBytes(ChallengeResult instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}
