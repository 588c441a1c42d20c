/*
 * Maps a three-field message of uint values, Tslot, Eqslot and Result, to and from the protocol
 * buffers wire format. Reading goes through one of two loops: one consumes the stream to its end,
 * the other first reads a varint byte count and stops at that offset. The other overloads only
 * supply a new instance or wrap a byte array in a MemoryStream. Serialize writes all three fields
 * every time, so the has flags matter only on the reading side.
 */
using System;

namespace Msg
{
    public class UpEquipt
    {
        public UpEquipt()
        {}
        
        public static global::Msg.UpEquipt Deserialize(global::System.IO.Stream stream)
        {
            global::Msg.UpEquipt instance = new global::Msg.UpEquipt();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static global::Msg.UpEquipt DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            global::Msg.UpEquipt instance = new global::Msg.UpEquipt();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static global::Msg.UpEquipt Deserialize(byte[] buffer)
        {
            global::Msg.UpEquipt instance;
            using (var ms = new global::System.IO.MemoryStream(buffer))
                instance = Deserialize(ms);
            return instance;
        }
        
        /// <summary>
        /// Reads into instance without resetting it, so a field absent from buffer keeps the value
        /// from an earlier decode.
        /// </summary>
        public static global::Msg.UpEquipt Deserialize(byte[] buffer, global::Msg.UpEquipt instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        /// <summary>
        /// Keys 8, 16 and 24 are fields 1, 2 and 3 with wire type 0, computed as (field &lt;&lt; 3)
        /// | 0. A field repeated in the stream overwrites the earlier value.
        /// </summary>
        public static global::Msg.UpEquipt Deserialize(global::System.IO.Stream stream, global::Msg.UpEquipt instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1) 
                break;
                switch (keyByte)
                {
                    case 8:
                        instance.Tslot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTslot = true;
                        continue;
                    case 16:
                        instance.Eqslot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasEqslot = true;
                        continue;
                    case 24:
                        instance.Result = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                }
       
                // Any other key byte is read as a complete key and its value skipped, so input
                // carrying fields this class does not know still decodes.
                SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if(field == 0)
                    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }

            return instance;
        }
        
        public static global::Msg.UpEquipt DeserializeLengthDelimited(global::System.IO.Stream stream, global::Msg.UpEquipt instance)
        {
            // Byte count plus current Position gives the offset where this message ends. If prefix
            // 6 is read from Position 20, reading stops at 27.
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
                        instance.Tslot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTslot = true;
                        continue;
                    case 16:
                        instance.Eqslot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasEqslot = true;
                        continue;
                    case 24:
                        instance.Result = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                }
       
                SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if(field == 0)
                    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            // Overshooting limit means a value crossed into the bytes that follow this message.
            if(stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");
            return instance;
        }
        
        
        public bool hasTslot;
        public uint Tslot { get; set; }
        public const int TslotFieldID = 1;
        
        public bool hasEqslot;
        public uint Eqslot { get; set; }
        public const int EqslotFieldID = 2;
        
        public bool hasResult;
        public uint Result { get; set; }
        public const int ResultFieldID = 3;

    
        /// <summary>
        /// With Tslot 2, Eqslot 5 and Result 0, the output is 08 02 10 05 18 00.
        /// </summary>
        public static void Serialize(global::System.IO.Stream stream, global::Msg.UpEquipt instance)
        {
            stream.WriteByte(8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Tslot);
            stream.WriteByte(16);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Eqslot);
            stream.WriteByte(24);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
        }
        
        
        /// <summary>
        /// No outer length prefix; read the result with Deserialize(byte[]).
        /// </summary>
        public static byte[] SerializeToBytes(global::Msg.UpEquipt instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

    
    }
    
}
