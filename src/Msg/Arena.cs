/*
 * Encodes and decodes two protocol buffer messages by hand: ArenaRecord, a flat set of varint
 * numbers and one string, and Arena, which carries its own scalar fields plus a repeated list of
 * ArenaRecord entries. Each class offers Deserialize overloads that read tagged fields until the
 * stream ends, and DeserializeLengthDelimited overloads that first read a varint byte count and
 * stop exactly there. Serialize and SerializeToBytes go the other way. Arena nests records by
 * writing each one into a scratch MemoryStream and then emitting its length and bytes, and reads
 * them back through ArenaRecord.DeserializeLengthDelimited. Decoding fills the passed instance in
 * place and sets a has flag for each field it sees.
 */
using SilentOrbit.ProtocolBuffers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Msg
{
    /// <summary>
    /// Six fields whose tag bytes 8, 16, 24, 34, 40 and 48 are field numbers 1 to 6 shifted left
    /// three bits plus the wire type; Serialize and both decoders must keep using the same bytes.
    /// </summary>
    public class ArenaRecord
    {
        

        public uint Way {get; set;}
        public uint Result {get; set;}
        public uint Time {get; set;}
        public string Name {get; set;}
        public uint Slot {get; set;}
        public uint Type {get; set;}
        public ArenaRecord()
        {
        }
        /// <summary>
        /// Reads until the end of the stream, so the stream must hold nothing after this message;
        /// messages packed back to back need DeserializeLengthDelimited instead.
        /// </summary>
        public static ArenaRecord Deserialize(Stream stream)
        {
            ArenaRecord instance = new ArenaRecord();
            Deserialize(stream, instance);
            return instance;
        }
        public static ArenaRecord DeserializeLengthDelimited(Stream stream)
        {
            ArenaRecord instance = new ArenaRecord();
            DeserializeLengthDelimited(stream,instance);
            return instance;
        }
        /// <summary>
        /// The whole array is taken as one message with no length prefix, and the wrapping
        /// MemoryStream is disposed once decoding ends.
        /// </summary>
        public static ArenaRecord Deserialize(byte[] buffer)
        {
            ArenaRecord instance = new ArenaRecord();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        /// <summary>
        /// Decodes into an existing instance, so fields absent from the buffer keep their earlier
        /// values and has flags; reusing an instance merges rather than replaces.
        /// </summary>
        public static ArenaRecord Deserialize(byte[] buffer, ArenaRecord instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        /// <summary>
        /// Loops one field at a time: it reads a key byte, matches it against the known tags, reads
        /// the value and sets the matching has flag. Reaching end of stream (-1) where a key would
        /// start is the normal exit.
        /// </summary>
        public static ArenaRecord Deserialize(Stream stream, ArenaRecord instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                // Each case byte is (field << 3) | wire type; for example 8 = (1 << 3) | 0 is
                // field 1, Way, as a varint, and 34 = (4 << 3) | 2 is field 4, Name, as a
                // length-delimited UTF-8 string.
                switch (keyByte)
                {
                    case 8:
                        instance.Way = ProtocolParser.ReadUInt32(stream);
                        instance.hasWay=true;
                        continue;
                    case 16:
                        instance.Result = ProtocolParser.ReadUInt32(stream);
                        instance.hasResult=true;
                        continue;
                    case 24:
                        instance.Time = ProtocolParser.ReadUInt32(stream);
                        instance.hasTime=true;
                        continue;
                    case 34:
                        instance.Name = ProtocolParser.ReadString(stream);
                        instance.hasName=true;
                        continue;
                    case 40:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot=true;
                        continue;
                    case 48:
                        instance.Type = ProtocolParser.ReadUInt32(stream);
                        instance.hasType=true;
                        continue;
                    
                    // Any other byte is handed to ReadKey together with the stream to decode the
                    // full key, and SkipKey then passes over that field's value so unknown fields
                    // do not stop decoding.
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        // Field number 0 is not valid in protocol buffers, so a key that decodes
                        // to 0 means reading has fallen out of step with the data.
                        if (key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
        
            return instance;
        }
        /// <summary>
        /// Reads a varint byte count first, then reads fields until Position reaches the start plus
        /// that count, so the stream must support Position.
        /// </summary>
        public static ArenaRecord DeserializeLengthDelimited(Stream stream, ArenaRecord instance)
        {
        
            long limit = ProtocolParser.ReadUInt32(stream);
            // Example: a prefix of 5 whose last byte leaves Position at 10 gives a limit of 15,
            // and the loop ends when Position is 15.
            limit += stream.Position;
            while (true)
            {
                // Landing exactly on the limit ends the message; going past it means a value ran
                // across the declared boundary, and this is reported instead of ignored.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                // Unlike the unbounded reader, running out of bytes inside the declared length is
                // an error.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Way = ProtocolParser.ReadUInt32(stream);
                        instance.hasWay=true;
                        continue;
                    case 16:
                        instance.Result = ProtocolParser.ReadUInt32(stream);
                        instance.hasResult=true;
                        continue;
                    case 24:
                        instance.Time = ProtocolParser.ReadUInt32(stream);
                        instance.hasTime=true;
                        continue;
                    case 34:
                        instance.Name = ProtocolParser.ReadString(stream);
                        instance.hasName=true;
                        continue;
                    case 40:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot=true;
                        continue;
                    case 48:
                        instance.Type = ProtocolParser.ReadUInt32(stream);
                        instance.hasType=true;
                        continue;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
        
            return instance;
        }
        
/// <summary>
/// Field numbers from the message schema; each has flag records only whether that field appeared
/// during decoding, and Serialize does not read them.
/// </summary>
public const int WayFieldID = 1;
        public bool hasWay;
        public const int ResultFieldID = 2;
        public bool hasResult;
        public const int TimeFieldID = 3;
        public bool hasTime;
        public const int NameFieldID = 4;
        public bool hasName;
        public const int SlotFieldID = 5;
        public bool hasSlot;
        public const int TypeFieldID = 6;
        public bool hasType;
    
        /// <summary>
        /// Writes every numeric field, zeros included, in field-number order regardless of the has
        /// flags; Name is the only field that can be left out, and only when it is null.
        /// </summary>
        public static void Serialize(Stream stream, ArenaRecord instance)
        {
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Way);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.Result);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.Time);
            if(instance.Name != null)
            {
                stream.WriteByte(34);
                // Name goes out as its UTF-8 bytes under tag 34, which both readers decode with
                // ReadString.
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Name));
            }
            stream.WriteByte(40);
            ProtocolParser.WriteUInt32(stream, instance.Slot);
            stream.WriteByte(48);
            ProtocolParser.WriteUInt32(stream, instance.Type);
        
        }
        
        /// <summary>
        /// The result has no length prefix, so it pairs with Deserialize(byte[]) and not with
        /// DeserializeLengthDelimited.
        /// </summary>
        public static byte[] SerializeToBytes(ArenaRecord instance)
        {
            using(var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
    /// <summary>
    /// Nine scalar fields plus field 10, a repeated list of ArenaRecord messages that the decoders
    /// create if it is null.
    /// </summary>
    public class Arena 
    {
        public string _Id {get; set;}
        public uint Slot {get; set;}
        public uint PlayerId {get; set;}
        public uint Sid {get; set;}
        public string Name {get; set;}
        public uint Lv {get; set;}
        public uint Fight {get; set;}
        public uint Head {get; set;}
        public uint Num {get; set;}
        public List<ArenaRecord> Record {get; set;}
        public Arena()
        {
        }
        public static Arena Deserialize(Stream stream)
        {
            Arena instance = new Arena();
            Deserialize(stream, instance);
            return instance;
        }
        public static Arena DeserializeLengthDelimited(Stream stream)
        {
            Arena instance = new Arena();
            DeserializeLengthDelimited(stream,instance);
            return instance;
        }
        public static Arena Deserialize(byte[] buffer)
        {
            Arena instance = new Arena();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static Arena Deserialize(byte[] buffer, Arena instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        /// <summary>
        /// Record is created before reading if missing so that case 82 can always append; an
        /// existing list is kept, and records from this stream are added after any it already
        /// holds.
        /// </summary>
        public static Arena Deserialize(Stream stream, Arena instance)
        {
            if(instance.Record == null)
                instance.Record = new List<ArenaRecord>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    // Tag 10 is (1 << 3) | 2: field 1, _Id, read as a length-delimited string.
                    case 10:
                        instance._Id = ProtocolParser.ReadString(stream);
                        instance.has_Id=true;
                        continue;
                    case 16:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot=true;
                        continue;
                    case 24:
                        instance.PlayerId = ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId=true;
                        continue;
                    case 32:
                        instance.Sid = ProtocolParser.ReadUInt32(stream);
                        instance.hasSid=true;
                        continue;
                    case 42:
                        instance.Name = ProtocolParser.ReadString(stream);
                        instance.hasName=true;
                        continue;
                    case 48:
                        instance.Lv = ProtocolParser.ReadUInt32(stream);
                        instance.hasLv=true;
                        continue;
                    case 56:
                        instance.Fight = ProtocolParser.ReadUInt32(stream);
                        instance.hasFight=true;
                        continue;
                    case 64:
                        instance.Head = ProtocolParser.ReadUInt32(stream);
                        instance.hasHead=true;
                        continue;
                    case 72:
                        instance.Num = ProtocolParser.ReadUInt32(stream);
                        instance.hasNum=true;
                        continue;
                    // Tag 82 is (10 << 3) | 2. Each occurrence is one complete nested record with
                    // its own length prefix and is appended to Record, so three such keys give
                    // three list entries.
                    case 82:
                        instance.Record.Add(ArenaRecord.DeserializeLengthDelimited(stream));
                        instance.hasRecord=true;
                        continue;
                    
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
        
            return instance;
        }
        /// <summary>
        /// Same field handling as Deserialize, but bounded by a varint length prefix that is read
        /// after the list has been ensured.
        /// </summary>
        public static Arena DeserializeLengthDelimited(Stream stream, Arena instance)
        {
        if(instance.Record == null)
                instance.Record = new List<ArenaRecord>();
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        instance._Id = ProtocolParser.ReadString(stream);
                        instance.has_Id=true;
                        continue;
                    case 16:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot=true;
                        continue;
                    case 24:
                        instance.PlayerId = ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId=true;
                        continue;
                    case 32:
                        instance.Sid = ProtocolParser.ReadUInt32(stream);
                        instance.hasSid=true;
                        continue;
                    case 42:
                        instance.Name = ProtocolParser.ReadString(stream);
                        instance.hasName=true;
                        continue;
                    case 48:
                        instance.Lv = ProtocolParser.ReadUInt32(stream);
                        instance.hasLv=true;
                        continue;
                    case 56:
                        instance.Fight = ProtocolParser.ReadUInt32(stream);
                        instance.hasFight=true;
                        continue;
                    case 64:
                        instance.Head = ProtocolParser.ReadUInt32(stream);
                        instance.hasHead=true;
                        continue;
                    case 72:
                        instance.Num = ProtocolParser.ReadUInt32(stream);
                        instance.hasNum=true;
                        continue;
                    case 82:
                        instance.Record.Add(ArenaRecord.DeserializeLengthDelimited(stream));
                        instance.hasRecord=true;
                        continue;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
        
            return instance;
        }
        
/// <summary>
/// Field numbers from the schema for each property; the has flags only record what decoding saw.
/// </summary>
public const int _IdFieldID = 1;
        public bool has_Id;
        public const int SlotFieldID = 2;
        public bool hasSlot;
        public const int PlayerIdFieldID = 3;
        public bool hasPlayerId;
        public const int SidFieldID = 4;
        public bool hasSid;
        public const int NameFieldID = 5;
        public bool hasName;
        public const int LvFieldID = 6;
        public bool hasLv;
        public const int FightFieldID = 7;
        public bool hasFight;
        public const int HeadFieldID = 8;
        public bool hasHead;
        public const int NumFieldID = 9;
        public bool hasNum;
        public const int RecordFieldID = 10;
        public bool hasRecord;

        /// <summary>
        /// Writes _Id and Name only when they are non-null, every numeric field always, and then
        /// each record in list order.
        /// </summary>
        public static void Serialize(Stream stream, Arena instance)
        {
            if(instance._Id != null)
            {
                // The byte written has the value 10, the tag that Deserialize reads as field 1,
                // _Id.
                stream.WriteByte(RecordFieldID);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance._Id));
            }
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.Slot);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.PlayerId);
            stream.WriteByte(32);
            ProtocolParser.WriteUInt32(stream, instance.Sid);
            if(instance.Name != null)
            {
                stream.WriteByte(42);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Name));
            }
            stream.WriteByte(48);
            ProtocolParser.WriteUInt32(stream, instance.Lv);
            stream.WriteByte(56);
            ProtocolParser.WriteUInt32(stream, instance.Fight);
            stream.WriteByte(64);
            ProtocolParser.WriteUInt32(stream, instance.Head);
            stream.WriteByte(72);
            ProtocolParser.WriteUInt32(stream, instance.Num);
            // A null list writes nothing, and so does an empty list.
            if(instance.Record != null)
            {
                foreach(var item in instance.Record)
                {
                    stream.WriteByte(82);
                    // Each record is encoded into a scratch stream first because its byte length
                    // must come before it; a record that serializes to 12 bytes is written as tag
                    // 82, the varint 12, and then those 12 bytes.
                    using(var ms = new MemoryStream())
                    {
                        ArenaRecord.Serialize(ms, item);
                        uint length = (uint)ms.Length;
                        ProtocolParser.WriteUInt32(stream,length);
                        ms.WriteTo(stream);
                    }
                }
            }
        
        }
        
        /// <summary>
        /// Returns the message without a length prefix, matching Deserialize(byte[]).
        /// </summary>
        public static byte[] SerializeToBytes(Arena instance)
        {
            using(var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}
