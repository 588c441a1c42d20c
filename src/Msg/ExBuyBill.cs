/*
 * Encodes and decodes a message of two optional strings, both length-delimited UTF-8: _Id at field
 * 1 (key 10) and Time at field 2 (key 18). Plain Deserialize consumes the stream to its end.
 * DeserializeLengthDelimited reads a varint size first and stops at that offset, failing if a
 * field runs past it or the data ends early. Each string read sets its has-flag, but Serialize
 * decides by null alone, so a null string is left out and an empty one is written with zero
 * length.
 */
using SilentOrbit.ProtocolBuffers;
using System;
using System.IO;
using System.Text;
namespace Msg
{
    public class ExBuyBill
    {
        /// <summary>
        /// For strings the key byte is the field number × 8 + 2: field 1 gives 10, field 2 gives
        /// 18.
        /// </summary>
        public const int _IdFieldID = 1;
        public const int TimeFieldID = 2;

        
        public string _Id
        {
            get;
            set;
        }

        public bool has_Id;
        
        public string Time
        {
            get;
            set;
        }

        /// <summary>
        /// Set only on decode and never cleared, so on a reused instance it can still be true from
        /// an earlier message.
        /// </summary>
        public bool hasTime;

        public ExBuyBill()
        {
        }
        
        public static ExBuyBill Deserialize(Stream stream)
        {
            ExBuyBill instance = new ExBuyBill();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static ExBuyBill DeserializeLengthDelimited(Stream stream)
        {
            ExBuyBill instance = new ExBuyBill();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static ExBuyBill Deserialize(byte[] buffer)
        {
            ExBuyBill instance = new ExBuyBill();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fields missing from this buffer stay as the instance already had them.
        /// </summary>
        public static ExBuyBill Deserialize(byte[] buffer, ExBuyBill instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }


        /// <summary>
        /// With no length bound, trailing bytes after the message would be taken as more fields; a
        /// repeated key overwrites the earlier string.
        /// </summary>
        public static ExBuyBill Deserialize(Stream stream, ExBuyBill instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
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
                    case 18:
                        instance.Time = ProtocolParser.ReadString(stream);
                        instance.hasTime = true;
                        break;
                }
            }
            
            return instance;
        }

        public static ExBuyBill DeserializeLengthDelimited(Stream stream, ExBuyBill instance)
        {
            // Absolute stop offset: the prefix value plus the current Position, so the stream must
            // support Position. Example: a prefix of 20 whose read ends at Position 3 gives 23.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
            	// Exact equality is the normal exit; a Position beyond limit means the last field
            	// overran the declared size.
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
                    case 18:
                        instance.Time = ProtocolParser.ReadString(stream);
                        instance.hasTime = true;
                        break;
                }
            }
            
            return instance;
        }
        
        public static void Serialize(Stream stream, ExBuyBill instance)
        {
            
            if (instance._Id != null)
            {
                stream.WriteByte(10);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance._Id));
            }
            
            // Time is a string here and is written the same way as _Id, under key 18.
            if (instance.Time != null)
            {
                stream.WriteByte(18);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Time));
            }
        }
        
        public static byte[] SerializeToBytes(ExBuyBill instance)
        {
            // The returned array holds exactly the encoded bytes; an instance with both strings
            // null yields an empty array.
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
    }
    
}
