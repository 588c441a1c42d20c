/*
 * Maps a two-field message, uint Id and uint Num, to and from the protocol buffers wire format.
 * The byte[] and no-instance overloads wrap a MemoryStream or create an instance, then call one of
 * two loops. One loop reads until the stream ends; the other reads a varint byte count and stops
 * at that offset. Serialize always writes both fields, so a message written here and read back has
 * hasId and hasNum set even when the values are 0.
 */
using System;

namespace Msg
{
    public class ItemIntensify
    {
        public ItemIntensify()
        {}
        
        public static global::Msg.ItemIntensify Deserialize(global::System.IO.Stream stream)
        {
            global::Msg.ItemIntensify instance = new global::Msg.ItemIntensify();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static global::Msg.ItemIntensify DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            global::Msg.ItemIntensify instance = new global::Msg.ItemIntensify();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static global::Msg.ItemIntensify Deserialize(byte[] buffer)
        {
            global::Msg.ItemIntensify instance;
            using (var ms = new global::System.IO.MemoryStream(buffer))
                instance = Deserialize(ms);
            return instance;
        }
        
        /// <summary>
        /// Fills the given instance; fields absent from buffer keep their current values.
        /// </summary>
        public static global::Msg.ItemIntensify Deserialize(byte[] buffer, global::Msg.ItemIntensify instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        /// <summary>
        /// The loop's only exit is the end of the stream, so the stream must end at the message's
        /// last byte. A field that appears twice keeps its last value.
        /// </summary>
        public static global::Msg.ItemIntensify Deserialize(global::System.IO.Stream stream, global::Msg.ItemIntensify instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1) 
                break;
                switch (keyByte)
                {
                    // 8 is (1 << 3) | 0, Id as a varint, and 16 below is (2 << 3) | 0, Num.
                    case 8:
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 16:
                        instance.Num = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        continue;
                }
       
                // Unknown keys, multi-byte keys and known fields in another wire type end up here
                // and are skipped, not stored.
                SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                // The protocol buffers format never uses field number 0, so this signals
                // misaligned or corrupted input.
                if(field == 0)
                    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }

            return instance;
        }
        
        public static global::Msg.ItemIntensify DeserializeLengthDelimited(global::System.IO.Stream stream, global::Msg.ItemIntensify instance)
        {
            // Turns the byte count into an end offset. If prefix 4 is read at Position 0, the
            // position is then 1 and reading stops at 5.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Running out of bytes before limit means the prefix claimed more bytes than
                // exist.
                if (keyByte == -1) 
                    throw new global::System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 16:
                        instance.Num = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        continue;
                }
       
                SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if(field == 0)
                    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            // Rejects a value that ran past the end named by the prefix.
            if(stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");
            return instance;
        }
        
        
        public bool hasId;
        public uint Id { get; set; }
        public const int IdFieldID = 1;
        
        public bool hasNum;
        public uint Num { get; set; }
        public const int NumFieldID = 2;

    
        /// <summary>
        /// Writes exactly four bytes when both values are below 128; for example, Id 7 and Num 2
        /// give 08 07 10 02.
        /// </summary>
        public static void Serialize(global::System.IO.Stream stream, global::Msg.ItemIntensify instance)
        {
            stream.WriteByte(8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
            stream.WriteByte(16);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Num);
        }
        
        
        /// <summary>
        /// The result has no length prefix; pair it with Deserialize(byte[]).
        /// </summary>
        public static byte[] SerializeToBytes(global::Msg.ItemIntensify instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

    
    }
    
}
