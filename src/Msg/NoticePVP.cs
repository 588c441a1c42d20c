/*
 * Serializes and parses a message with one unsigned field, Id, number 1, encoded as a varint after
 * key byte 8. Each Deserialize overload either creates a fresh instance or fills a given one. It
 * then runs one of two loops: to the end of the stream, or to an end offset computed from a varint
 * length prefix. Serialize writes the key and Id without checking hasId.
 */
using SilentOrbit.ProtocolBuffers;
using System;
using System.IO;
namespace Msg
{
    public class NoticePVP
    {
        /// <summary>
        /// The key byte for this field is 1 &lt;&lt; 3 | 0 = 8, the case tested in both decoders.
        /// </summary>
        public const int IdFieldID = 1;

        
        public uint Id
        {
            get;
            set;
        }

        /// <summary>
        /// Lets a reader tell whether Id arrived; a freshly constructed instance has it false and
        /// Id 0.
        /// </summary>
        public bool hasId;

        public NoticePVP()
        {
        }
        
        public static NoticePVP Deserialize(Stream stream)
        {
            NoticePVP instance = new NoticePVP();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static NoticePVP DeserializeLengthDelimited(Stream stream)
        {
            NoticePVP instance = new NoticePVP();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static NoticePVP Deserialize(byte[] buffer)
        {
            NoticePVP instance = new NoticePVP();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Values from an earlier decode remain on the instance unless this buffer overwrites them.
        /// </summary>
        public static NoticePVP Deserialize(byte[] buffer, NoticePVP instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }


        public static NoticePVP Deserialize(Stream stream, NoticePVP instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    
                    // Unrecognised keys are parsed fully and skipped by wire type; a field number
                    // of 0 aborts with IOException.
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

        public static NoticePVP DeserializeLengthDelimited(Stream stream, NoticePVP instance)
        {
            // Needs Position support. limit = prefix + Position after the prefix, so a prefix of 0
            // makes the loop exit at once with Id untouched.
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
				
                // Hitting the end of data before limit raises EndOfStreamException.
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
        
        public static void Serialize(Stream stream, NoticePVP instance)
        {
            
            // Id 1 produces 8, 1; any uint fits in at most five varint bytes after the key.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Id);
        }
        
        public static byte[] SerializeToBytes(NoticePVP instance)
        {
            // The array holds just the written bytes, two to six of them.
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
    }
    
}
