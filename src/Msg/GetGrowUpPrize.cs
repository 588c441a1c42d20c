/*
 * Holds a single unsigned Id, sent as protocol-buffers field 1 in varint form (key byte 8). The
 * stream and byte-array Deserialize overloads read to the end of input, while the length-delimited
 * ones stop at a prefixed byte count. Unknown keys are skipped, and the last Id seen wins.
 * Serialize writes key 8 and Id unconditionally, so decoding its output always sets hasId to true.
 */
using SilentOrbit.ProtocolBuffers;
using System;
using System.IO;
namespace Msg
{
    public class GetGrowUpPrize
    {
        /// <summary>
        /// Field number 1; with varint wire type 0 the key byte is 1 × 8 + 0 = 8.
        /// </summary>
        public const int IdFieldID = 1;

        
        public uint Id
        {
            get;
            set;
        }

        /// <summary>
        /// Tells a received 0 apart from an absent Id, since both leave Id at 0.
        /// </summary>
        public bool hasId;

        public GetGrowUpPrize()
        {
        }
        
        public static GetGrowUpPrize Deserialize(Stream stream)
        {
            GetGrowUpPrize instance = new GetGrowUpPrize();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static GetGrowUpPrize DeserializeLengthDelimited(Stream stream)
        {
            GetGrowUpPrize instance = new GetGrowUpPrize();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static GetGrowUpPrize Deserialize(byte[] buffer)
        {
            GetGrowUpPrize instance = new GetGrowUpPrize();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills the given instance; Id and hasId keep their prior values when the buffer has no
        /// field 1.
        /// </summary>
        public static GetGrowUpPrize Deserialize(byte[] buffer, GetGrowUpPrize instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }


        public static GetGrowUpPrize Deserialize(Stream stream, GetGrowUpPrize instance)
        {
            while (true)
            {
                // End of stream (-1) is the only normal exit from this loop.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    
                    // Multi-byte keys, other field numbers and other wire types are read by
                    // ReadKey and skipped; field 0 is rejected as corrupt input.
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

        public static GetGrowUpPrize DeserializeLengthDelimited(Stream stream, GetGrowUpPrize instance)
        {
            // Turns the varint length into an end offset. Example: a length of 3 read leaving
            // Position at 1 gives limit 4.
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
				
                // Data ending before limit is an error here, not a normal end.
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
        
        public static void Serialize(Stream stream, GetGrowUpPrize instance)
        {
            
            // Example: Id 5 encodes as 8, 5; Id 128 as 8, 0x80, 0x01.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Id);
        }
        
        public static byte[] SerializeToBytes(GetGrowUpPrize instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
    }
    
}
