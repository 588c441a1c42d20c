/*
 * Describes a five-field protocol buffer message. It holds a string _Id, unsigned PlayerId and
 * Sid, a repeated list of TeamData, and a nested Formation. Both readers walk tag/value pairs and
 * dispatch on a one-byte key. Scalars are overwritten, Team entries are appended, and Formation is
 * created or merged in place. Nested values go through TeamData and Formation's own
 * length-delimited readers and Serialize methods. Serialize writes fields in ascending field
 * order. It frames each nested message with a length computed from a scratch MemoryStream.
 */
using System.Collections.Generic;
using System.IO;

namespace Msg
{
    public class HeroTeam
    {
        public HeroTeam()
        {
        }
        
        /// <summary>
        /// Each has flag is set only when its field is decoded and is never cleared. Serialize
        /// relies on null checks and unconditional writes, not on these flags.
        /// </summary>
        public bool has_Id;
        
        public bool hasPlayerId;
        
        public bool hasTeam;
        
        public bool hasFormation;
        
        public bool hasSid;
    
        #region Stream simple serialization
        
        public static HeroTeam Deserialize(Stream stream)
        {
            HeroTeam instance = new HeroTeam();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static HeroTeam DeserializeLengthDelimited(Stream stream)
        {
            HeroTeam instance = new HeroTeam();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static HeroTeam Deserialize(byte[] buffer)
        {
            HeroTeam instance = new HeroTeam();
            using (var ms = new MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }
        
        /// <summary>
        /// Merging into an existing instance overwrites scalars, appends to Team, and merges into
        /// any existing Formation.
        /// </summary>
        public static HeroTeam Deserialize(byte[] buffer, HeroTeam instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        #endregion
        
        #region Stream Object Deserialize
        /// <summary>
        /// Key byte equals field number &lt;&lt; 3 plus wire type. Fields 1, 3 and 4 are
        /// length-delimited (10, 26, 34), and fields 2 and 5 are varints (16, 40).
        /// </summary>
        public const int _IdFieldID = 1;

        public const int PlayerIdFieldID = 2;

        public const int TeamFieldID = 3;

        public const int FormationFieldID = 4;

        public const int SidFieldID = 5;

        public static HeroTeam Deserialize(Stream stream, HeroTeam instance)
        {
                    // Team is guaranteed non-null after any read, even when no field-3 entries
                    // arrive.
                    if (instance.Team == null)
                        instance.Team = new List<TeamData>();
            while(true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    case 10:
                    // The string is read as a length-prefixed value. Its counterpart in Serialize
                    // writes UTF-8 bytes.
                    instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                    instance.has_Id = true;
                    continue;
                    case 16:
                    instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasPlayerId = true;
                    continue;
                    // Each field-3 entry appends one TeamData, so a team of four arrives as four
                    // separate key-26 entries.
                    case 26:
                    instance.Team.Add(TeamData.DeserializeLengthDelimited(stream));
                    instance.hasTeam = true;
                    continue;
                    case 34:
                        // A second Formation entry is merged into the object built from the first
                        // rather than replacing it, matching protocol buffer merge rules for
                        // embedded messages.
                        if (instance.Formation == null)
                            instance.Formation = Msg.Formation.DeserializeLengthDelimited(stream);
                        else
                            Msg.Formation.DeserializeLengthDelimited(stream, instance.Formation);
                        instance.hasFormation = true;
                        continue;
                    // Sid and PlayerId are plain varints. A later occurrence overwrites an earlier
                    // one.
                    case 40:
                    instance.Sid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasSid = true;
                    continue;
                }
                
                // Keys outside the five known bytes are decoded and their values skipped, so extra
                // fields are tolerated.
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");

                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
            return instance;
        }
        
        public static HeroTeam DeserializeLengthDelimited(Stream stream, HeroTeam instance)
        {
                    if (instance.Team == null)
                        instance.Team = new List<TeamData>();
            // Start of the length-delimited path: the prefix is converted to the absolute position
            // where this HeroTeam must end.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(true)
            {
                if (stream.Position >= limit)
                {
                    // An exact match ends the message, while overshooting signals a nested value
                    // that extended past the outer boundary.
                    if(stream.Position == limit)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }
                // End of stream before the limit means the data is shorter than its prefix
                // claimed.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                    instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                    instance.has_Id = true;
                    continue;
                    case 16:
                    instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasPlayerId = true;
                    continue;
                    case 26:
                    instance.Team.Add(TeamData.DeserializeLengthDelimited(stream));
                    instance.hasTeam = true;
                    continue;
                    case 34:
                        // Same create-or-merge handling as the unbounded reader, applied within
                        // the outer length limit.
                        if (instance.Formation == null)
                            instance.Formation = Msg.Formation.DeserializeLengthDelimited(stream);
                        else
                            Msg.Formation.DeserializeLengthDelimited(stream, instance.Formation);
                        instance.hasFormation = true;
                        continue;
                    case 40:
                    instance.Sid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasSid = true;
                    continue;
                }
                
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");

                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
            return instance;
        }
        #endregion
        #region Stream Serialize

        public static void Serialize(Stream stream, HeroTeam instance)
        {
            // Only null suppresses field 1, so an empty string is still written with its key.
            if (instance._Id != null)
            {
                stream.WriteByte(10);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance._Id));
            }
            // PlayerId is always written, including 0.
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);
            if (instance.Team != null)
            {
                foreach (TeamData elem in instance.Team)
                {
                    // Each TeamData gets its own key 26 and length prefix. A null list writes no
                    // field 3 at all.
                    stream.WriteByte(26);
                    using (var ms = new MemoryStream())
                    {
                        TeamData.Serialize(ms, elem);
                        // The scratch stream's length is the exact encoded size of this one
                        // TeamData.
                        uint packedSize = (uint)ms.Length;
                        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, packedSize);
                        stream.Write(ms.GetBuffer(), 0, (int)packedSize);
                    }
                }
            }
            // A null Formation omits field 4 entirely. A reader then leaves Formation null and
            // hasFormation false.
            if (instance.Formation != null)
            {
                    stream.WriteByte(34);
                using (var ms = new MemoryStream())
                {
                    Msg.Formation.Serialize(ms, instance.Formation);
                    uint packedSize = (uint)ms.Length;
                    SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, packedSize);
                    stream.Write(ms.GetBuffer(), 0, (int)packedSize);
                }
            }
            // Sid is written last and unconditionally, keeping the output in field order 1 through
            // 5.
            stream.WriteByte(40);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Sid);
        }
        #endregion

        /// <summary>
        /// Returns the message without an outer length prefix.
        /// </summary>
        public static byte[] SerializeToBytes(HeroTeam instance)
        {
            using (var ms = new MemoryStream())
            {
                HeroTeam.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public string _Id { get; set; }
        public uint PlayerId { get; set; }
        public List<TeamData> Team { get; set; }
        public Formation Formation { get; set; }
        public uint Sid { get; set; }
    }
}
