/*
 * Reads and writes a message whose only field, number 1, is a repeated list of nested ItemList
 * messages, each carried as a length-delimited entry. Both decode loops first make sure Items
 * exists, then append one ItemList for each key 10 they meet. As a result, decoding never leaves
 * Items null, and a reused instance accumulates entries. Serialize writes each list element as key
 * 10, a varint length and the element's bytes. It builds each element in a scratch MemoryStream
 * first because the length has to come before the bytes.
 */
using SilentOrbit.ProtocolBuffers;
using System;
using System.Collections.Generic;
using System.IO;
namespace Msg
{
    public class ChessBoardItems
    {
        public const int ItemsFieldID = 1;

        
        public System.Collections.Generic.List<ItemList> Items
        {
            get;
            set;
        }

        /// <summary>
        /// Becomes true once at least one item is decoded; an empty or item-free input leaves it
        /// false while Items is still an empty list.
        /// </summary>
        public bool hasItems;

        public ChessBoardItems()
        {
        }
        
        public static ChessBoardItems Deserialize(Stream stream)
        {
            ChessBoardItems instance = new ChessBoardItems();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static ChessBoardItems DeserializeLengthDelimited(Stream stream)
        {
            ChessBoardItems instance = new ChessBoardItems();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static ChessBoardItems Deserialize(byte[] buffer)
        {
            ChessBoardItems instance = new ChessBoardItems();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static ChessBoardItems Deserialize(byte[] buffer, ChessBoardItems instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }


        public static ChessBoardItems Deserialize(Stream stream, ChessBoardItems instance)
        {
            // Creating the list here lets the case below call Add without a null check. An
            // existing list is kept, so new items are appended to it.
            if (instance.Items == null)
                instance.Items = new List<ItemList>();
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
                        // Key 10 is field 1 with wire type 2; ItemList.DeserializeLengthDelimited
                        // takes the stream at the length prefix that Serialize writes before each
                        // element.
                        instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
                        instance.hasItems = true;
                        break;
                }
            }
            
            return instance;
        }

        public static ChessBoardItems DeserializeLengthDelimited(Stream stream, ChessBoardItems instance)
        {
            if (instance.Items == null)
                instance.Items = new List<ItemList>();
            // limit is the absolute end of this message's body: its varint length plus the
            // Position just after that length.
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
                    case 10:
                        instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
                        instance.hasItems = true;
                        break;
                }
            }
            
            return instance;
        }
        
        public static void Serialize(Stream stream, ChessBoardItems instance)
        {
            // A null list writes nothing, and so does an empty one, so both decode back as an
            // empty Items with hasItems false.
            if (instance.Items != null)
                foreach (var instanceItem in instance.Items)
                { 
                    
                    stream.WriteByte(10);
                    using (var ms = new MemoryStream())
                    {
                        ItemList.Serialize(ms, instanceItem);
                        // The length is taken after ItemList.Serialize has finished. GetBuffer may
                        // return a larger array than was written, so only the first msLen bytes
                        // are copied. Example: a 7-byte element is written as 10, 7, then those 7
                        // bytes.
                        uint msLen = (uint)ms.Length;
                        ProtocolParser.WriteUInt32(stream, msLen);
                        stream.Write(ms.GetBuffer(), 0, (int)msLen);
                    }
                }
        }
        
        public static byte[] SerializeToBytes(ChessBoardItems instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
    }
    
}
