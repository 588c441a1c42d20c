/*
 * Carries two uint values, Id and Res, and converts them to and from the protobuf wire format with
 * the same tag-driven loops as the other message classes. Serialize always writes both fields, so
 * its output is never empty. The has flags report which fields deserialization actually saw, which
 * is the only way to tell a sent 0 from a missing one.
 */
namespace Msg
{
    #region Enums

    #endregion

    public class FinishAchievement
    {
        
    
        #region Public properties

        public uint Id
        {
            get;
            set;
        }
        public uint Res
        {
            get;
            set;
        }
    
        public bool hasId;
        public bool hasRes;
        /// <summary>
        /// Both fields are varints, so their tags are 1*8+0 = 8 and 2*8+0 = 16.
        /// </summary>
        public const int IdFieldID = 1;
        public const int ResFieldID = 2;
        #endregion


        #region Serialize
        public static void Serialize(global::System.IO.Stream stream, FinishAchievement instance)
        {
            
            // Both values are written unconditionally, in field order. Id 3 and Res 1 produce the
            // four bytes 8, 3, 16, 1.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
            
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Res);
        }
        
        /// <summary>
        /// ToArray returns just the written bytes, four for the example above.
        /// </summary>
        public static byte[] SerializeToBytes(FinishAchievement instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                FinishAchievement.Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        #endregion
        
        #region Deserialize
        public static FinishAchievement Deserialize(global::System.IO.Stream stream)
        {
            FinishAchievement instance = new FinishAchievement();
            FinishAchievement.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects a varint byte count before the fields. For Id 3 and Res 1 that prefix would be
        /// 4.
        /// </summary>
        public static FinishAchievement DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            FinishAchievement instance = new FinishAchievement();
            FinishAchievement.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static FinishAchievement Deserialize(byte[] buffer)
        {
            FinishAchievement instance = new FinishAchievement();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                FinishAchievement.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads into the caller's instance, so a value missing from the buffer keeps whatever the
        /// instance held before.
        /// </summary>
        public static FinishAchievement Deserialize(byte[] buffer, FinishAchievement instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                return FinishAchievement.Deserialize(ms, instance);
        }

        public static FinishAchievement Deserialize(global::System.IO.Stream stream, FinishAchievement instance)
        {
            // Reads until ReadByte returns -1. Tags 8 and 16 set Id and Res, and a repeated tag
            // keeps the last value read.
            while (true)
            {
                int i = stream.ReadByte();
                if (i == -1)
                    break;
                switch (i)
                {
                    case 8:
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 16:
                        instance.Res = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasRes = true;
                        continue;
                    // Any other tag has its key decoded and its value skipped. Field 0 can only
                    // come from bad or misaligned data, so it throws instead of being skipped.
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        }
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
            
            return instance;
        }

        public static FinishAchievement DeserializeLengthDelimited(global::System.IO.Stream stream, FinishAchievement instance)
        {
            // endPosition is an absolute offset, so the stream must report Position. Running
            // beyond it throws InvalidOperationException, and an early end of stream throws
            // EndOfStreamException.
            long length = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long endPosition = stream.Position + length;
            while (true)
            {
                if (stream.Position >= endPosition)
                {
                    if (stream.Position == endPosition)
                        break;
                    else
                        throw new global::System.InvalidOperationException("Read past max limit");
                }

                int i = stream.ReadByte();
                if (i == -1)
                    throw new global::System.IO.EndOfStreamException();
                switch (i)
                {
                    case 8:
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 16:
                        instance.Res = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasRes = true;
                        continue;
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        }
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
            
            return instance;
        }
        #endregion
    }
}
