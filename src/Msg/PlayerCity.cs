/*
 * Maps a six-field record, five uint values and one string Name, to and from the protocol buffers
 * wire format through the SilentOrbit ProtocolParser helpers. The no-instance and byte[] overloads
 * create an instance or wrap a MemoryStream, then pass it to one of two loops. One loop reads to
 * the end of the stream; the other is bounded by a varint byte count. Each decoded field sets its
 * has flag, while Serialize writes all uint fields unconditionally and Name only when it is not
 * null.
 */
using System;

namespace Msg
{
    public class PlayerCity
    {
        /// <summary>
        /// All fields start at 0 or null, with every has flag false.
        /// </summary>
        public PlayerCity()
        {}
        
        public static global::Msg.PlayerCity Deserialize(global::System.IO.Stream stream)
        {
            global::Msg.PlayerCity instance = new global::Msg.PlayerCity();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static global::Msg.PlayerCity DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            global::Msg.PlayerCity instance = new global::Msg.PlayerCity();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static global::Msg.PlayerCity Deserialize(byte[] buffer)
        {
            global::Msg.PlayerCity instance;
            using (var ms = new global::System.IO.MemoryStream(buffer))
                instance = Deserialize(ms);
            return instance;
        }
        
        /// <summary>
        /// Fills instance in place; fields missing from buffer keep their previous values.
        /// </summary>
        public static global::Msg.PlayerCity Deserialize(byte[] buffer, global::Msg.PlayerCity instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        /// <summary>
        /// Reads until the stream ends, so the stream must hold only this message. A field that
        /// appears twice keeps its last value.
        /// </summary>
        public static global::Msg.PlayerCity Deserialize(global::System.IO.Stream stream, global::Msg.PlayerCity instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1) 
                break;
                switch (keyByte)
                {
                    // Key byte is (field << 3) | wire type: 8 is field 1 as a varint, 18 is field
                    // 2 as a length-delimited string, and 24 through 48 are fields 3 to 6 as
                    // varints.
                    case 8:
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 18:
                        instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;
                    case 24:
                        instance.Lv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;
                    case 32:
                        instance.Camp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCamp = true;
                        continue;
                    case 40:
                        instance.Time = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTime = true;
                        continue;
                    case 48:
                        instance.FightScore = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFightScore = true;
                        continue;
                }
       
                // Unmatched bytes are parsed as a full, possibly multi-byte key and skipped. This
                // also covers a known field sent with a different wire type.
                SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                // Field 0 never occurs in valid protocol buffers input.
                if(field == 0)
                    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }

            return instance;
        }
        
        public static global::Msg.PlayerCity DeserializeLengthDelimited(global::System.IO.Stream stream, global::Msg.PlayerCity instance)
        {
            // Converts the varint byte count into an absolute end offset, so the stream must
            // support Position.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Inside the bounded loop, a missing byte means the prefix overstated the message
                // length.
                if (keyByte == -1) 
                    throw new global::System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 18:
                        instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;
                    case 24:
                        instance.Lv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;
                    case 32:
                        instance.Camp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCamp = true;
                        continue;
                    case 40:
                        instance.Time = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTime = true;
                        continue;
                    case 48:
                        instance.FightScore = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFightScore = true;
                        continue;
                }
       
                SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if(field == 0)
                    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            // Position past limit means the last value ran beyond the declared length.
            if(stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");
            return instance;
        }
        
        
        /// <summary>
        /// The has flags are written only by the Deserialize loops; Serialize does not consult
        /// them.
        /// </summary>
        public bool hasId;
        public uint Id { get; set; }
        public const int IdFieldID = 1;
        
        public bool hasName;
        public string Name { get; set; }
        public const int NameFieldID = 2;
        
        public bool hasLv;
        public uint Lv { get; set; }
        public const int LvFieldID = 3;
        
        public bool hasCamp;
        public uint Camp { get; set; }
        public const int CampFieldID = 4;
        
        public bool hasTime;
        public uint Time { get; set; }
        public const int TimeFieldID = 5;
        
        public bool hasFightScore;
        public uint FightScore { get; set; }
        public const int FightScoreFieldID = 6;

    
        /// <summary>
        /// Fields are written in ascending order. For example, Id 1, Name "A" and all others 0 give
        /// 08 01 12 01 41 18 00 20 00 28 00 30 00, thirteen bytes.
        /// </summary>
        public static void Serialize(global::System.IO.Stream stream, global::Msg.PlayerCity instance)
        {
            stream.WriteByte(8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
            if(instance.Name != null)
            {
                stream.WriteByte(18);
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Name));
            }
            stream.WriteByte(24);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Lv);
            stream.WriteByte(32);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Camp);
            stream.WriteByte(40);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Time);
            stream.WriteByte(48);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.FightScore);
        }
        
        
        /// <summary>
        /// Returns the bare message bytes with no outer length prefix, for Deserialize(byte[]).
        /// </summary>
        public static byte[] SerializeToBytes(global::Msg.PlayerCity instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

    
    }
    
}
