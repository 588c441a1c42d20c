/*
 * Defines six message types that convert between C# objects and the Protocol Buffers wire format
 * using the SilentOrbit ProtocolBuffers runtime. Each type pairs public properties with has-flags
 * that record which fields arrived while decoding. Each type offers static Deserialize overloads
 * for whole streams, byte arrays and length-prefixed streams, and all of them pass every key byte
 * to a private ReadField switch. Serialize writes each field as a tag byte followed by its value,
 * and SerializeToBytes wraps that in a MemoryStream. ActivityMonData nests a list of ActivityMon,
 * which in turn nests a list of MonData, so encoding and decoding recurse through the
 * length-delimited paths of the inner types.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
    /// <summary>
    /// 1.pk开始 
    /// </summary>
    public class PkFightStart
    {
        /// <summary>
        /// Field number 1 on the wire. The key byte 8 used in ReadField and Serialize is this
        /// number shifted left three bits with wire type 0 (varint), that is (1 &lt;&lt; 3) | 0 =
        /// 8.
        /// </summary>
        public const int TypeFieldID = 1;
        /// <summary>
        /// Set to true only by ReadField when field 1 is decoded. Serialize ignores it and writes
        /// Type regardless, so a default-constructed instance still encodes Type as 0.
        /// </summary>
        public bool hasType;

        private uint _Type;
        public uint Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Reads fields until the stream ends, so it consumes everything left in the stream. When
        /// several messages share one stream, use DeserializeLengthDelimited instead.
        /// </summary>
        public static PkFightStart Deserialize(Stream stream)
        {
            return Deserialize(stream, new PkFightStart());
        }

        /// <summary>
        /// Expects a varint length prefix before the fields. Serialize does not write this prefix,
        /// so a caller that frames messages must write the length itself, as ActivityMon.Serialize
        /// does for MonData.
        /// </summary>
        public static PkFightStart DeserializeLengthDelimited(Stream stream)
        {
            return DeserializeLengthDelimited(stream, new PkFightStart());
        }

        /// <summary>
        /// Wraps the buffer in a MemoryStream that is disposed before returning. An empty array
        /// yields an instance with every has-flag still false.
        /// </summary>
        public static PkFightStart Deserialize(byte[] buffer)
        {
            return Deserialize(buffer, new PkFightStart());
        }

        public static PkFightStart Deserialize(byte[] buffer, PkFightStart instance)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                Deserialize(stream, instance);
            }
            return instance;
        }

        /// <summary>
        /// The loop ends only when ReadByte returns -1 at a field boundary. Running out of bytes
        /// inside a value is left to the ProtocolParser read calls.
        /// </summary>
        public static PkFightStart Deserialize(Stream stream, PkFightStart instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                ReadField(stream, instance, keyByte);
            }
            return instance;
        }

        public static PkFightStart DeserializeLengthDelimited(Stream stream, PkFightStart instance)
        {
            // The varint length prefix counts only the bytes after itself, so adding the current
            // Position turns it into an absolute end offset. Example: bytes 02 08 05 give length 2
            // at Position 1, so limit is 3. Key 8 and value 5 are read, and the loop stops at 3.
            // Position is used, so the stream has to support it.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                ReadField(stream, instance, keyByte);
            }
            // A value that straddles the limit leaves Position beyond it. This check turns that
            // into an error instead of silently consuming part of whatever follows.
            if (stream.Position != limit)
                throw new InvalidOperationException("Read past max limit");
            return instance;
        }

        private static void ReadField(Stream stream, PkFightStart instance, int keyByte)
        {
            // Single-byte keys with known field numbers are matched directly as raw bytes. Any
            // other key, including multi-byte ones for high field numbers, falls through to the
            // generic handling below.
            switch (keyByte)
            {
                case 8:
                    instance.Type = ProtocolParser.ReadUInt32(stream);
                    instance.hasType = true;
                    return;
            }
            // ReadKey decodes the full key starting from the byte already consumed. Unknown fields
            // are then skipped according to their wire type, so decoding can continue past them.
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            // Field number 0 is never valid in the protocol, so it signals a misaligned or corrupt
            // stream rather than an unknown field.
            if (key.Field == 0)
                throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
        }

        public static void Serialize(Stream stream, PkFightStart instance)
        {
            // Writes the tag byte and the varint value unconditionally; hasType is not consulted.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Type);
        }

        /// <summary>
        /// The returned array is a copy sized to the written length, and the temporary stream is
        /// disposed on return.
        /// </summary>
        public static byte[] SerializeToBytes(PkFightStart instance)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serialize(stream, instance);
                return stream.ToArray();
            }
        }
    }

    public class MonData
    {
        /// <summary>
        /// Field numbers 1 to 3 map to the key bytes 8, 16 and 24 used below. Each key is the field
        /// number times eight, with varint wire type 0.
        /// </summary>
        public const int IdFieldID = 1;
        public const int FbFieldID = 2;
        public const int StateFieldID = 3;
        /// <summary>
        /// Each flag becomes true only after its field is decoded. A repeated field number simply
        /// overwrites the property and leaves the flag true.
        /// </summary>
        public bool hasId;
        public bool hasFb;
        public bool hasState;

        private uint _Id;             //怪的id
        private uint _Fb;               //怪的副本
        private uint _State;
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public uint Fb
        {
            get { return _Fb; }
            set { _Fb = value; }
        }
        public uint State
        {
            get { return _State; }
            set { _State = value; }
        }

        public static MonData Deserialize(Stream stream)
        {
            return Deserialize(stream, new MonData());
        }

        /// <summary>
        /// ActivityMon uses this for each entry of its Mondata list, where every item is prefixed
        /// with its byte length.
        /// </summary>
        public static MonData DeserializeLengthDelimited(Stream stream)
        {
            return DeserializeLengthDelimited(stream, new MonData());
        }

        public static MonData Deserialize(byte[] buffer)
        {
            return Deserialize(buffer, new MonData());
        }

        public static MonData Deserialize(byte[] buffer, MonData instance)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                Deserialize(stream, instance);
            }
            return instance;
        }

        /// <summary>
        /// Decoding into an existing instance overwrites only the fields present in the data.
        /// Properties absent from the stream keep their previous values and flags.
        /// </summary>
        public static MonData Deserialize(Stream stream, MonData instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                ReadField(stream, instance, keyByte);
            }
            return instance;
        }

        public static MonData DeserializeLengthDelimited(Stream stream, MonData instance)
        {
            // Nested calls share the caller's stream, so the limit is absolute within it. Position
            // here already reflects the bytes consumed by the enclosing ActivityMon.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                ReadField(stream, instance, keyByte);
            }
            if (stream.Position != limit)
                throw new InvalidOperationException("Read past max limit");
            return instance;
        }

        private static void ReadField(Stream stream, MonData instance, int keyByte)
        {
            switch (keyByte)
            {
                // The three cases follow the order in which Serialize writes them, but decoding
                // accepts the fields in any order.
                case 8:
                    instance.Id = ProtocolParser.ReadUInt32(stream);
                    instance.hasId = true;
                    return;
                case 16:
                    instance.Fb = ProtocolParser.ReadUInt32(stream);
                    instance.hasFb = true;
                    return;
                case 24:
                    instance.State = ProtocolParser.ReadUInt32(stream);
                    instance.hasState = true;
                    return;
            }
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
                throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
        }

        /// <summary>
        /// Always emits all three fields. For Id 1, Fb 2 and State 0 the output is 08 01 10 02 18
        /// 00.
        /// </summary>
        public static void Serialize(Stream stream, MonData instance)
        {
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Id);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.Fb);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.State);
        }

        public static byte[] SerializeToBytes(MonData instance)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serialize(stream, instance);
                return stream.ToArray();
            }
        }
    }
 
    public class ActivityMon
    {
        /// <summary>
        /// Field 1 is a string, so its key is (1 &lt;&lt; 3) | 2 = 10 for length-delimited data.
        /// Field 4, the nested MonData list, likewise uses (4 &lt;&lt; 3) | 2 = 34. The remaining
        /// fields are varints with keys 16, 24, 40, 48 and 56.
        /// </summary>
        public const int _IdFieldID = 1;
        public const int PlayerIdFieldID = 2;
        public const int TypeFieldID = 3;
        public const int MondataFieldID = 4;
        public const int NumFieldID = 5;
        public const int TimeFieldID = 6;
        public const int PerTimeFieldID = 7;
        /// <summary>
        /// hasMondata turns true as soon as one list entry is decoded. It stays false when no entry
        /// arrives.
        /// </summary>
        public bool has_Id;
        public bool hasPlayerId;
        public bool hasType;
        public bool hasMondata;
        public bool hasNum;
        public bool hasTime;
        public bool hasPerTime;

        /// <summary>
        /// Backing field for the property named _Id. A null value means Serialize leaves field 1
        /// out of the output, so a decoded copy will have has_Id false and _Id null.
        /// </summary>
        private string __Id;

        private uint _PlayerId;               //玩家Id
        private uint _Type;               //当前所属活动
        /// <summary>
        /// May be null on a fresh instance. Both Deserialize paths create the list before reading,
        /// so ReadField can append to it.
        /// </summary>
        private List<global::Msg.MonData> _Mondata;
        private uint _Num;               //击杀总数量
        private uint _Time;               //连续击杀次数
        private uint _PerTime;               //每次连续击杀持续时间
        public string _Id
        {
            get { return __Id; }
            set { __Id = value; }
        }
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
        public uint Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public List<global::Msg.MonData> Mondata
        {
            get { return _Mondata; }
            set { _Mondata = value; }
        }
        public uint Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        public uint Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        public uint PerTime
        {
            get { return _PerTime; }
            set { _PerTime = value; }
        }

        public static ActivityMon Deserialize(Stream stream)
        {
            return Deserialize(stream, new ActivityMon());
        }

        public static ActivityMon DeserializeLengthDelimited(Stream stream)
        {
            return DeserializeLengthDelimited(stream, new ActivityMon());
        }

        public static ActivityMon Deserialize(byte[] buffer)
        {
            return Deserialize(buffer, new ActivityMon());
        }

        public static ActivityMon Deserialize(byte[] buffer, ActivityMon instance)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                Deserialize(stream, instance);
            }
            return instance;
        }

        /// <summary>
        /// The list must exist before the loop because the field 4 case calls Add on it. If the
        /// instance passed in already has a list, decoded entries are appended after the old ones.
        /// For example, a list holding two items plus three encoded entries ends with five.
        /// </summary>
        public static ActivityMon Deserialize(Stream stream, ActivityMon instance)
        {
            if (instance.Mondata == null)
                instance.Mondata = new List<MonData>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                ReadField(stream, instance, keyByte);
            }
            return instance;
        }

        /// <summary>
        /// Creates the list before reading the length prefix, so even a zero-length message leaves
        /// Mondata non-null.
        /// </summary>
        public static ActivityMon DeserializeLengthDelimited(Stream stream, ActivityMon instance)
        {
            if (instance.Mondata == null)
                instance.Mondata = new List<MonData>();
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                ReadField(stream, instance, keyByte);
            }
            if (stream.Position != limit)
                throw new InvalidOperationException("Read past max limit");
            return instance;
        }

        private static void ReadField(Stream stream, ActivityMon instance, int keyByte)
        {
            switch (keyByte)
            {
                // ReadString reads a length-prefixed UTF-8 string, the counterpart of the
                // WriteBytes call in Serialize.
                case 10:
                    instance._Id = ProtocolParser.ReadString(stream);
                    instance.has_Id = true;
                    return;
                case 16:
                    instance.PlayerId = ProtocolParser.ReadUInt32(stream);
                    instance.hasPlayerId = true;
                    return;
                case 24:
                    instance.Type = ProtocolParser.ReadUInt32(stream);
                    instance.hasType = true;
                    return;
                // Each occurrence of key 34 carries one MonData with its own length prefix. A
                // repeated field therefore arrives as several separate entries, each added in
                // stream order.
                case 34:
                    instance.Mondata.Add(MonData.DeserializeLengthDelimited(stream));
                    instance.hasMondata = true;
                    return;
                case 40:
                    instance.Num = ProtocolParser.ReadUInt32(stream);
                    instance.hasNum = true;
                    return;
                case 48:
                    instance.Time = ProtocolParser.ReadUInt32(stream);
                    instance.hasTime = true;
                    return;
                case 56:
                    instance.PerTime = ProtocolParser.ReadUInt32(stream);
                    instance.hasPerTime = true;
                    return;
            }
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
                throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
        }

        public static void Serialize(Stream stream, ActivityMon instance)
        {
            if (instance._Id != null)
            {
                stream.WriteByte(10);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance._Id));
            }
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.PlayerId);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.Type);
            if (instance.Mondata != null)
            {
                // Each item is encoded into its own MemoryStream first. The length prefix has to
                // be written before the item bytes, and it is not known until the item is encoded.
                foreach (MonData item in instance.Mondata)
                {
                    stream.WriteByte(34);
                    using (MemoryStream itemStream = new MemoryStream())
                    {
                        MonData.Serialize(itemStream, item);
                        // Length, not the buffer size, bounds the copy, because GetBuffer returns
                        // the stream's whole internal array, which can be longer than the data
                        // written.
                        uint length = (uint)itemStream.Length;
                        ProtocolParser.WriteUInt32(stream, length);
                        stream.Write(itemStream.GetBuffer(), 0, (int)length);
                    }
                }
            }
            // The varint fields after the list are also written unconditionally. The field order
            // on the wire is 1, 2, 3, then every list entry, then 5, 6, 7.
            stream.WriteByte(40);
            ProtocolParser.WriteUInt32(stream, instance.Num);
            stream.WriteByte(48);
            ProtocolParser.WriteUInt32(stream, instance.Time);
            stream.WriteByte(56);
            ProtocolParser.WriteUInt32(stream, instance.PerTime);
        }

        public static byte[] SerializeToBytes(ActivityMon instance)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serialize(stream, instance);
                return stream.ToArray();
            }
        }
    }

    public class ActivityMonData
    {
        /// <summary>
        /// The only field, number 1, holds length-delimited ActivityMon entries, which gives the
        /// key byte 10.
        /// </summary>
        public const int DataFieldID = 1;
        public bool hasData;

        /// <summary>
        /// Null until a Deserialize call creates it or a caller assigns it. Serialize writes
        /// nothing when it is null or empty, producing a zero-length message.
        /// </summary>
        private List<global::Msg.ActivityMon> _Data;
        public List<global::Msg.ActivityMon> Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public static ActivityMonData Deserialize(Stream stream)
        {
            return Deserialize(stream, new ActivityMonData());
        }

        public static ActivityMonData DeserializeLengthDelimited(Stream stream)
        {
            return DeserializeLengthDelimited(stream, new ActivityMonData());
        }

        public static ActivityMonData Deserialize(byte[] buffer)
        {
            return Deserialize(buffer, new ActivityMonData());
        }

        public static ActivityMonData Deserialize(byte[] buffer, ActivityMonData instance)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                Deserialize(stream, instance);
            }
            return instance;
        }

        /// <summary>
        /// An empty stream yields an instance with an empty Data list and hasData false.
        /// </summary>
        public static ActivityMonData Deserialize(Stream stream, ActivityMonData instance)
        {
            if (instance.Data == null)
                instance.Data = new List<ActivityMon>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                ReadField(stream, instance, keyByte);
            }
            return instance;
        }

        public static ActivityMonData DeserializeLengthDelimited(Stream stream, ActivityMonData instance)
        {
            if (instance.Data == null)
                instance.Data = new List<ActivityMon>();
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                ReadField(stream, instance, keyByte);
            }
            if (stream.Position != limit)
                throw new InvalidOperationException("Read past max limit");
            return instance;
        }

        private static void ReadField(Stream stream, ActivityMonData instance, int keyByte)
        {
            switch (keyByte)
            {
                case 10:
                    // Decoding recurses: each field 1 entry goes to
                    // ActivityMon.DeserializeLengthDelimited, which in turn reads its own MonData
                    // entries. All of them read from the same stream, each with its own nested
                    // limit.
                    instance.Data.Add(ActivityMon.DeserializeLengthDelimited(stream));
                    instance.hasData = true;
                    return;
            }
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
                throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
        }

        /// <summary>
        /// Two levels of buffering occur. Each ActivityMon is encoded into a temporary stream, and
        /// inside that each MonData goes into another, so every length is known before it is
        /// written.
        /// </summary>
        public static void Serialize(Stream stream, ActivityMonData instance)
        {
            if (instance.Data != null)
            {
                foreach (ActivityMon item in instance.Data)
                {
                    stream.WriteByte(10);
                    using (MemoryStream itemStream = new MemoryStream())
                    {
                        ActivityMon.Serialize(itemStream, item);
                        // Example: an ActivityMon whose encoding is 12 bytes is written as 0A 0C
                        // followed by those 12 bytes.
                        uint length = (uint)itemStream.Length;
                        ProtocolParser.WriteUInt32(stream, length);
                        stream.Write(itemStream.GetBuffer(), 0, (int)length);
                    }
                }
            }
        }

        public static byte[] SerializeToBytes(ActivityMonData instance)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serialize(stream, instance);
                return stream.ToArray();
            }
        }
    }
    /// <summary>
    /// 2.刷新
    /// </summary>
    public class FreshActivityMon
    {
        /// <summary>
        /// Field numbers 1 and 2 are varints with key bytes 8 and 16.
        /// </summary>
        public const int TypeFieldID = 1;
        public const int WayFieldID = 2;
        public bool hasType;
        public bool hasWay;

        private uint _Type;
        private uint _Way;
        public uint Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public uint Way
        {
            get { return _Way; }
            set { _Way = value; }
        }

        public static FreshActivityMon Deserialize(Stream stream)
        {
            return Deserialize(stream, new FreshActivityMon());
        }

        public static FreshActivityMon DeserializeLengthDelimited(Stream stream)
        {
            return DeserializeLengthDelimited(stream, new FreshActivityMon());
        }

        public static FreshActivityMon Deserialize(byte[] buffer)
        {
            return Deserialize(buffer, new FreshActivityMon());
        }

        public static FreshActivityMon Deserialize(byte[] buffer, FreshActivityMon instance)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                Deserialize(stream, instance);
            }
            return instance;
        }

        public static FreshActivityMon Deserialize(Stream stream, FreshActivityMon instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                ReadField(stream, instance, keyByte);
            }
            return instance;
        }

        /// <summary>
        /// Reading stops at the computed limit even if more bytes follow, which leaves the stream
        /// positioned at the start of whatever comes next.
        /// </summary>
        public static FreshActivityMon DeserializeLengthDelimited(Stream stream, FreshActivityMon instance)
        {
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                ReadField(stream, instance, keyByte);
            }
            if (stream.Position != limit)
                throw new InvalidOperationException("Read past max limit");
            return instance;
        }

        private static void ReadField(Stream stream, FreshActivityMon instance, int keyByte)
        {
            // Because raw key bytes are matched, a field sent with an unexpected wire type is not
            // treated as a known property. For example, field 1 sent as key 10 is skipped instead
            // of being read into Type.
            switch (keyByte)
            {
                case 8:
                    instance.Type = ProtocolParser.ReadUInt32(stream);
                    instance.hasType = true;
                    return;
                case 16:
                    instance.Way = ProtocolParser.ReadUInt32(stream);
                    instance.hasWay = true;
                    return;
            }
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
                throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
        }

        /// <summary>
        /// The output for Type 3 and Way 1 is 08 03 10 01. A value of 128 or more takes two or more
        /// varint bytes; for example, 300 becomes AC 02.
        /// </summary>
        public static void Serialize(Stream stream, FreshActivityMon instance)
        {
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Type);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.Way);
        }

        public static byte[] SerializeToBytes(FreshActivityMon instance)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serialize(stream, instance);
                return stream.ToArray();
            }
        }
    }
    /// <summary>
    /// 3开始
    /// </summary>
    public class StartActivityMon
    {
        /// <summary>
        /// Id and Fb sit at field numbers 2 and 3 here, rather than 1 and 2 as in MonData. Bytes
        /// from one type therefore decode as the other only with values landing in different
        /// properties.
        /// </summary>
        public const int TypeFieldID = 1;
        public const int IdFieldID = 2;
        public const int FbFieldID = 3;
        public bool hasType;
        public bool hasId;
        public bool hasFb;

        private uint _Type;
        private uint _Id;               //怪的id
        private uint _Fb;               //怪的副本
        public uint Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public uint Fb
        {
            get { return _Fb; }
            set { _Fb = value; }
        }

        public static StartActivityMon Deserialize(Stream stream)
        {
            return Deserialize(stream, new StartActivityMon());
        }

        public static StartActivityMon DeserializeLengthDelimited(Stream stream)
        {
            return DeserializeLengthDelimited(stream, new StartActivityMon());
        }

        public static StartActivityMon Deserialize(byte[] buffer)
        {
            return Deserialize(buffer, new StartActivityMon());
        }

        public static StartActivityMon Deserialize(byte[] buffer, StartActivityMon instance)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                Deserialize(stream, instance);
            }
            return instance;
        }

        /// <summary>
        /// The loop runs to the end of the stream, so a buffer holding two concatenated encodings
        /// decodes as one instance. In that instance the later values overwrite the earlier ones.
        /// </summary>
        public static StartActivityMon Deserialize(Stream stream, StartActivityMon instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                ReadField(stream, instance, keyByte);
            }
            return instance;
        }

        public static StartActivityMon DeserializeLengthDelimited(Stream stream, StartActivityMon instance)
        {
            // If the prefix promises more bytes than exist, ReadByte returns -1 inside the loop.
            // EndOfStreamException is then thrown instead of returning a partly filled instance.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                ReadField(stream, instance, keyByte);
            }
            if (stream.Position != limit)
                throw new InvalidOperationException("Read past max limit");
            return instance;
        }

        private static void ReadField(Stream stream, StartActivityMon instance, int keyByte)
        {
            switch (keyByte)
            {
                case 8:
                    instance.Type = ProtocolParser.ReadUInt32(stream);
                    instance.hasType = true;
                    return;
                case 16:
                    instance.Id = ProtocolParser.ReadUInt32(stream);
                    instance.hasId = true;
                    return;
                case 24:
                    instance.Fb = ProtocolParser.ReadUInt32(stream);
                    instance.hasFb = true;
                    return;
            }
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
                throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
        }

        /// <summary>
        /// Writes the fields in field-number order. With all properties at their defaults the
        /// result is 08 00 10 00 18 00.
        /// </summary>
        public static void Serialize(Stream stream, StartActivityMon instance)
        {
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Type);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.Id);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.Fb);
        }

        /// <summary>
        /// Combines Serialize with a MemoryStream. The returned bytes can be passed back to
        /// Deserialize(byte[]) to rebuild an instance with all three has-flags true.
        /// </summary>
        public static byte[] SerializeToBytes(StartActivityMon instance)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serialize(stream, instance);
                return stream.ToArray();
            }
        }
    }
}
