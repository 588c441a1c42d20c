/*
 * Holds one achievement record and converts it to and from the Protocol Buffers wire format
 * through the SilentOrbit ProtocolParser helpers. Serialize writes each field as a one-byte tag
 * followed by its value, and SerializeToBytes wraps that to return a byte array. Every Deserialize
 * overload ends in one of two loops. One reads until the stream ends. The other first reads a
 * varint byte count and stops after that many bytes; it is the form AchievementData uses for each
 * nested entry. Reading sets the matching has flag for every field it meets, while writing never
 * looks at those flags.
 */
namespace Msg
{
    #region Enums

    #endregion

    /// <summary>
    /// The properties carry the values, and the public has fields record which ones a deserialize
    /// call actually found. That matters because a uint left at 0 looks the same as one read as 0.
    /// </summary>
    public class Achievement
    {
        
    
        #region Public properties

        public string _Id
        {
            get;
            set;
        }
        public uint PlayerId
        {
            get;
            set;
        }
        public uint Sid
        {
            get;
            set;
        }
        public uint AchId
        {
            get;
            set;
        }
        public uint Type
        {
            get;
            set;
        }
        public uint Num
        {
            get;
            set;
        }
        public uint State
        {
            get;
            set;
        }
    
        /// <summary>
        /// Only the Deserialize loops set these to true, and nothing here resets them, so an
        /// instance reused for a second read keeps flags from the first.
        /// </summary>
        public bool has_Id;
        public bool hasPlayerId;
        public bool hasSid;
        public bool hasAchId;
        public bool hasType;
        public bool hasNum;
        public bool hasState;
        /// <summary>
        /// Each tag byte used below is the field number shifted left three bits plus the wire type.
        /// Field 1 as a length-delimited string gives 1*8+2 = 10, and field 2 as a varint gives
        /// 2*8+0 = 16.
        /// </summary>
        public const int _IdFieldID = 1;
        public const int PlayerIdFieldID = 2;
        public const int SidFieldID = 3;
        public const int AchIdFieldID = 4;
        public const int TypeFieldID = 5;
        public const int NumFieldID = 6;
        public const int StateFieldID = 7;
        #endregion


        #region Serialize
        public static void Serialize(global::System.IO.Stream stream, Achievement instance)
        {
            
            // _Id is written only when non-null. An empty string still goes out as tag 10 followed
            // by length 0, and "ab" becomes the bytes 10, 2, 97, 98.
            if (instance._Id != null)
            {
                stream.WriteByte(10);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
            }
            
            // The uint fields are written every time as varints, even when zero and whatever their
            // has flag says. PlayerId 5 becomes 16, 5, and a value of 300 becomes 16, 172, 2.
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);
            
            stream.WriteByte(24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Sid);
            
            stream.WriteByte(32);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.AchId);
            
            stream.WriteByte(40);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Type);
            
            stream.WriteByte(48);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Num);
            
            stream.WriteByte(56);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.State);
        }
        
        /// <summary>
        /// ToArray copies exactly the bytes written, without the MemoryStream's spare capacity.
        /// </summary>
        public static byte[] SerializeToBytes(Achievement instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Achievement.Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        #endregion
        
        #region Deserialize
        /// <summary>
        /// Reads a bare message that runs to the end of the stream, so any bytes after it are taken
        /// as more fields of this same record.
        /// </summary>
        public static Achievement Deserialize(global::System.IO.Stream stream)
        {
            Achievement instance = new Achievement();
            Achievement.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads a varint length prefix first and stops after that many bytes, leaving the stream
        /// at whatever follows.
        /// </summary>
        public static Achievement DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            Achievement instance = new Achievement();
            Achievement.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Achievement Deserialize(byte[] buffer)
        {
            Achievement instance = new Achievement();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Achievement.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills the given instance rather than a new one, so fields absent from the buffer keep
        /// their earlier values and flags.
        /// </summary>
        public static Achievement Deserialize(byte[] buffer, Achievement instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                return Achievement.Deserialize(ms, instance);
        }

        public static Achievement Deserialize(global::System.IO.Stream stream, Achievement instance)
        {
            // Takes one tag at a time until ReadByte returns -1. A clean end of stream is the only
            // normal exit, so an empty stream returns the instance unchanged.
            while (true)
            {
                int i = stream.ReadByte();
                if (i == -1)
                    break;
                // Each known tag fixes both the field number and the wire type. A tag that appears
                // twice simply overwrites, so the last occurrence wins.
                switch (i)
                {
                    case 10:
                        instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        continue;
                    case 16:
                        instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
                    case 24:
                        instance.Sid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSid = true;
                        continue;
                    case 32:
                        instance.AchId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasAchId = true;
                        continue;
                    case 40:
                        instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 48:
                        instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        continue;
                    case 56:
                        instance.State = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        continue;
                    // Unknown tags are decoded as a full key and their value is skipped, so
                    // messages carrying extra fields still parse. A known field number arriving
                    // with a different wire type is also skipped. Field 0 is not a legal protobuf
                    // field number, so it can only come from corrupt or misaligned input and
                    // throws.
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

        public static Achievement DeserializeLengthDelimited(global::System.IO.Stream stream, Achievement instance)
        {
            // The prefix is read as a uint32 varint and added to the current Position, so the
            // stream must support Position. For example, position 10 and length 25 give
            // endPosition 35.
            long length = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long endPosition = stream.Position + length;
            while (true)
            {
                // Landing exactly on endPosition ends the message. Being past it means a field
                // value ran over the declared length, so the method throws instead of returning a
                // half-read record.
                if (stream.Position >= endPosition)
                {
                    if (stream.Position == endPosition)
                        break;
                    else
                        throw new global::System.InvalidOperationException("Read past max limit");
                }

                int i = stream.ReadByte();
                // Unlike the unbounded loop, reaching end of stream here means the data is shorter
                // than its own length prefix, so it is an error.
                if (i == -1)
                    throw new global::System.IO.EndOfStreamException();
                switch (i)
                {
                    case 10:
                        instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        continue;
                    case 16:
                        instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
                    case 24:
                        instance.Sid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSid = true;
                        continue;
                    case 32:
                        instance.AchId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasAchId = true;
                        continue;
                    case 40:
                        instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 48:
                        instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        continue;
                    case 56:
                        instance.State = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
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
