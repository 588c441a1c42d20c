/*
 * Wraps a list of Achievement records as repeated field 1 and converts the list to and from the
 * protobuf wire format. Serialize writes each entry as its own length-prefixed sub-message after
 * tag 10. Both deserialize loops pass each tag-10 entry to Achievement.DeserializeLengthDelimited,
 * which reads exactly that entry's bytes and hands control back here for the next tag. The list is
 * created on demand when reading and appended to, never cleared.
 */
using System.Collections.Generic;

namespace Msg
{
    #region Enums

    #endregion

    public class AchievementData
    {
        
    
        #region Public properties

        /// <summary>
        /// May be null on a fresh instance. The deserialize methods create it when null and
        /// otherwise add to what is already there.
        /// </summary>
        public List<Msg.Achievement> Aches
        {
            get;
            set;
        }
    
        /// <summary>
        /// Becomes true once at least one entry is read, so a message with no entries leaves it
        /// false.
        /// </summary>
        public bool hasAches;
        public const int AchesFieldID = 1;
        #endregion


        #region Serialize
        public static void Serialize(global::System.IO.Stream stream, AchievementData instance)
        {
            
            // A null list writes nothing, and so does an empty one. Either way it reads back as an
            // empty list, not null.
            if (instance.Aches != null)
            {
                foreach (var item in instance.Aches)
                {
                    stream.WriteByte(10);
                    
                    // Each entry is first serialized to a temporary stream because its length
                    // prefix must be known before its bytes are written. GetBuffer can return an
                    // array larger than the data, so only length bytes are copied. An entry whose
                    // body is 12 bytes goes out as 10, 12, then those 12 bytes.
                    using (var ms = new global::System.IO.MemoryStream())
                    {
                        Msg.Achievement.Serialize(ms, item);
                        uint length = (uint)ms.Length;
                        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
                        var buffer = ms.GetBuffer();
                        stream.Write(buffer, 0, (int)length);
                    }
                }
            }
        }
        
        public static byte[] SerializeToBytes(AchievementData instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                AchievementData.Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        #endregion
        
        #region Deserialize
        public static AchievementData Deserialize(global::System.IO.Stream stream)
        {
            AchievementData instance = new AchievementData();
            AchievementData.Deserialize(stream, instance);
            return instance;
        }

        public static AchievementData DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            AchievementData instance = new AchievementData();
            AchievementData.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static AchievementData Deserialize(byte[] buffer)
        {
            AchievementData instance = new AchievementData();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                AchievementData.Deserialize(ms, instance);
            return instance;
        }

        public static AchievementData Deserialize(byte[] buffer, AchievementData instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                return AchievementData.Deserialize(ms, instance);
        }

        public static AchievementData Deserialize(global::System.IO.Stream stream, AchievementData instance)
        {
            // Entries are added to any list already present, so deserializing twice into the same
            // instance collects both sets.
            if (instance.Aches == null)
                instance.Aches = new List<Msg.Achievement>();
            while (true)
            {
                int i = stream.ReadByte();
                if (i == -1)
                    break;
                switch (i)
                {
                    case 10:
                        // The nested call reads its own length prefix and stops at that entry's
                        // end, so this loop resumes at the next tag of the outer message.
                        instance.Aches.Add(Msg.Achievement.DeserializeLengthDelimited(stream));
                        instance.hasAches = true;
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

        public static AchievementData DeserializeLengthDelimited(global::System.IO.Stream stream, AchievementData instance)
        {
            if (instance.Aches == null)
                instance.Aches = new List<Msg.Achievement>();
            // The outer bound covers all nested entries together. If an inner
            // DeserializeLengthDelimited reads beyond it, the next check here throws.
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
                // Reaching end of stream before endPosition means the outer prefix promised more
                // bytes than exist, so it throws.
                if (i == -1)
                    throw new global::System.IO.EndOfStreamException();
                switch (i)
                {
                    case 10:
                        instance.Aches.Add(Msg.Achievement.DeserializeLengthDelimited(stream));
                        instance.hasAches = true;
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
