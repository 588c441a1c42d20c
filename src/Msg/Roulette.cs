/*
 * Defines four Protocol Buffers messages read and written with SilentOrbit's ProtocolParser: two
 * single-id messages, a nine-field record ending in a 32-bit float, and a container with two
 * numbers plus a repeated list of those records. Every class has the same entry points, and they
 * funnel into one loop that reads to end of stream and one that reads a varint length prefix and
 * stops at that offset. The container reads each list element through the record's
 * length-delimited reader. On write, it puts each element into a scratch MemoryStream first, so
 * the element's byte length can be written ahead of it. Serialize writes every scalar field
 * regardless of its has-flag.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;
using System;
using System.Collections.Generic;

namespace Msg
{
    public class Roulette 
    {
        /// <summary>
        /// The key byte on the wire is (1 &lt;&lt; 3) | 0 = 8, the varint case the readers match.
        /// </summary>
        public const int IdFieldID = 1;

        public Roulette() 
	    {
	    }
	    
        public uint Id { get; set; }
        /// <summary>
        /// True only after an Id key is read. Serialize ignores it and always writes Id.
        /// </summary>
        public bool hasId;

        public static Roulette Deserialize(Stream stream)
        { 
            var instance = new Roulette();
            Deserialize(stream, instance);
            return instance;
        }

        public static Roulette DeserializeLengthDelimited(Stream stream)
        {
            var instance = new Roulette();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Roulette Deserialize(byte[] buffer)
        {
            var instance = new Roulette();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

		/// <summary>
		/// Fills an existing instance. Fields absent from the buffer keep their old values and
		/// has-flags, which are never reset here.
		/// </summary>
		public static Roulette Deserialize(byte[] buffer, Roulette instance)
        {
            using(var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Consumes the stream to its end, so any trailing bytes of another message would be parsed
        /// as fields. Unknown keys are skipped by wire type, and a repeated Id key keeps the last
        /// value.
        /// </summary>
        public static Roulette Deserialize(Stream stream, Roulette instance)
        {            
            while (true) 
            { 
                int keyByte = stream.ReadByte(); 
                if (keyByte == -1) 
                    break; 
                switch (keyByte)  
                {
                    case 8:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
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

        public static Roulette DeserializeLengthDelimited(Stream stream, Roulette instance)
        {
            // The length prefix plus the current position is the end offset. For example, a prefix
            // of 2 read ending at position 5 gives 7, covering key 8 and a one-byte Id.
            long length = ProtocolParser.ReadUInt32(stream);
            length += stream.Position;
            while (true) 
            { 
                if (stream.Position >= length)
                {
                    if (stream.Position == length)
                        break;
                    throw new InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte(); 
                if (keyByte == -1) 
                    throw new EndOfStreamException(); 
                switch (keyByte)  
                {
                    case 8:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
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
        /// Id 0 still goes out as bytes 8, 0, so a decoder sees hasId true even if it was never
        /// set.
        /// </summary>
        public static void Serialize(Stream stream, Roulette instance)
        {
            {
                stream.WriteByte(8);
                ProtocolParser.WriteUInt32(stream, (uint)instance.Id);
            }
        }
		
        /// <summary>
        /// ToArray returns a new array sized to the written bytes: for Id 5 that is the two bytes
        /// 8, 5.
        /// </summary>
        public static byte[] SerializeToBytes(Roulette instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}


namespace Msg
{
    /// <summary>
    /// Same wire layout as Roulette (one varint Id under key byte 8), so the bytes of either
    /// message decode as the other.
    /// </summary>
    public class GoldRoulette 
    {
        public const int IdFieldID = 1;

        public GoldRoulette() 
	    {
	    }
	    
        public uint Id { get; set; }
        public bool hasId;

        public static GoldRoulette Deserialize(Stream stream)
        { 
            var instance = new GoldRoulette();
            Deserialize(stream, instance);
            return instance;
        }

        public static GoldRoulette DeserializeLengthDelimited(Stream stream)
        {
            var instance = new GoldRoulette();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static GoldRoulette Deserialize(byte[] buffer)
        {
            var instance = new GoldRoulette();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

		public static GoldRoulette Deserialize(byte[] buffer, GoldRoulette instance)
        {
            using(var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads until ReadByte returns -1. An empty stream yields an instance with hasId false and
        /// Id 0.
        /// </summary>
        public static GoldRoulette Deserialize(Stream stream, GoldRoulette instance)
        {            
            while (true) 
            { 
                int keyByte = stream.ReadByte(); 
                if (keyByte == -1) 
                    break; 
                switch (keyByte)  
                {
                    case 8:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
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

        public static GoldRoulette DeserializeLengthDelimited(Stream stream, GoldRoulette instance)
        {
            // Reading stream.Position needs a stream that reports it. The check at the top of the
            // loop stops exactly at the prefix's end and treats overshoot as an error.
            long length = ProtocolParser.ReadUInt32(stream);
            length += stream.Position;
            while (true) 
            { 
                if (stream.Position >= length)
                {
                    if (stream.Position == length)
                        break;
                    throw new InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte(); 
                // End of stream before the declared length is an error here, unlike in the plain
                // reader.
                if (keyByte == -1) 
                    throw new EndOfStreamException(); 
                switch (keyByte)  
                {
                    case 8:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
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
        /// Id 150 becomes 8, 0x96, 0x01: the low seven bits (22) plus the continuation bit make
        /// 0x96, then 150 &gt;&gt; 7 = 1.
        /// </summary>
        public static void Serialize(Stream stream, GoldRoulette instance)
        {
            {
                stream.WriteByte(8);
                ProtocolParser.WriteUInt32(stream, (uint)instance.Id);
            }
        }
		
        public static byte[] SerializeToBytes(GoldRoulette instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }

    /// <summary>
    /// Used on its own and as the element type of ECShopDatas.Datas, where each instance is framed
    /// by a key and a length prefix.
    /// </summary>
    public class ECShop 
    {
        public const int IdFieldID = 1;
        public const int TypeFieldID = 2;
        public const int PageFieldID = 3;
        public const int PostFieldID = 4;
        public const int ItemIdFieldID = 5;
        public const int NumFieldID = 6;
        public const int SpriceFieldID = 7;
        public const int DiscountFieldID = 8;
        /// <summary>
        /// Field 9 uses wire type 5 (fixed 32-bit), so its key byte is (9 &lt;&lt; 3) | 5 = 77.
        /// Fields 1 to 8 are varints with keys 8 through 64 in steps of 8.
        /// </summary>
        public const int ValueFieldID = 9;

        public ECShop() 
	    {
	    }
	    
        public uint Id { get; set; }
        public bool hasId;
        public uint Type { get; set; }
        public bool hasType;
        public uint Page { get; set; }
        public bool hasPage;
        public uint Post { get; set; }
        public bool hasPost;
        public uint ItemId { get; set; }
        public bool hasItemId;
        public uint Num { get; set; }
        public bool hasNum;
        public uint Sprice { get; set; }
        public bool hasSprice;
        public uint Discount { get; set; }
        public bool hasDiscount;
        public float Value { get; set; }
        public bool hasValue;

        public static ECShop Deserialize(Stream stream)
        { 
            var instance = new ECShop();
            Deserialize(stream, instance);
            return instance;
        }

        public static ECShop DeserializeLengthDelimited(Stream stream)
        {
            var instance = new ECShop();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static ECShop Deserialize(byte[] buffer)
        {
            var instance = new ECShop();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

		public static ECShop Deserialize(byte[] buffer, ECShop instance)
        {
            using(var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static ECShop Deserialize(Stream stream, ECShop instance)
        {            
            // The BinaryReader is used only for the float field. It is never disposed, so the
            // caller's stream stays open when this returns.
            BinaryReader br = new BinaryReader(stream);
            while (true) 
            { 
                int keyByte = stream.ReadByte(); 
                if (keyByte == -1) 
                    break; 
                switch (keyByte)  
                {
                    case 8:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 16:
                        instance.Type = ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 24:
                        instance.Page = ProtocolParser.ReadUInt32(stream);
                        instance.hasPage = true;
                        continue;
                    case 32:
                        instance.Post = ProtocolParser.ReadUInt32(stream);
                        instance.hasPost = true;
                        continue;
                    case 40:
                        instance.ItemId = ProtocolParser.ReadUInt32(stream);
                        instance.hasItemId = true;
                        continue;
                    case 48:
                        instance.Num = ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        continue;
                    case 56:
                        instance.Sprice = ProtocolParser.ReadUInt32(stream);
                        instance.hasSprice = true;
                        continue;
                    case 64:
                        instance.Discount = ProtocolParser.ReadUInt32(stream);
                        instance.hasDiscount = true;
                        continue;
                    case 77:
                        // ReadSingle takes four little-endian bytes, which matches the fixed
                        // 32-bit layout. A stream that ends partway through the value throws
                        // EndOfStreamException.
                        instance.Value = br.ReadSingle();
                        instance.hasValue = true;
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

        public static ECShop DeserializeLengthDelimited(Stream stream, ECShop instance)
        {
            // Same reader setup as the plain loop. It is created before the length prefix is read,
            // which does not matter, since the reader consumes nothing until the float case.
            BinaryReader br = new BinaryReader(stream);
            long length = ProtocolParser.ReadUInt32(stream);
            length += stream.Position;
            while (true) 
            { 
                // A field that ends beyond the prefix's boundary, such as a float started three
                // bytes before the end, leaves Position past length and throws here on the next
                // pass.
                if (stream.Position >= length)
                {
                    if (stream.Position == length)
                        break;
                    throw new InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte(); 
                if (keyByte == -1) 
                    throw new EndOfStreamException(); 
                switch (keyByte)  
                {
                    case 8:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 16:
                        instance.Type = ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 24:
                        instance.Page = ProtocolParser.ReadUInt32(stream);
                        instance.hasPage = true;
                        continue;
                    case 32:
                        instance.Post = ProtocolParser.ReadUInt32(stream);
                        instance.hasPost = true;
                        continue;
                    case 40:
                        instance.ItemId = ProtocolParser.ReadUInt32(stream);
                        instance.hasItemId = true;
                        continue;
                    case 48:
                        instance.Num = ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        continue;
                    case 56:
                        instance.Sprice = ProtocolParser.ReadUInt32(stream);
                        instance.hasSprice = true;
                        continue;
                    case 64:
                        instance.Discount = ProtocolParser.ReadUInt32(stream);
                        instance.hasDiscount = true;
                        continue;
                    case 77:
                        // The four float bytes count toward the declared length like any other
                        // field bytes, so the boundary check above covers them.
                        instance.Value = br.ReadSingle();
                        instance.hasValue = true;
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


        public static void Serialize(Stream stream, ECShop instance)
        {
            // The BinaryWriter serves only the float field and is left undisposed, so the caller's
            // stream is not closed.
            BinaryWriter bw = new BinaryWriter(stream);
            {
                // Every field is written unconditionally in field order. An unset ECShop still
                // produces nine entries, eight varint zeros and a zero float: 2 × 8 + 5 = 21
                // bytes.
                stream.WriteByte(8);
                ProtocolParser.WriteUInt32(stream, (uint)instance.Id);
            }
            {
                stream.WriteByte(16);
                ProtocolParser.WriteUInt32(stream, (uint)instance.Type);
            }
            {
                stream.WriteByte(24);
                ProtocolParser.WriteUInt32(stream, (uint)instance.Page);
            }
            {
                stream.WriteByte(32);
                ProtocolParser.WriteUInt32(stream, (uint)instance.Post);
            }
            {
                stream.WriteByte(40);
                ProtocolParser.WriteUInt32(stream, (uint)instance.ItemId);
            }
            {
                stream.WriteByte(48);
                ProtocolParser.WriteUInt32(stream, (uint)instance.Num);
            }
            {
                stream.WriteByte(56);
                ProtocolParser.WriteUInt32(stream, (uint)instance.Sprice);
            }
            {
                stream.WriteByte(64);
                ProtocolParser.WriteUInt32(stream, (uint)instance.Discount);
            }
            {
                // Key 77 is followed by exactly four bytes whatever the value. For example, 1.0f
                // is written as 77, 0x00, 0x00, 0x80, 0x3F.
                stream.WriteByte(77);
                bw.Write(instance.Value);
            }
        }
		
        public static byte[] SerializeToBytes(ECShop instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
    
    /// <summary>
    /// Container whose list elements are nested ECShop messages, each framed by key 26 and a length
    /// prefix.
    /// </summary>
    public class ECShopDatas 
    {
        public const int TypeFieldID = 1;
        public const int StypeFieldID = 2;
        /// <summary>
        /// Field 3 is length-delimited (wire type 2), giving key byte (3 &lt;&lt; 3) | 2 = 26. Each
        /// list element gets its own key.
        /// </summary>
        public const int DatasFieldID = 3;

        public ECShopDatas() 
	    {
	    }
	    
        public uint Type { get; set; }
        public bool hasType;
        public uint Stype { get; set; }
        public bool hasStype;
        public List<ECShop> Datas { get; set; }
        /// <summary>
        /// True once at least one element has been read. A null or empty Datas serializes to no
        /// field 3 entries at all.
        /// </summary>
        public bool hasDatas;

        public static ECShopDatas Deserialize(Stream stream)
        { 
            var instance = new ECShopDatas();
            Deserialize(stream, instance);
            return instance;
        }

        public static ECShopDatas DeserializeLengthDelimited(Stream stream)
        {
            var instance = new ECShopDatas();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static ECShopDatas Deserialize(byte[] buffer)
        {
            var instance = new ECShopDatas();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

		public static ECShopDatas Deserialize(byte[] buffer, ECShopDatas instance)
        {
            using(var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static ECShopDatas Deserialize(Stream stream, ECShopDatas instance)
        {
            // The list is created only if missing, so decoding into an existing instance appends
            // to its current elements rather than replacing them.
            if (instance.Datas == null)
                instance.Datas = new List<ECShop>();
            while (true) 
            { 
                int keyByte = stream.ReadByte(); 
                if (keyByte == -1) 
                    break; 
                switch (keyByte)  
                {
                    case 8:
                        instance.Type = ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 16:
                        instance.Stype = ProtocolParser.ReadUInt32(stream);
                        instance.hasStype = true;
                        continue;
                    case 26:
                        // Each element carries its own length prefix, which ECShop's
                        // length-delimited reader consumes. That bounds each element even though
                        // this outer loop reads to end of stream.
                        instance.Datas.Add(ECShop.DeserializeLengthDelimited(stream));
                        instance.hasDatas = true;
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

        public static ECShopDatas DeserializeLengthDelimited(Stream stream, ECShopDatas instance)
        {
            // Same lazy list creation as the plain reader, and done before the prefix so an empty
            // message still leaves Datas non-null.
            if (instance.Datas == null)
                instance.Datas = new List<ECShop>();
            long length = ProtocolParser.ReadUInt32(stream);
            length += stream.Position;
            while (true) 
            { 
                if (stream.Position >= length)
                {
                    if (stream.Position == length)
                        break;
                    throw new InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte(); 
                if (keyByte == -1) 
                    throw new EndOfStreamException(); 
                switch (keyByte)  
                {
                    case 8:
                        instance.Type = ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 16:
                        instance.Stype = ProtocolParser.ReadUInt32(stream);
                        instance.hasStype = true;
                        continue;
                    case 26:
                        // If an element's own prefix runs past this message's end offset, the
                        // top-of-loop check throws InvalidOperationException once the element
                        // returns.
                        instance.Datas.Add(ECShop.DeserializeLengthDelimited(stream));
                        instance.hasDatas = true;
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


        public static void Serialize(Stream stream, ECShopDatas instance)
        {
            {
                stream.WriteByte(8);
                ProtocolParser.WriteUInt32(stream, (uint)instance.Type);
            }
            {
                stream.WriteByte(16);
                ProtocolParser.WriteUInt32(stream, (uint)instance.Stype);
            }
            // A null Datas writes nothing for field 3. The two scalar fields above are still
            // always written.
            if(instance.Datas != null) {
                foreach(var datas in instance.Datas)
                {
                    stream.WriteByte(26);
                    // Each element is serialized into a scratch stream first, because its byte
                    // count must be written before it.
                    using(var ms = new MemoryStream())
                    {
                        ECShop.Serialize(ms, datas);
                        uint length = (uint)ms.Length;
                        ProtocolParser.WriteUInt32(stream, length);
                        // GetBuffer returns the scratch stream's whole internal array, which can
                        // be longer than the data, so only length bytes are copied. For example,
                        // an unset ECShop is 21 bytes, written as 26, 21, then those 21 bytes.
                        stream.Write(ms.GetBuffer(), 0, (int)length);
                    }
                }
            }
        }
		
        /// <summary>
        /// The output holds Type, then Stype, then each element in list order.
        /// </summary>
        public static byte[] SerializeToBytes(ECShopDatas instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}
