/*
 * Holds one record of unsigned counters, a string identifier and a float, and converts it to and
 * from the Protocol Buffers wire format using the SilentOrbit ProtocolParser helpers. Serialize
 * writes each field as a one-byte key followed by its value, in field-number order 1 to 15. The
 * Deserialize overloads read keys back in any order, store each value through its property and set
 * the matching has flag. The byte-array and stream-only overloads create or wrap what they need
 * and then call the two core readers, which differ only in how they find the end of a message: end
 * of stream, or a varint length prefix.
 */
using System;
using System.IO;

namespace Msg
{
    /// <summary>
    /// Each property is backed by a private field and pairs by field number with a public has flag
    /// and a FieldID constant declared near the end of the class.
    /// </summary>
    public class VipInfo
    {
        public VipInfo() {}
        
        /// <summary>
        /// Stays null until set or read. Serialize leaves field 1 out entirely while it is null,
        /// whereas every numeric field is always written.
        /// </summary>
        private string __Id;
        public string _Id
        {
            get { return __Id; }
            set { __Id = value; }
        }

        /// <summary>
        /// All unsigned fields start at 0 and travel as varints, so values below 128 take one byte
        /// and values up to uint.MaxValue take at most five.
        /// </summary>
        private uint _PlayerId =  default(uint);
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }

        private uint _Sid =  default(uint);
        public uint Sid
        {
            get { return _Sid; }
            set { _Sid = value; }
        }

        private uint _Lv =  default(uint);
        public uint Lv
        {
            get { return _Lv; }
            set { _Lv = value; }
        }

        /// <summary>
        /// Carried on the wire as a 4-byte fixed32 value rather than a varint, so it is read and
        /// written through BinaryReader and BinaryWriter instead of ProtocolParser.
        /// </summary>
        private float _Rmb;
        public float Rmb
        {
            get { return _Rmb; }
            set { _Rmb = value; }
        }

        private uint _Silver =  default(uint);
        public uint Silver
        {
            get { return _Silver; }
            set { _Silver = value; }
        }

        private uint _Power =  default(uint);
        public uint Power
        {
            get { return _Power; }
            set { _Power = value; }
        }

        private uint _Fb =  default(uint);
        public uint Fb
        {
            get { return _Fb; }
            set { _Fb = value; }
        }

        private uint _BsMon =  default(uint);
        public uint BsMon
        {
            get { return _BsMon; }
            set { _BsMon = value; }
        }

        private uint _BwMon =  default(uint);
        public uint BwMon
        {
            get { return _BwMon; }
            set { _BwMon = value; }
        }

        private uint _SjMon =  default(uint);
        public uint SjMon
        {
            get { return _SjMon; }
            set { _SjMon = value; }
        }

        private uint _ArenaNum =  default(uint);
        public uint ArenaNum
        {
            get { return _ArenaNum; }
            set { _ArenaNum = value; }
        }

        private uint _DatePrize =  default(uint);
        public uint DatePrize
        {
            get { return _DatePrize; }
            set { _DatePrize = value; }
        }

        private uint _LvPrize =  default(uint);
        public uint LvPrize
        {
            get { return _LvPrize; }
            set { _LvPrize = value; }
        }

        private uint _CycleNum =  default(uint);
        public uint CycleNum
        {
            get { return _CycleNum; }
            set { _CycleNum = value; }
        }

