/*
 * Encodes and decodes six shop messages in the Protocol Buffers wire format. Each class holds
 * plain fields with has-flags, plus static readers and writers. Every reader loops over key bytes
 * and hands each one to a switch that decodes a known field; anything else goes to SkipUnknown,
 * which discards it through ProtocolParser. Deserialize reads until the stream ends, while
 * DeserializeLengthDelimited first reads a varint byte count and stops exactly there. That bounded
 * reader is how ShopData embeds ShopItem entries and Shop embeds ShopData entries. Writers emit
 * the same key bytes, buffering each nested message in a MemoryStream so its length can be written
 * before it.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
    /// <summary>
    /// Holds three unsigned varint fields, Id, Num and Prob, under field numbers 1 to 3. For Id=1,
    /// Num=5, Prob=100, SerializeToBytes yields 08 01 10 05 18 64, since each value below 128 fits
    /// in one varint byte.
    /// </summary>
    public class ItemList
    {
        /// <summary>
        /// Field numbers on the wire. The key bytes matched in ReadField are each number shifted
        /// left by three plus the wire type, so field 2 as a varint (type 0) becomes 2&lt;&lt;3 =
        /// 16.
        /// </summary>
        public const int IdFieldID = 1;
        public const int NumFieldID = 2;
        public const int ProbFieldID = 3;

        /// <summary>
        /// Set to true only when the matching field is read during deserialization. Serialize never
        /// consults them, and assigning a property does not set them.
        /// </summary>
        public bool hasId;
        public bool hasNum;
        public bool hasProb;

        public ItemList() {}
        
        private uint _Id;
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private uint _Num;
        public uint Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        private uint _Prob;
        public uint Prob
        {
            get { return _Prob; }
            set { _Prob = value; }
        }

        /// <summary>
        /// Reads a new instance until the stream ends, so the stream must hold this message alone
        /// from its current position to its end.
        /// </summary>
        public static ItemList Deserialize(Stream stream)
        {
            var instance = new ItemList();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads a varint byte count first and then exactly that many bytes, leaving the stream at
        /// the byte after the message.
        /// </summary>
        public static ItemList DeserializeLengthDelimited(Stream stream)
        {
            var instance = new ItemList();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// The whole buffer is taken as one message, read through a MemoryStream that is disposed
        /// once reading ends.
        /// </summary>
        public static ItemList Deserialize(byte[] buffer)
        {
            var instance = new ItemList();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills the caller's instance instead of a new one. Fields present in the buffer overwrite
        /// it, while absent fields keep their earlier values and has-flags.
        /// </summary>
        public static ItemList Deserialize(byte[] buffer, ItemList instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static ItemList Deserialize(Stream stream, ItemList instance)
        {
            // The loop ends only when ReadByte returns -1 for end of stream. An empty stream
            // yields an instance with default values and every has-flag false.
            while (true)
            {
                // Reads one byte as the key. Keys for field numbers up to 15 fit in a single byte,
                // which is why ReadField can compare against plain byte values.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                if (ReadField(stream, instance, keyByte))
                    continue;
                // A byte that matches no known key is passed on so its value is consumed and
                // dropped, not misread as the next key. This includes a known field number sent
                // with a different wire type.
                SkipUnknown(stream, keyByte);
            }
            return instance;
        }

        public static ItemList DeserializeLengthDelimited(Stream stream, ItemList instance)
        {
            // limit is a long, so adding Position to a uint length cannot overflow. If Position is
            // 11 after the length varint and the length is 6, parsing stops at 17. The stream must
            // support Position.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Landing exactly on limit is the normal end. Being past it means the last value
                // ran over the declared length, which raises an error instead of being accepted.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                // Unlike Deserialize, running out of bytes before limit is an error, since the
                // length promised more data.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                if (ReadField(stream, instance, keyByte))
                    continue;
                SkipUnknown(stream, keyByte);
            }
            return instance;
        }

        private static bool ReadField(Stream stream, ItemList instance, int keyByte)
        {
            // Each case is a single-byte key for a varint field (wire type 0): 8, 16 and 24 are
            // fields 1, 2 and 3. A repeated key overwrites the earlier value, so the last
            // occurrence wins.
            switch (keyByte)
            {
                case 8:
                    instance.Id = ProtocolParser.ReadUInt32(stream);
                    instance.hasId = true;
                    return true;
                case 16:
                    instance.Num = ProtocolParser.ReadUInt32(stream);
                    instance.hasNum = true;
                    return true;
                case 24:
                    instance.Prob = ProtocolParser.ReadUInt32(stream);
                    instance.hasProb = true;
                    return true;
                default:
                    return false;
            }
        }

        private static void SkipUnknown(Stream stream, int keyByte)
        {
            // ReadKey decodes the key from this first byte plus any further varint bytes, yielding
            // the field number and wire type.
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            // Field number 0 is not valid in the wire format, so it points to a misaligned stream,
            // for example after a value was read with the wrong length.
            if (key.Field == 0)
                throw new IOException("Invalid field id: 0, something went wrong in the stream");
            // SkipKey moves past the value according to its wire type. Unknown fields are
            // discarded and do not reappear when the instance is serialized.
            ProtocolParser.SkipKey(stream, key);
        }

        /// <summary>
        /// Writes every field with its key, whether or not its has-flag is set, so a default 0 is
        /// written as 08 00 rather than left out. No length prefix is written; a caller that embeds
        /// the message adds one, as ShopData.Serialize does.
        /// </summary>
        public static void Serialize(Stream stream, ItemList instance)
        {
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Id);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.Num);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.Prob);
        }

        /// <summary>
        /// ToArray copies only the written bytes, so the array length equals the encoded size.
        /// </summary>
        public static byte[] SerializeToBytes(ItemList instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
    
    /// <summary>
    /// Holds four varint fields under numbers 1 to 4, read as keys 8, 16, 24 and 32. ShopData
    /// embeds it as a length-prefixed entry, and it can also be decoded standalone.
    /// </summary>
    public class ShopItem
    {
        public const int SlotFieldID = 1;
        public const int IdFieldID = 2;
        public const int FlagFieldID = 3;
        public const int DiscountFieldID = 4;

        public bool hasSlot;
        public bool hasId;
        public bool hasFlag;
        public bool hasDiscount;

        public ShopItem() {}
        
        private uint _Slot;
        public uint Slot
        {
            get { return _Slot; }
            set { _Slot = value; }
        }
        private uint _Id;
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private uint _Flag;
        public uint Flag
        {
            get { return _Flag; }
            set { _Flag = value; }
        }
        private uint _Discount;
        public uint Discount
        {
            get { return _Discount; }
            set { _Discount = value; }
        }

        public static ShopItem Deserialize(Stream stream)
        {
            var instance = new ShopItem();
            Deserialize(stream, instance);
            return instance;
        }

        public static ShopItem DeserializeLengthDelimited(Stream stream)
        {
            var instance = new ShopItem();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static ShopItem Deserialize(byte[] buffer)
        {
            var instance = new ShopItem();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static ShopItem Deserialize(byte[] buffer, ShopItem instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Same reading loop as ItemList: unknown keys are skipped, and a known key may appear any
        /// number of times, the last value winning.
        /// </summary>
        public static ShopItem Deserialize(Stream stream, ShopItem instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                if (ReadField(stream, instance, keyByte))
                    continue;
                SkipUnknown(stream, keyByte);
            }
            return instance;
        }

        /// <summary>
        /// ShopData.ReadField calls this on key 18 with the stream just past the key, so the length
        /// varint read here is the one ShopData.Serialize wrote before the item.
        /// </summary>
        public static ShopItem DeserializeLengthDelimited(Stream stream, ShopItem instance)
        {
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                if (ReadField(stream, instance, keyByte))
                    continue;
                SkipUnknown(stream, keyByte);
            }
            return instance;
        }

        private static bool ReadField(Stream stream, ShopItem instance, int keyByte)
        {
            switch (keyByte)
            {
                case 8:
                    instance.Slot = ProtocolParser.ReadUInt32(stream);
                    instance.hasSlot = true;
                    return true;
                case 16:
                    instance.Id = ProtocolParser.ReadUInt32(stream);
                    instance.hasId = true;
                    return true;
                case 24:
                    instance.Flag = ProtocolParser.ReadUInt32(stream);
                    instance.hasFlag = true;
                    return true;
                // Key 32 is field 4 as a varint. A field number above 15 would need a two-byte
                // key, so it would not match any case and would go to SkipUnknown.
                case 32:
                    instance.Discount = ProtocolParser.ReadUInt32(stream);
                    instance.hasDiscount = true;
                    return true;
                default:
                    return false;
            }
        }

        private static void SkipUnknown(Stream stream, int keyByte)
        {
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
                throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
        }

        /// <summary>
        /// For Slot=1, Id=2, Flag=0, Discount=0 this writes 08 01 10 02 18 00 20 00, eight bytes,
        /// which is the length ShopData.Serialize puts in front of it.
        /// </summary>
        public static void Serialize(Stream stream, ShopItem instance)
        {
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Slot);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.Id);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.Flag);
            stream.WriteByte(32);
            ProtocolParser.WriteUInt32(stream, instance.Discount);
        }

        public static byte[] SerializeToBytes(ShopItem instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
    
    /// <summary>
    /// Holds an Id, a repeated list of ShopItem entries and two varint fields, Time and Fresh.
    /// Items is the one field here whose value is itself a message.
    /// </summary>
    public class ShopData
    {
        public const int IdFieldID = 1;
        public const int ItemsFieldID = 2;
        public const int TimeFieldID = 3;
        public const int FreshFieldID = 4;

        public bool hasId;
        public bool hasItems;
        public bool hasTime;
        public bool hasFresh;

        public ShopData() {}
        
        private uint _Id;
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// The constructor leaves it null; the Deserialize methods create it, and Serialize writes
        /// nothing for it while it is null.
        /// </summary>
        private global::System.Collections.Generic.List<ShopItem> _Items;
        public global::System.Collections.Generic.List<ShopItem> Items
        {
            get { return _Items; }
            set { _Items = value; }
        }
  
        private uint _Time;
        public uint Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        private uint _Fresh;
        public uint Fresh
        {
            get { return _Fresh; }
            set { _Fresh = value; }
        }

        public static ShopData Deserialize(Stream stream)
        {
            var instance = new ShopData();
            Deserialize(stream, instance);
            return instance;
        }

        public static ShopData DeserializeLengthDelimited(Stream stream)
        {
            var instance = new ShopData();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static ShopData Deserialize(byte[] buffer)
        {
            var instance = new ShopData();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static ShopData Deserialize(byte[] buffer, ShopData instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static ShopData Deserialize(Stream stream, ShopData instance)
        {
            // The list is created before reading because ReadField appends to it directly. An
            // existing list is kept, so deserializing into a reused instance adds to the items
            // already there rather than replacing them.
            if (instance.Items == null)
                instance.Items = new global::System.Collections.Generic.List<ShopItem>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                if (ReadField(stream, instance, keyByte))
                    continue;
                SkipUnknown(stream, keyByte);
            }
            return instance;
        }

        public static ShopData DeserializeLengthDelimited(Stream stream, ShopData instance)
        {
            // Created before the length is read for the same reason as in Deserialize. When the
            // message holds no items, the list stays empty rather than null.
            if (instance.Items == null)
                instance.Items = new global::System.Collections.Generic.List<ShopItem>();
            // A nested ShopItem sets its own limit while it reads; once it returns, this outer
            // limit check resumes from the byte after that item.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                if (ReadField(stream, instance, keyByte))
                    continue;
                SkipUnknown(stream, keyByte);
            }
            return instance;
        }

        private static bool ReadField(Stream stream, ShopData instance, int keyByte)
        {
            switch (keyByte)
            {
                case 8:
                    instance.Id = ProtocolParser.ReadUInt32(stream);
                    instance.hasId = true;
                    return true;
                // Key 18 is field 2 with wire type 2, length-delimited. Each occurrence adds one
                // ShopItem, so list order follows wire order. The nested reader consumes exactly
                // its declared bytes and leaves the stream at this message's next key.
                case 18:
                    instance.Items.Add(ShopItem.DeserializeLengthDelimited(stream));
                    instance.hasItems = true;
                    return true;
                case 24:
                    instance.Time = ProtocolParser.ReadUInt32(stream);
                    instance.hasTime = true;
                    return true;
                case 32:
                    instance.Fresh = ProtocolParser.ReadUInt32(stream);
                    instance.hasFresh = true;
                    return true;
                default:
                    return false;
            }
        }

        private static void SkipUnknown(Stream stream, int keyByte)
        {
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
                throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
        }

        /// <summary>
        /// Fields are written in field-number order, with one key 18 entry per list element. An
        /// empty or null list writes nothing for field 2.
        /// </summary>
        public static void Serialize(Stream stream, ShopData instance)
        {
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Id);
            if (instance.Items != null)
            {
                foreach (ShopItem item in instance.Items)
                {
                    stream.WriteByte(18);
                    // The item is encoded into a temporary stream first because its byte count
                    // must come before it. For the eight-byte item in the ShopItem.Serialize
                    // example, this writes key 18 (0x12), length 08, then those eight bytes.
                    using (var itemStream = new MemoryStream())
                    {
                        ShopItem.Serialize(itemStream, item);
                        uint length = (uint)itemStream.Length;
                        ProtocolParser.WriteUInt32(stream, length);
                        // GetBuffer returns the stream's internal array, which can be longer than
                        // the data written, so only length bytes are copied. This also avoids the
                        // extra copy ToArray would make.
                        stream.Write(itemStream.GetBuffer(), 0, (int)length);
                    }
                }
            }
            stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.Time);
            stream.WriteByte(32);
            ProtocolParser.WriteUInt32(stream, instance.Fresh);
        }

        public static byte[] SerializeToBytes(ShopData instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
    
    /// <summary>
    /// Holds one varint field, Id, under field number 1. Its readers test key 8 inline instead of
    /// through a ReadField switch, but keep the same loop and error rules.
    /// </summary>
    public class FreshShop
    {
        public const int IdFieldID = 1;

        public bool hasId;

        public FreshShop() {}
        
        private uint _Id;
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public static FreshShop Deserialize(Stream stream)
        {
            var instance = new FreshShop();
            Deserialize(stream, instance);
            return instance;
        }

        public static FreshShop DeserializeLengthDelimited(Stream stream)
        {
            var instance = new FreshShop();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static FreshShop Deserialize(byte[] buffer)
        {
            var instance = new FreshShop();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static FreshShop Deserialize(byte[] buffer, FreshShop instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static FreshShop Deserialize(Stream stream, FreshShop instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                // Any other byte, including field 1 sent with a non-varint wire type, goes to
                // SkipUnknown.
                if (keyByte == 8)
                {
                    instance.Id = ProtocolParser.ReadUInt32(stream);
                    instance.hasId = true;
                    continue;
                }
                SkipUnknown(stream, keyByte);
            }
            return instance;
        }

        public static FreshShop DeserializeLengthDelimited(Stream stream, FreshShop instance)
        {
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                if (keyByte == 8)
                {
                    instance.Id = ProtocolParser.ReadUInt32(stream);
                    instance.hasId = true;
                    continue;
                }
                SkipUnknown(stream, keyByte);
            }
            return instance;
        }

        private static void SkipUnknown(Stream stream, int keyByte)
        {
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
                throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
        }

        /// <summary>
        /// Writes at least two bytes, key 8 then Id as a varint; for example, Id 0 gives 08 00.
        /// </summary>
        public static void Serialize(Stream stream, FreshShop instance)
        {
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Id);
        }

        public static byte[] SerializeToBytes(FreshShop instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
    
    /// <summary>
    /// Holds a string identifier, a player number, a repeated list of ShopData entries and an Sid
    /// varint. Its readers create Data before reading so nested ShopData entries can be appended.
    /// </summary>
    public class Shop
    {
        public const int _IdFieldID = 1;
        public const int PlayerIdFieldID = 2;
        public const int DataFieldID = 3;
        public const int SidFieldID = 4;

        public bool has_Id;
        public bool hasPlayerId;
        public bool hasData;
        public bool hasSid;

        public Shop() {}
        
        /// <summary>
        /// The one string field in these messages. It is read from key 10 and written only when
        /// non-null, so a null value and a missing field both leave has_Id false after a round
        /// trip.
        /// </summary>
        private string __Id;
        public string _Id
        {
            get { return __Id; }
            set { __Id = value; }
        }
        private uint _PlayerId;
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
        private global::System.Collections.Generic.List<ShopData> _Data;
        public global::System.Collections.Generic.List<ShopData> Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
  
        private uint _Sid;
        public uint Sid
        {
            get { return _Sid; }
            set { _Sid = value; }
        }

        public static Shop Deserialize(Stream stream)
        {
            var instance = new Shop();
            Deserialize(stream, instance);
            return instance;
        }

        public static Shop DeserializeLengthDelimited(Stream stream)
        {
            var instance = new Shop();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Shop Deserialize(byte[] buffer)
        {
            var instance = new Shop();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static Shop Deserialize(byte[] buffer, Shop instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static Shop Deserialize(Stream stream, Shop instance)
        {
            // Reusing an instance appends newly read ShopData entries to any already in Data.
            if (instance.Data == null)
                instance.Data = new global::System.Collections.Generic.List<ShopData>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                if (ReadField(stream, instance, keyByte))
                    continue;
                SkipUnknown(stream, keyByte);
            }
            return instance;
        }

        public static Shop DeserializeLengthDelimited(Stream stream, Shop instance)
        {
            if (instance.Data == null)
                instance.Data = new global::System.Collections.Generic.List<ShopData>();
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                if (ReadField(stream, instance, keyByte))
                    continue;
                SkipUnknown(stream, keyByte);
            }
            return instance;
        }

        private static bool ReadField(Stream stream, Shop instance, int keyByte)
        {
            switch (keyByte)
            {
                // Key 10 is field 1, length-delimited. ReadString reads a varint byte count and
                // then decodes that many bytes as the text Serialize wrote in UTF-8.
                case 10:
                    instance._Id = ProtocolParser.ReadString(stream);
                    instance.has_Id = true;
                    return true;
                case 16:
                    instance.PlayerId = ProtocolParser.ReadUInt32(stream);
                    instance.hasPlayerId = true;
                    return true;
                // Key 26 is field 3, length-delimited. Each ShopData read through
                // DeserializeLengthDelimited builds its own Items list, so the nesting of Shop,
                // ShopData and ShopItem is rebuilt in one pass.
                case 26:
                    instance.Data.Add(ShopData.DeserializeLengthDelimited(stream));
                    instance.hasData = true;
                    return true;
                case 32:
                    instance.Sid = ProtocolParser.ReadUInt32(stream);
                    instance.hasSid = true;
                    return true;
                default:
                    return false;
            }
        }

        private static void SkipUnknown(Stream stream, int keyByte)
        {
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
                throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
        }

        public static void Serialize(Stream stream, Shop instance)
        {
            // An empty string is still written, as key 10 followed by a zero length (0A 00), and
            // reads back as an empty string with has_Id true.
            if (instance._Id != null)
            {
                stream.WriteByte(10);
                // WriteBytes puts the UTF-8 byte count in front of the bytes. That count can
                // exceed the character count, so the length comes from the encoded bytes rather
                // than from the string.
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance._Id));
            }
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.PlayerId);
            if (instance.Data != null)
            {
                foreach (ShopData data in instance.Data)
                {
                    stream.WriteByte(26);
                    // Same buffer-then-prefix pattern as ShopData.Serialize uses for items. Each
                    // ShopData's own nested items are already inside dataStream, so the outer
                    // length covers them too.
                    using (var dataStream = new MemoryStream())
                    {
                        ShopData.Serialize(dataStream, data);
                        uint length = (uint)dataStream.Length;
                        ProtocolParser.WriteUInt32(stream, length);
                        stream.Write(dataStream.GetBuffer(), 0, (int)length);
                    }
                }
            }
            stream.WriteByte(32);
            ProtocolParser.WriteUInt32(stream, instance.Sid);
        }

        public static byte[] SerializeToBytes(Shop instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
    
    /// <summary>
    /// Holds two varint fields, Id and Result, read from keys 8 and 16. For Id=3, Result=0,
    /// Serialize writes 08 03 10 00.
    /// </summary>
    public class ChangeHead
    {
        public const int IdFieldID = 1;
        public const int ResultFieldID = 2;

        public bool hasId;
        public bool hasResult;

        public ChangeHead() {}
        
        private uint _Id;
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private uint _Result;
        public uint Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        public static ChangeHead Deserialize(Stream stream)
        {
            var instance = new ChangeHead();
            Deserialize(stream, instance);
            return instance;
        }

        public static ChangeHead DeserializeLengthDelimited(Stream stream)
        {
            var instance = new ChangeHead();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static ChangeHead Deserialize(byte[] buffer)
        {
            var instance = new ChangeHead();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static ChangeHead Deserialize(byte[] buffer, ChangeHead instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static ChangeHead Deserialize(Stream stream, ChangeHead instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                if (ReadField(stream, instance, keyByte))
                    continue;
                SkipUnknown(stream, keyByte);
            }
            return instance;
        }

        /// <summary>
        /// Same bounded loop as the other messages. A length of 0 returns at once with no has-flag
        /// set.
        /// </summary>
        public static ChangeHead DeserializeLengthDelimited(Stream stream, ChangeHead instance)
        {
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                if (ReadField(stream, instance, keyByte))
                    continue;
                SkipUnknown(stream, keyByte);
            }
            return instance;
        }

        /// <summary>
        /// A key for any field number other than 1 and 2, or with a wire type other than varint,
        /// returns false and is skipped by the caller.
        /// </summary>
        private static bool ReadField(Stream stream, ChangeHead instance, int keyByte)
        {
            switch (keyByte)
            {
                case 8:
                    instance.Id = ProtocolParser.ReadUInt32(stream);
                    instance.hasId = true;
                    return true;
                case 16:
                    instance.Result = ProtocolParser.ReadUInt32(stream);
                    instance.hasResult = true;
                    return true;
                default:
                    return false;
            }
        }

        private static void SkipUnknown(Stream stream, int keyByte)
        {
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
                throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
        }

        /// <summary>
        /// Writes Id then Result in field order. ReadField accepts them in either order, so wire
        /// order does not matter when reading.
        /// </summary>
        public static void Serialize(Stream stream, ChangeHead instance)
        {
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Id);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.Result);
        }

        public static byte[] SerializeToBytes(ChangeHead instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
    
}
