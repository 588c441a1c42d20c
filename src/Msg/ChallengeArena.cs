/*
 * Encodes one arena challenge as a protocol buffers message: an unsigned Slot, an optional nested
 * FightData and an unsigned Result. Unframed reads run until end of stream, and framed reads stop
 * at the offset given by a leading varint length. Both merge into the instance they are given. The
 * nested FightData is read and written with its own length prefix, so a whole fight setup travels
 * inside this message. Serialize always emits Slot and Result, and emits Data only when it is not
 * null.
 */
namespace Msg
{
    /// <summary>
    /// 竞技场挑战
    /// </summary>
    public class ChallengeArena
    {
        public uint Slot { get; set; }

        public FightData Data { get; set; }

        public uint Result { get; set; }

        /// <summary>
        /// These flags record only which tags the reader met. A Slot of 0 written by Serialize
        /// still sets hasSlot on read, because the tag is present.
        /// </summary>
        public bool hasSlot;
        public bool hasData;
        public bool hasResult;
        public const int SlotFieldID = 1;
        public const int DataFieldID = 2;
        public const int ResultFieldID = 3;

        public static ChallengeArena Deserialize(System.IO.Stream stream)
        {
            ChallengeArena instance = new ChallengeArena();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static ChallengeArena DeserializeLengthDelimited(System.IO.Stream stream)
        {
            ChallengeArena instance = new ChallengeArena();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static ChallengeArena Deserialize(byte[] buffer)
        {
            ChallengeArena instance = new ChallengeArena();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }

        public static ChallengeArena Deserialize(byte[] buffer, ChallengeArena instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }

        public static ChallengeArena Deserialize(System.IO.Stream stream, ChallengeArena instance)
        {
            while (true)
            {
                int num = stream.ReadByte();
                if (num == -1)
                {
                    break;
                }
                switch (num)
                {
                    // 8 is field 1 with wire type 0 (varint): 1 << 3 | 0.
                    case 8:
                        instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;

                    // A repeated Data tag is merged into the FightData already held instead of
                    // replacing it, so its lists grow and its scalars take the later values.
                    case 18:
                        if (instance.Data == null)
                        {
                            instance.Data = FightData.DeserializeLengthDelimited(stream);
                        }
                        else
                        {
                            FightData.DeserializeLengthDelimited(stream, instance.Data);
                        }
                        instance.hasData = true;
                        continue;

                    case 24:
                        instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                }
                // Multi-byte keys, unexpected wire types and unknown fields land here and are
                // skipped.
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num, stream);
                uint field = key.Field;
                if (field == 0)
                {
                    throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                }
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        public static ChallengeArena DeserializeLengthDelimited(System.IO.Stream stream, ChallengeArena instance)
        {
            // The limit is the varint byte count plus the position after reading it. For a framed
            // ChallengeArena of 20 bytes whose prefix ends at position 3, the loop stops at 23.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Reaching the limit exactly ends the read normally; going beyond it means a field
                // value ran past this message's declared size.
                if (stream.Position >= limit)
                {
                    if (stream.Position != limit)
                    {
                        throw new System.InvalidOperationException("Read past max limit");
                    }
                    break;
                }
                int num2 = stream.ReadByte();
                if (num2 == -1)
                {
                    // The input ran out before the declared length was consumed.
                    throw new System.IO.EndOfStreamException();
                }
                switch (num2)
                {
                    case 8:
                        instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;

                    case 18:
                        if (instance.Data == null)
                        {
                            instance.Data = FightData.DeserializeLengthDelimited(stream);
                        }
                        else
                        {
                            FightData.DeserializeLengthDelimited(stream, instance.Data);
                        }
                        instance.hasData = true;
                        continue;

                    case 24:
                        instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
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

        public static void Serialize(System.IO.Stream stream, ChallengeArena instance)
        {
            // Slot is written unconditionally, so a zero value still costs two bytes: tag 8 and
            // varint 0.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Slot);
            if (instance.Data != null)
            {
                stream.WriteByte(18);
                // FightData is buffered first so its byte count can precede it, which is the form
                // FightData.DeserializeLengthDelimited expects.
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    FightData.Serialize(ms, instance.Data);
                    uint length = (uint) ms.Length;
                    SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
                    // Only the first length bytes of GetBuffer hold data; the rest may be unused
                    // capacity.
                    stream.Write(ms.GetBuffer(), 0, (int) length);
                }
            }
            // Result, like Slot, is written whether or not hasResult is set.
            stream.WriteByte(24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
        }

        /// <summary>
        /// ToArray copies only the written bytes, unlike the GetBuffer call used for nested data.
        /// </summary>
        public static byte[] SerializeToBytes(ChallengeArena instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}
