/*
 * Carries one unsigned integer, Value, as protocol-buffers field 1 with varint encoding and key
 * byte 8. Decoding either runs to the end of the stream or, in the length-delimited form, to the
 * byte count given by a leading varint. In both forms unknown fields are skipped, and a missing
 * Value stays 0 with hasValue false. Serialize always writes Value, so a sender cannot express its
 * absence.
 */
using SilentOrbit.ProtocolBuffers;
using System;
using System.IO;
namespace Msg
{
    public class CollectGold
    {
        public const int ValueFieldID = 1;

        
        public uint Value
        {
            get;
            set;
        }

        /// <summary>
        /// Only the decoders set this; Serialize never reads it.
        /// </summary>
        public bool hasValue;

        public CollectGold()
        {
        }
        
        public static CollectGold Deserialize(Stream stream)
        {
            CollectGold instance = new CollectGold();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static CollectGold DeserializeLengthDelimited(Stream stream)
        {
            CollectGold instance = new CollectGold();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static CollectGold Deserialize(byte[] buffer)
        {
            CollectGold instance = new CollectGold();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Decodes into an existing instance; if the buffer lacks field 1, the previous Value and
        /// hasValue stay.
        /// </summary>
        public static CollectGold Deserialize(byte[] buffer, CollectGold instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }


        public static CollectGold Deserialize(Stream stream, CollectGold instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    
                    // Any other key, even field 1 with a different wire type, goes through ReadKey
                    // and is skipped. A decoded field number of 0 throws because it cannot be
                    // valid.
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        break;
                    case 8:
                        instance.Value = ProtocolParser.ReadUInt32(stream);
                        instance.hasValue = true;
                        break;
                }
            }
            
            return instance;
        }

        public static CollectGold DeserializeLengthDelimited(Stream stream, CollectGold instance)
        {
            // Requires a stream with a readable Position: end = length prefix + Position after the
            // prefix. Example: prefix 2 at Position 10 gives 12, exactly enough for key 8 and a
            // one-byte value.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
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
                    case 8:
                        instance.Value = ProtocolParser.ReadUInt32(stream);
                        instance.hasValue = true;
                        break;
                }
            }
            
            return instance;
        }
        
        public static void Serialize(Stream stream, CollectGold instance)
        {
            
            // Value 0 still costs two bytes (8, 0); Value 150 gives 8, 0x96, 0x01.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Value);
        }
        
        public static byte[] SerializeToBytes(CollectGold instance)
        {
            // ToArray copies only the written bytes, so the array length equals the encoded size,
            // 2 to 6 bytes for this message.
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
    }
    
}
