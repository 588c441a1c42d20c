/*
 * Maps a message to and from the protocol buffers wire format; it holds a repeated list of
 * ItemList entries, a uint Result and one optional ItemList, BackItems. Both ItemList fields are
 * embedded messages. Reading hands each one to ItemList.DeserializeLengthDelimited, and writing
 * serializes each one into a scratch MemoryStream to learn its length before copying it out. The
 * overloads end in one loop that reads to the end of the stream and one that stops at the offset
 * given by a varint length prefix.
 */
using System;

namespace Msg
{
    public class ItemDecompose
    {
        /// <summary>
        /// Items and BackItems start null. The Deserialize loops create Items, and Serialize
        /// null-checks both.
        /// </summary>
        public ItemDecompose()
        {}
        
        public static global::Msg.ItemDecompose Deserialize(global::System.IO.Stream stream)
        {
            global::Msg.ItemDecompose instance = new global::Msg.ItemDecompose();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static global::Msg.ItemDecompose DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            global::Msg.ItemDecompose instance = new global::Msg.ItemDecompose();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static global::Msg.ItemDecompose Deserialize(byte[] buffer)
        {
            global::Msg.ItemDecompose instance;
            using (var ms = new global::System.IO.MemoryStream(buffer))
                instance = Deserialize(ms);
            return instance;
        }
        
        /// <summary>
        /// Merges into instance: Items grows, and an existing BackItems is merged into rather than
        /// replaced.
        /// </summary>
        public static global::Msg.ItemDecompose Deserialize(byte[] buffer, global::Msg.ItemDecompose instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        public static global::Msg.ItemDecompose Deserialize(global::System.IO.Stream stream, global::Msg.ItemDecompose instance)
        {
            // Created lazily so case 10 can append. A list already present is extended, not
            // cleared.
            if(instance.Items == null)
                instance.Items = new global::System.Collections.Generic.List<global::Msg.ItemList>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1) 
                break;
                switch (keyByte)
                {
                    // 10 is (1 << 3) | 2. Each occurrence is one length-prefixed ItemList appended
                    // to Items.
                    case 10:
                        instance.Items.Add(global::Msg.ItemList.DeserializeLengthDelimited(stream));
                        instance.hasItems = true;
                        continue;
                    // 16 is (2 << 3) | 0, Result as a varint. A later occurrence overwrites an
                    // earlier one.
                    case 16:
                        instance.Result = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                    // 26 is (3 << 3) | 2. A second BackItems in the stream is merged into the
                    // first through the two-argument overload instead of replacing it.
                    case 26:
                        if(instance.BackItems == null)
                            instance.BackItems = global::Msg.ItemList.DeserializeLengthDelimited(stream);
                        else
                            global::Msg.ItemList.DeserializeLengthDelimited(stream, instance.BackItems);
                        instance.hasBackItems = true;
                        continue;
                }
       
                // Any other key byte is parsed as a full key and skipped, including a known field
                // number that arrives with a different wire type.
                SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if(field == 0)
                    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }

            return instance;
        }
        
        public static global::Msg.ItemDecompose DeserializeLengthDelimited(global::System.IO.Stream stream, global::Msg.ItemDecompose instance)
        {
            if(instance.Items == null)
                instance.Items = new global::System.Collections.Generic.List<global::Msg.ItemList>();
            // Adding Position to the byte count gives the absolute offset where this message ends.
            // Nested ItemList reads also advance Position, so they count against this limit.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1) 
                    throw new global::System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        instance.Items.Add(global::Msg.ItemList.DeserializeLengthDelimited(stream));
                        instance.hasItems = true;
                        continue;
                    case 16:
                        instance.Result = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                    case 26:
                        if(instance.BackItems == null)
                            instance.BackItems = global::Msg.ItemList.DeserializeLengthDelimited(stream);
                        else
                            global::Msg.ItemList.DeserializeLengthDelimited(stream, instance.BackItems);
                        instance.hasBackItems = true;
                        continue;
                }
       
                SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if(field == 0)
                    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            // Rejects input where a nested message or value ran past the declared end.
            if(stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");
            return instance;
        }
        
        
        public bool hasItems;
        public global::System.Collections.Generic.List<global::Msg.ItemList> Items { get; set; }
        public const int ItemsFieldID = 1;
        
        public bool hasResult;
        public uint Result { get; set; }
        public const int ResultFieldID = 2;
        
        public bool hasBackItems;
        public global::Msg.ItemList BackItems { get; set; }
        public const int BackItemsFieldID = 3;

    
        /// <summary>
        /// Result is written even when 0, while Items and BackItems are written only when not null.
        /// Each embedded ItemList is serialized first into its own MemoryStream, because its varint
        /// length must come before its bytes.
        /// </summary>
        public static void Serialize(global::System.IO.Stream stream, global::Msg.ItemDecompose instance)
        {
            if(instance.Items != null)
            {
                foreach(var element in instance.Items)
                {
                    stream.WriteByte(10);
                    using (var ms = new global::System.IO.MemoryStream())
                    {
                        global::Msg.ItemList.Serialize(ms, element);
                        // GetBuffer can return more bytes than were written, so the write below is
                        // capped at length. For a 3-byte ItemList the output is 0A 03 followed by
                        // those three bytes.
                        uint length = (uint)ms.Length;
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
                        stream.Write(ms.GetBuffer(), 0, (int) length);
                    }
                }
            }
            stream.WriteByte(16);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
            if(instance.BackItems != null)
            {
                stream.WriteByte(26);
                using (var ms = new global::System.IO.MemoryStream())
                {
                    global::Msg.ItemList.Serialize(ms, instance.BackItems);
                    uint length = (uint)ms.Length;
                    global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
                    stream.Write(ms.GetBuffer(), 0, (int) length);
                }
            }
        }
        
        
        /// <summary>
        /// The output has no outer length prefix; read it with Deserialize(byte[]).
        /// </summary>
        public static byte[] SerializeToBytes(global::Msg.ItemDecompose instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

    
    }
    
}
