/*
 * Holds one record with two strings and five uint values, and converts it to and from the protobuf
 * wire format through the SilentOrbit ProtocolParser helpers. Serialize writes fields 1 to 7 in
 * order, each as a tag byte plus value, and leaves out a string that is null. Every Deserialize
 * overload ends in one of two loops. One reads until the stream ends; the other honours a leading
 * varint byte count and is the form GloryDatas uses for each nested entry. Reading sets a has flag
 * per field found, and writing ignores those flags.
 */
namespace Msg
{
    #region Enums

    #endregion

    /// <summary>
    /// The properties carry the values and the public has fields mark which ones a read actually
    /// supplied. A uint property left at 0 cannot otherwise be told from one read as 0, nor a null
    /// string from one never sent.
    /// </summary>
    public class Glory
    {
        
    
        #region Public properties

        public string _Id
        {
            get;
            set;
        }
        public uint EvtId
        {
            get;
            set;
        }
        public uint Event
        {
            get;
            set;
        }
        public uint Num
        {
            get;
            set;
        }
        public uint PlayerId
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public uint Head
        {
            get;
            set;
        }
    
        /// <summary>
        /// Only the deserialize loops set these, and nothing here clears them, so reusing an
        /// instance keeps flags from an earlier read.
        /// </summary>
        public bool has_Id;
        public bool hasEvtId;
        public bool hasEvent;
        public bool hasNum;
        public bool hasPlayerId;
        public bool hasName;
        public bool hasHead;
        /// <summary>
        /// Tags are the field number times eight plus the wire type. The two strings use wire type
        /// 2, so _Id is 10 and Name is 6*8+2 = 50. The varints use 0, so Head is 7*8 = 56.
        /// </summary>
        public const int _IdFieldID = 1;
        public const int EvtIdFieldID = 2;
        public const int EventFieldID = 3;
        public const int NumFieldID = 4;
        public const int PlayerIdFieldID = 5;
        public const int NameFieldID = 6;
        public const int HeadFieldID = 7;
        #endregion


        #region Serialize
        public static void Serialize(global::System.IO.Stream stream, Glory instance)
        {
            
            // _Id is written only when non-null, so a reader of such output sees has_Id false and
            // _Id null.
            if (instance._Id != null)
            {
                stream.WriteByte(10);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
            }
            
            // The uint fields are always written as varints, zero included. EvtId 5 becomes 16, 5,
            // and 300 becomes 16, 172, 2.
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.EvtId);
            
            stream.WriteByte(24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Event);
            
            stream.WriteByte(32);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Num);
            
            stream.WriteByte(40);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);
            
            // Name is left out entirely when null. Its length prefix counts UTF-8 bytes, not
            // characters, so a non-ASCII name has a prefix larger than its character count.
            if (instance.Name != null)
            {
                stream.WriteByte(50);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Name));
            }
            
            // Head is the last field and is written every time, so a Glory never serializes to an
            // empty array.
            stream.WriteByte(56);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Head);
        }
        
        public static byte[] SerializeToBytes(Glory instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Glory.Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        #endregion
        
        #region Deserialize
        /// <summary>
        /// Reads a bare message up to end of stream, so trailing bytes would be taken as more
        /// fields.
        /// </summary>
        public static Glory Deserialize(global::System.IO.Stream stream)
        {
            Glory instance = new Glory();
            Glory.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads a varint length first and stops after that many bytes, so several records can
        /// follow one another in a single stream.
        /// </summary>
        public static Glory DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            Glory instance = new Glory();
            Glory.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Glory Deserialize(byte[] buffer)
        {
            Glory instance = new Glory();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Glory.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills the given instance, so fields absent from the buffer keep their earlier values.
        /// </summary>
        public static Glory Deserialize(byte[] buffer, Glory instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                return Glory.Deserialize(ms, instance);
        }

        public static Glory Deserialize(global::System.IO.Stream stream, Glory instance)
        {
            // Reads one tag per pass until ReadByte returns -1. An empty stream returns the
            // instance unchanged, and a repeated tag overwrites, so the last value wins.
            while (true)
            {
                int i = stream.ReadByte();
                if (i == -1)
                    break;
                switch (i)
                {
                    case 10:
                        instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        continue;
                    case 16:
                        instance.EvtId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasEvtId = true;
                        continue;
                    case 24:
                        instance.Event = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasEvent = true;
                        continue;
                    case 32:
                        instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        continue;
                    case 40:
                        instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
                    // Tag 50 is Name as a length-delimited UTF-8 string. Field 6 arriving as a
                    // varint would not match here and is skipped by the default branch.
                    case 50:
                        instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;
                    case 56:
                        instance.Head = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasHead = true;
                        continue;
                    // Unknown tags have their full key decoded and their value skipped, so extra
                    // fields do not break parsing. Field 0 is illegal in protobuf and means the
                    // stream is corrupt or misaligned.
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

        public static Glory DeserializeLengthDelimited(global::System.IO.Stream stream, Glory instance)
        {
            // The varint prefix is added to the current Position to get an absolute end, so the
            // stream must support Position. For example, position 4 and length 20 give endPosition
            // 24.
            long length = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long endPosition = stream.Position + length;
            while (true)
            {
                // Stopping exactly at endPosition ends the record. Being past it means a field
                // overran the declared length, so the method throws rather than returning partial
                // data.
                if (stream.Position >= endPosition)
                {
                    if (stream.Position == endPosition)
                        break;
                    else
                        throw new global::System.InvalidOperationException("Read past max limit");
                }

                int i = stream.ReadByte();
                // End of stream before endPosition means the data is shorter than its prefix, so
                // it is an error here rather than a normal exit.
                if (i == -1)
                    throw new global::System.IO.EndOfStreamException();
                switch (i)
                {
                    case 10:
                        instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        continue;
                    case 16:
                        instance.EvtId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasEvtId = true;
                        continue;
                    case 24:
                        instance.Event = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasEvent = true;
                        continue;
                    case 32:
                        instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        continue;
                    case 40:
                        instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
                    case 50:
                        instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;
                    case 56:
                        instance.Head = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasHead = true;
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