        /// <summary>
        /// Reads until the stream ends, so the stream must hold exactly one message with nothing
        /// after it. Use DeserializeLengthDelimited when messages are packed back to back.
        /// </summary>
        public static VipInfo Deserialize(Stream stream)
        {

            VipInfo instance = new VipInfo();
            Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Expects a varint byte count before the message body and stops exactly at that count.
        /// </summary>
        public static VipInfo DeserializeLengthDelimited(Stream stream)
        {

            VipInfo instance = new VipInfo();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Wraps the whole array in a MemoryStream, so every byte of buffer is taken as part of one
        /// message.
        /// </summary>
        public static VipInfo Deserialize(byte[] buffer)
        {
            VipInfo instance = new VipInfo();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Merges into an existing instance: fields absent from buffer keep their current values,
        /// and has flags that are already true stay true.
        /// </summary>
        public static VipInfo Deserialize(byte[] buffer, VipInfo instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Core reader. Each loop step reads one key byte and dispatches on it. Fields may arrive
        /// in any order, and a field that appears twice simply overwrites the earlier value.
        /// </summary>
        public static VipInfo Deserialize(Stream stream, VipInfo instance)
        {
            // Shares the stream with the loop so the fixed32 float is read from the position just
            // after its key byte.
            BinaryReader br = new BinaryReader(stream);
            int key = 0;
            
            // ReadByte returns -1 only at end of stream, which is the normal way out of this loop;
            // it is checked between fields, not inside one.
            while((key = stream.ReadByte()) != -1)
            {
                switch(key)
                {
                    // Key bytes follow the protobuf rule key = field number << 3 | wire type. 10
                    // is field 1 with wire type 2 (length-delimited string), and the varint cases
                    // step by 8, for example 16 = 2 << 3 | 0 for field 2.
                    case 10:
                    {
                        instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        continue;
                    }
                    case 16:
                    {
                        instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
                    }
                    case 24:
                    {
                        instance.Sid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSid = true;
                        continue;
                    }
                    case 32:
                    {
                        instance.Lv = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;
                    }
                    // 45 = 5 << 3 | 5, where wire type 5 is a 4-byte little-endian fixed32; this
                    // matches the little-endian layout BinaryReader.ReadSingle reads.
                    case 45:
                    {
                        instance.Rmb = br.ReadSingle();
                        instance.hasRmb = true;
                        continue;
                    }
                    case 48:
                    {
                        instance.Silver = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSilver = true;
                        continue;
                    }
                    case 56:
                    {
                        instance.Power = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPower = true;
                        continue;
                    }
                    case 64:
                    {
                        instance.Fb = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFb = true;
                        continue;
                    }
                    case 72:
                    {
                        instance.BsMon = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasBsMon = true;
                        continue;
                    }
                    case 80:
                    {
                        instance.BwMon = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasBwMon = true;
                        continue;
                    }
                    case 88:
                    {
                        instance.SjMon = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSjMon = true;
                        continue;
                    }
                    case 96:
                    {
                        instance.ArenaNum = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasArenaNum = true;
                        continue;
                    }
                    case 104:
                    {
                        instance.DatePrize = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasDatePrize = true;
                        continue;
                    }
                    case 112:
                    {
                        instance.LvPrize = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLvPrize = true;
                        continue;
                    }
                    case 120:
                    {
                        instance.CycleNum = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCycleNum = true;
                        continue;
                    }

                    // Any other byte is an unknown field, or a known field number sent with a
                    // different wire type. ReadKey is given the byte already consumed so it can
                    // finish decoding the key, and SkipKey then moves past the value so parsing
                    // resumes at the next field.
                    default:
                    {
                        var id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
                        // Protobuf does not allow field number 0, so a zero here means the stream
                        // is misaligned or corrupt. Throwing stops the loop from reading garbage
                        // as fields.
                        if(id.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, id);
                        continue;
                    }
                }
            }
            
            return instance;
        }
        
        /// <summary>
        /// Uses the same dispatch as the unbounded reader, but the message ends at a byte count
        /// given by a varint prefix instead of at end of stream, so several messages can share one
        /// stream. It relies on stream.Position, so the stream must support it.
        /// </summary>
        public static VipInfo DeserializeLengthDelimited(Stream stream, VipInfo instance)
        {
            BinaryReader br = new BinaryReader(stream);
            // The prefix is a relative length. Adding the position just after it turns it into an
            // absolute end offset: prefix 12 read when Position reaches 3 gives limit 15.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            // Position is compared before each key, so a zero-length message reads no fields and
            // returns instance unchanged.
            while(stream.Position < limit)
            {
                // Running out of data before the limit means the prefix promised more bytes than
                // the stream holds, so here it is an error rather than a normal end.
                int key = stream.ReadByte(); 
                if(key == -1)
                    throw new global::System.IO.EndOfStreamException();
                switch(key)
                {
                    case 10:
                    {
                        instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        continue;
                    }
                    case 16:
                    {
                        instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
                    }
                    case 24:
                    {
                        instance.Sid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSid = true;
                        continue;
                    }
                    case 32:
                    {
                        instance.Lv = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;
                    }
                    case 45:
                    {
                        instance.Rmb = br.ReadSingle();
                        instance.hasRmb = true;
                        continue;
                    }
                    case 48:
                    {
                        instance.Silver = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSilver = true;
                        continue;
                    }
                    case 56:
                    {
                        instance.Power = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPower = true;
                        continue;
                    }
                    case 64:
                    {
                        instance.Fb = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFb = true;
                        continue;
                    }
                    case 72:
                    {
                        instance.BsMon = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasBsMon = true;
                        continue;
                    }
                    case 80:
                    {
                        instance.BwMon = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasBwMon = true;
                        continue;
                    }
                    case 88:
                    {
                        instance.SjMon = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSjMon = true;
                        continue;
                    }
                    case 96:
                    {
                        instance.ArenaNum = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasArenaNum = true;
                        continue;
                    }
                    case 104:
                    {
                        instance.DatePrize = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasDatePrize = true;
                        continue;
                    }
                    case 112:
                    {
                        instance.LvPrize = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLvPrize = true;
                        continue;
                    }
                    case 120:
                    {
                        instance.CycleNum = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCycleNum = true;
                        continue;
                    }

                    default:
                    {
                        var id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
                        if(id.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, id);
                        continue;
                    }
                }
            }
            
            // A field whose value runs past the limit leaves Position beyond it and ends the loop.
            // This check rejects the message instead of quietly consuming bytes that belong to
            // whatever follows.
            if(stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");
            
            return instance;
        }
        
        
        /// <summary>
        /// Writes fields in ascending field number, using the same one-byte keys the readers
        /// accept. The has flags are not consulted, so numeric fields are emitted even when they
        /// are zero or were never set; only a null _Id is left out.
        /// </summary>
        public static void Serialize(Stream stream, VipInfo instance)
        {
            var bw = new BinaryWriter(stream);
            if(instance._Id != null)
            {
                stream.WriteByte(10);
                // Field 1 is length-delimited: WriteBytes writes the UTF-8 byte count as a varint
                // followed by the bytes, the shape ReadString expects when reading back.
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
            }

            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);

            stream.WriteByte(24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Sid);

            stream.WriteByte(32);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Lv);

            stream.WriteByte(45);
            // Always writes 4 bytes after key 45. BinaryWriter writes a float little-endian, which
            // matches the fixed32 wire type.
            bw.Write((float)instance.Rmb);

            stream.WriteByte(48);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Silver);

            stream.WriteByte(56);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Power);

            stream.WriteByte(64);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Fb);

            stream.WriteByte(72);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.BsMon);

