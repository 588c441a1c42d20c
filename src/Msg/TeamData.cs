/*
 * Encodes one team slot as a seven-field protocol buffer message. It has five unsigned varint
 * fields, a repeated list of EqSlot, and an optional nested Jewel. The two readers share one key
 * switch: varint fields overwrite, each Eq entry is appended, and Jewel is created on first sight
 * and merged into afterwards. Nested values are delegated to EqSlot and Jewel's length-delimited
 * readers and Serialize methods. Serialize writes every scalar even when zero. It frames each
 * nested message with a size taken from a scratch MemoryStream, and SerializeToBytes returns the
 * result as an array.
 */
using System.Collections.Generic;
using System.IO;

namespace Msg
{
    public class TeamData
    {
        public TeamData()
        {
        }
        
        /// <summary>
        /// Each has flag turns true when its field is decoded and stays true. Serialize writes
        /// scalars whether or not the flag is set.
        /// </summary>
        public bool hasSlot;
        
        public bool hasEq;
        
        public bool hasHeroId;
        
        public bool hasLock;
        
        public bool hasFightCapability;
        
        public bool hasLeader;
        
        public bool hasJewel;
    
        #region Stream simple serialization
        
        public static TeamData Deserialize(Stream stream)
        {
            TeamData instance = new TeamData();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static TeamData DeserializeLengthDelimited(Stream stream)
        {
            TeamData instance = new TeamData();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static TeamData Deserialize(byte[] buffer)
        {
            TeamData instance = new TeamData();
            using (var ms = new MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }
        
        /// <summary>
        /// Reading into an existing instance overwrites scalars, appends to Eq, and merges into any
        /// Jewel already present.
        /// </summary>
        public static TeamData Deserialize(byte[] buffer, TeamData instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        #endregion
        
        #region Stream Object Deserialize
        /// <summary>
        /// Key bytes follow field &lt;&lt; 3 | wire type. Varint fields 1, 3, 4, 5 and 6 map to 8,
        /// 24, 32, 40 and 48. Length-delimited fields 2 and 7 map to 18 and 58.
        /// </summary>
        public const int SlotFieldID = 1;

        public const int EqFieldID = 2;

        public const int HeroIdFieldID = 3;

        public const int LockFieldID = 4;

        public const int FightCapabilityFieldID = 5;

        public const int LeaderFieldID = 6;

        public const int JewelFieldID = 7;

        public static TeamData Deserialize(Stream stream, TeamData instance)
        {
                    // Eq is never null after a read, so callers can iterate it without checking,
                    // even for empty input.
                    if (instance.Eq == null)
                        instance.Eq = new List<EqSlot>();
            while(true)
            {
                // Reaching the end of the stream is the only normal exit from this reader.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    case 8:
                    instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasSlot = true;
                    continue;
                    // Each key-18 entry contributes one EqSlot. Repeated entries build the list in
                    // stream order.
                    case 18:
                    instance.Eq.Add(EqSlot.DeserializeLengthDelimited(stream));
                    instance.hasEq = true;
                    continue;
                    // The four varint fields below behave alike: the last occurrence in the stream
                    // wins.
                    case 24:
                    instance.HeroId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasHeroId = true;
                    continue;
                    case 32:
                    instance.Lock = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasLock = true;
                    continue;
                    case 40:
                    instance.FightCapability = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasFightCapability = true;
                    continue;
                    case 48:
                    instance.Leader = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasLeader = true;
                    continue;
                    // A second Jewel entry merges into the first object instead of replacing it.
                    case 58:
                        if (instance.Jewel == null)
                            instance.Jewel = Msg.Jewel.DeserializeLengthDelimited(stream);
                        else
                            Msg.Jewel.DeserializeLengthDelimited(stream, instance.Jewel);
                        instance.hasJewel = true;
                        continue;
                }
                
                // Any key not matched above is decoded and its value skipped. Field number 0 is
                // treated as corrupt data.
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");

                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
            return instance;
        }
        
        public static TeamData DeserializeLengthDelimited(Stream stream, TeamData instance)
        {
                    if (instance.Eq == null)
                        instance.Eq = new List<EqSlot>();
            // The prefix is relative to the position after it. For example, a prefix of 10 read at
            // position 20 leaves Position at 21 and sets limit to 31.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(true)
            {
                // Hitting the limit exactly completes the message. Passing it throws, because a
                // nested value crossed the boundary.
                if (stream.Position >= limit)
                {
                    if(stream.Position == limit)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }
                // End of stream inside the declared length is reported as truncation.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                    instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasSlot = true;
                    continue;
                    case 18:
                    instance.Eq.Add(EqSlot.DeserializeLengthDelimited(stream));
                    instance.hasEq = true;
                    continue;
                    case 24:
                    instance.HeroId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasHeroId = true;
                    continue;
                    case 32:
                    instance.Lock = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasLock = true;
                    continue;
                    case 40:
                    instance.FightCapability = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasFightCapability = true;
                    continue;
                    case 48:
                    instance.Leader = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasLeader = true;
                    continue;
                    // Same create-or-merge rule for Jewel, but bounded by the outer limit.
                    case 58:
                        if (instance.Jewel == null)
                            instance.Jewel = Msg.Jewel.DeserializeLengthDelimited(stream);
                        else
                            Msg.Jewel.DeserializeLengthDelimited(stream, instance.Jewel);
                        instance.hasJewel = true;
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

        public static void Serialize(Stream stream, TeamData instance)
        {
            // Slot is emitted first and always, including a zero value.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Slot);
            // A null or empty Eq list produces no field-2 bytes. Reading that back yields an empty
            // list.
            if (instance.Eq != null)
            {
                foreach (EqSlot elem in instance.Eq)
                {
                    stream.WriteByte(18);
                    // Each EqSlot is encoded separately so its exact size can precede it on the
                    // wire.
                    using (var ms = new MemoryStream())
                    {
                        EqSlot.Serialize(ms, elem);
                        uint packedSize = (uint)ms.Length;
                        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, packedSize);
                        // Only packedSize bytes are copied, because GetBuffer may return a buffer
                        // larger than the data written.
                        stream.Write(ms.GetBuffer(), 0, (int)packedSize);
                    }
                }
            }
            // HeroId, Lock, FightCapability and Leader are written unconditionally, so a default
            // instance still produces eight bytes for these four fields.
            stream.WriteByte(24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.HeroId);
            stream.WriteByte(32);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Lock);
            stream.WriteByte(40);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.FightCapability);
            stream.WriteByte(48);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Leader);
            // A null Jewel omits field 7. Otherwise it is written last, as key 58, a length and
            // its encoded bytes.
            if (instance.Jewel != null)
            {
                    stream.WriteByte(58);
                using (var ms = new MemoryStream())
                {
                    Msg.Jewel.Serialize(ms, instance.Jewel);
                    // The nested Jewel's encoded size, taken from the scratch stream, becomes its
                    // length prefix.
                    uint packedSize = (uint)ms.Length;
                    SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, packedSize);
                    stream.Write(ms.GetBuffer(), 0, (int)packedSize);
                }
            }
        }
        #endregion

        /// <summary>
        /// Encodes into a MemoryStream and returns a copy of exactly the bytes written, with no
        /// outer length prefix.
        /// </summary>
        public static byte[] SerializeToBytes(TeamData instance)
        {
            using (var ms = new MemoryStream())
            {
                TeamData.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// These properties are what the readers populate and Serialize emits. Eq and Jewel stay
        /// null on a new instance until a read or an assignment.
        /// </summary>
        public uint Slot { get; set; }
        public List<EqSlot> Eq { get; set; }
        public uint HeroId { get; set; }
        public uint Lock { get; set; }
        public uint FightCapability { get; set; }
        public uint Leader { get; set; }
        public Jewel Jewel { get; set; }
    }
}
