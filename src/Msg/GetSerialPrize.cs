/*
 * Models a one-field message whose Id is an unsigned 32-bit varint at field 1, key byte 8.
 * Decoding comes in two forms that share the same field switch. One runs until the stream reports
 * its end; the other is bounded by a leading varint length measured from the current Position.
 * Serialize always emits Id, even when it is 0, and SerializeToBytes returns those bytes as an
 * array.
 */
using SilentOrbit.ProtocolBuffers;
using System;
using System.IO;
namespace Msg
{
    public class GetSerialPrize
    {
        public const int IdFieldID = 1;

        
        public uint Id
        {
            get;
            set;
        }

        /// <summary>
        /// True only after a decoder has read field 1; Serialize does not consult it.
        /// </summary>
        public bool hasId;

        public GetSerialPrize()
        {
        }
        
        public static GetSerialPrize Deserialize(Stream stream)
        {
            GetSerialPrize instance = new GetSerialPrize();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static GetSerialPrize DeserializeLengthDelimited(Stream stream)
        {
            GetSerialPrize instance = new GetSerialPrize();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static GetSerialPrize Deserialize(byte[] buffer)
        {
            GetSerialPrize instance = new GetSerialPrize();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reusing an instance merges: an Id already set survives if the buffer carries none.
        /// </summary>
        public static GetSerialPrize Deserialize(byte[] buffer, GetSerialPrize instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }


        /// <summary>
        /// Trailing bytes belonging to another message would be read as fields of this one, so the
        /// stream must end where this message does.
        /// </summary>
        public static GetSerialPrize Deserialize(Stream stream, GetSerialPrize instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    
                    // Every key but 8 lands here: the full key is decoded, field 0 raises
                    // IOException, and other fields are skipped by their wire type.
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        break;
                    case 8:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        break;
                }
            }
            
            return instance;
        }

        public static GetSerialPrize DeserializeLengthDelimited(Stream stream, GetSerialPrize instance)
        {
            // The length prefix is relative; adding Position gives the absolute offset where the
            // body ends. Example: 6 bytes after Position 100 ends at 106.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
            	// Stopping exactly at limit leaves the stream ready for whatever follows;
            	// overshooting throws.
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
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        break;
                }
            }
            
            return instance;
        }
        
        public static void Serialize(Stream stream, GetSerialPrize instance)
        {
            
            // Id 300 is written as 8, 0xAC, 0x02; Id 0 as 8, 0.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Id);
        }
        
        public static byte[] SerializeToBytes(GetSerialPrize instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
    }
    
}
