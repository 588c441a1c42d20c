/*
 * Reads and writes a six-field protocol-buffers message: a string at field 1 and five unsigned
 * integers at fields 2 to 6. The byte-array and stream overloads all lead into one of two loops.
 * Deserialize reads keys until the stream ends. DeserializeLengthDelimited first reads a varint
 * byte count and stops exactly there. Each decoded field sets its matching has-flag, but Serialize
 * ignores those flags: it omits _Id only when it is null and always writes the five integers.
 */
using SilentOrbit.ProtocolBuffers;
using System;
using System.IO;
using System.Text;
namespace Msg
{
    public class BuyBill
    {
        /// <summary>
        /// Wire field numbers. A key byte is the field number times 8 plus the wire type, so field
        /// 1 with wire type 2 (length-delimited) gives 10 and field 6 with wire type 0 (varint)
        /// gives 48, the values the readers switch on.
        /// </summary>
        public const int _IdFieldID = 1;
        public const int PfFieldID = 2;
        public const int SnFieldID = 3;
        public const int PlayerIdFieldID = 4;
        public const int BuyidFieldID = 5;
        public const int TimeFieldID = 6;

        
        public string _Id
        {
            get;
            set;
        }

        /// <summary>
        /// The deserializers set this to true when field 1 is read and never reset it, so decoding
        /// into a reused instance keeps flags from earlier messages.
        /// </summary>
        public bool has_Id;
        
        public uint Pf
        {
            get;
            set;
        }

        public bool hasPf;
        
        public uint Sn
        {
            get;
            set;
        }

        public bool hasSn;
        
        public uint PlayerId
        {
            get;
            set;
        }

        public bool hasPlayerId;
        
        public uint Buyid
        {
            get;
            set;
        }

        public bool hasBuyid;
        
        public uint Time
        {
            get;
            set;
        }

        public bool hasTime;

        public BuyBill()
        {
        }
        
        public static BuyBill Deserialize(Stream stream)
        {
            BuyBill instance = new BuyBill();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static BuyBill DeserializeLengthDelimited(Stream stream)
        {
            BuyBill instance = new BuyBill();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static BuyBill Deserialize(byte[] buffer)
        {
            BuyBill instance = new BuyBill();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills the caller's instance: fields absent from the buffer keep whatever values and
        /// has-flags the instance already had.
        /// </summary>
        public static BuyBill Deserialize(byte[] buffer, BuyBill instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }


        /// <summary>
        /// Reads until ReadByte returns -1, so the stream must hold exactly this message; any
        /// trailing bytes would be parsed as more fields. A field that appears twice keeps its last
        /// value.
        /// </summary>
        public static BuyBill Deserialize(Stream stream, BuyBill instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    
                    // Keys outside the single-byte cases, including unknown fields or other wire
                    // types, are decoded in full and their payloads skipped. Field number 0 never
                    // occurs in valid data, so it signals misaligned input.
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        break;
                    case 10:
                        instance._Id = ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        break;
                    case 16:
                        instance.Pf = ProtocolParser.ReadUInt32(stream);
                        instance.hasPf = true;
                        break;
                    case 24:
                        instance.Sn = ProtocolParser.ReadUInt32(stream);
                        instance.hasSn = true;
                        break;
                    case 32:
                        instance.PlayerId = ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        break;
                    case 40:
                        instance.Buyid = ProtocolParser.ReadUInt32(stream);
                        instance.hasBuyid = true;
                        break;
                    case 48:
                        instance.Time = ProtocolParser.ReadUInt32(stream);
                        instance.hasTime = true;
                        break;
                }
            }
            
            return instance;
        }

        public static BuyBill DeserializeLengthDelimited(Stream stream, BuyBill instance)
        {
            // The varint prefix gives the body length, and adding Position turns it into an
            // absolute end offset, which needs a stream that supports Position. Example: a prefix
            // of 12 read when Position becomes 5 gives limit 17.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
            	// Checked only before each key, so a field whose payload crosses the limit is
            	// caught afterwards as Position > limit. Running out of data first raises
            	// EndOfStreamException instead.
            	if(stream.Position >= limit)
				{
            		if(stream.Position == limit)
						break;
					else
						throw new InvalidOperationException("Read past max limit");
				}
				
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        break;
                    case 10:
                        instance._Id = ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        break;
                    case 16:
                        instance.Pf = ProtocolParser.ReadUInt32(stream);
                        instance.hasPf = true;
                        break;
                    case 24:
                        instance.Sn = ProtocolParser.ReadUInt32(stream);
                        instance.hasSn = true;
                        break;
                    case 32:
                        instance.PlayerId = ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        break;
                    case 40:
                        instance.Buyid = ProtocolParser.ReadUInt32(stream);
                        instance.hasBuyid = true;
                        break;
                    case 48:
                        instance.Time = ProtocolParser.ReadUInt32(stream);
                        instance.hasTime = true;
                        break;
                }
            }
            
            return instance;
        }
        
        public static void Serialize(Stream stream, BuyBill instance)
        {
            
            if (instance._Id != null)
            {
                // Key 10, then the UTF-8 bytes with their length in front, as wire type 2
                // requires. A null _Id writes nothing, while an empty string still writes the key
                // and a zero length.
                stream.WriteByte(10);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance._Id));
            }
            
            // The integers go out even when zero or never set: Pf = 300 becomes bytes 16, 0xAC,
            // 0x02 (a varint, low seven bits first).
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.Pf);
            
            stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.Sn);
            
            stream.WriteByte(32);
            ProtocolParser.WriteUInt32(stream, instance.PlayerId);
            
            stream.WriteByte(40);
            ProtocolParser.WriteUInt32(stream, instance.Buyid);
            
            stream.WriteByte(48);
            ProtocolParser.WriteUInt32(stream, instance.Time);
        }
        
        public static byte[] SerializeToBytes(BuyBill instance)
        {
            // ToArray copies only the written length, unlike GetBuffer, so the result has no spare
            // capacity bytes.
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
    }
    
}