            stream.WriteByte(80);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.BwMon);

            stream.WriteByte(88);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.SjMon);

            stream.WriteByte(96);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.ArenaNum);

            stream.WriteByte(104);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.DatePrize);

            stream.WriteByte(112);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.LvPrize);

            stream.WriteByte(120);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.CycleNum);
        }
        
        /// <summary>
        /// Uses a fresh MemoryStream, so the result holds just this message with no length prefix.
        /// Pair it with Deserialize(byte[]), not DeserializeLengthDelimited.
        /// </summary>
        public static byte[] SerializeToBytes(VipInfo instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
        /// <summary>
        /// These are the field numbers behind the key bytes above: shift one left by 3 and add the
        /// wire type to get its key, for example CycleNumFieldID 15 gives 15 &lt;&lt; 3 | 0 = 120.
        /// Keeping numbers between 1 and 15 is what lets every key fit in a single byte.
        /// </summary>
        public const int _IdFieldID = 1;
        /// <summary>
        /// The has flags are set only by the Deserialize methods when a field is read. Nothing in
        /// this class clears them, and Serialize ignores them.
        /// </summary>
        public bool has_Id = false;
        public bool hasPlayerId = false;
        public const int PlayerIdFieldID = 2;
        public bool hasSid = false;
        public const int SidFieldID = 3;
        public bool hasLv = false;
        public const int LvFieldID = 4;
        public bool hasRmb = false;
        public const int RmbFieldID = 5;
        public bool hasSilver = false;
        public const int SilverFieldID = 6;
        public bool hasPower = false;
        public const int PowerFieldID = 7;
        public bool hasFb = false;
        public const int FbFieldID = 8;
        public bool hasBsMon = false;
        public const int BsMonFieldID = 9;
        public bool hasBwMon = false;
        public const int BwMonFieldID = 10;
        public bool hasSjMon = false;
        public const int SjMonFieldID = 11;
        public bool hasArenaNum = false;
        public const int ArenaNumFieldID = 12;
        public bool hasDatePrize = false;
        public const int DatePrizeFieldID = 13;
        public bool hasLvPrize = false;
        public const int LvPrizeFieldID = 14;
        public bool hasCycleNum = false;
        public const int CycleNumFieldID = 15;

    }
    
}
