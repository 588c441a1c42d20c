/*
 * Maps a chat message of twelve numbered fields to and from the protocol buffers wire format,
 * using the SilentOrbit ProtocolParser helpers for varints, strings and keys. Every reader ends in
 * one of two loops. Deserialize(stream, instance) consumes key/value pairs until the stream ends.
 * DeserializeLengthDelimited first reads a varint byte count and stops exactly at that point. The
 * byte[] and no-instance overloads only wrap a MemoryStream or create a new Chat before calling
 * those loops. Decoding sets a has flag next to each value it fills, but Serialize ignores those
 * flags and writes every uint field, plus each string that is not null, in ascending field order.
 */
using System;

namespace Msg
{
    public class Chat
    {
        /// <summary>
        /// Leaves BtnValue null and every has flag false. The Deserialize loops create the list on
        /// first use and Serialize skips a null list, so a Chat that was never filled still
        /// encodes.
        /// </summary>
        public Chat()
        {}
        
        /// <summary>
        /// Reads the whole remaining stream as one message, so nothing may follow the Chat in the
        /// stream. For a Chat placed among other data, use DeserializeLengthDelimited.
        /// </summary>
        public static global::Msg.Chat Deserialize(global::System.IO.Stream stream)
        {
            global::Msg.Chat instance = new global::Msg.Chat();
            Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Expects a varint byte count in front of the message, and the stream must report
        /// Position.
        /// </summary>
        public static global::Msg.Chat DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            global::Msg.Chat instance = new global::Msg.Chat();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Accepts the bytes that SerializeToBytes returns, which carry no length prefix.
        /// </summary>
        public static global::Msg.Chat Deserialize(byte[] buffer)
        {
            global::Msg.Chat instance;
            using (var ms = new global::System.IO.MemoryStream(buffer))
                instance = Deserialize(ms);
            return instance;
        }
        
        /// <summary>
        /// Merges into an existing instance rather than replacing it. Fields absent from buffer
        /// keep their old values, and BtnValue entries are appended to the current list.
        /// </summary>
        public static global::Msg.Chat Deserialize(byte[] buffer, global::Msg.Chat instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        /// <summary>
        /// Each pass reads one key byte and dispatches on it. For fields 1 to 15 the key, (field
        /// number &lt;&lt; 3) | wire type, fits in one byte, so each known field is matched by a
        /// single case. Nothing is cleared first, so when a scalar field appears twice the last
        /// value wins.
        /// </summary>
        public static global::Msg.Chat Deserialize(global::System.IO.Stream stream, global::Msg.Chat instance)
        {
            // Created lazily so case 82 can append. A list that already exists is kept and
            // extended, not cleared.
            if(instance.BtnValue == null)
                instance.BtnValue = new global::System.Collections.Generic.List<string>();
            while (true)
            {
                // -1 means the stream has no more bytes, which is the only way out of this loop.
                int keyByte = stream.ReadByte();
                if (keyByte == -1) 
                break;
                switch (keyByte)
                {
                    // 8 is (1 << 3) | 0, field 1 with wire type 0 (varint).
                    case 8:
                        instance.Type = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    // 18 is (2 << 3) | 2, field 2 as a length-delimited UTF-8 string.
                    case 18:
                        instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;
                    case 24:
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 32:
                        instance.Vip = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasVip = true;
                        continue;
                    case 40:
                        instance.Camp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCamp = true;
                        continue;
                    case 50:
                        instance.Content = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasContent = true;
                        continue;
                    case 58:
                        instance.Tname = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasTname = true;
                        continue;
                    case 64:
                        instance.Tid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTid = true;
                        continue;
                    case 72:
                        instance.Flag = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFlag = true;
                        continue;
                    // 82 is (10 << 3) | 2. BtnValue is repeated, so each occurrence adds one
                    // string instead of overwriting, and hasBtnValue only says that at least one
                    // was seen.
                    case 82:
                        instance.BtnValue.Add(global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
                        instance.hasBtnValue = true;
                        continue;
                    case 88:
                        instance.Lv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;
                    case 96:
                        instance.Head = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasHead = true;
                        continue;
                }
       
                // Reached only when the key byte matched no case. That covers an unknown field, a
                // field above 15 whose key spans several bytes, or a known field number with
                // another wire type. For example, byte 10 is field 1 as length-delimited and is
                // skipped, not read into Type. ReadKey continues the key from the byte already
                // consumed.
                SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                // The protocol buffers format does not allow field number 0, so it signals
                // corrupted or misaligned input.
                if(field == 0)
                    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                
                // Discards the value according to the key's wire type, so the next pass starts on
                // a key byte.
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }

            return instance;
        }
        
        public static global::Msg.Chat DeserializeLengthDelimited(global::System.IO.Stream stream, global::Msg.Chat instance)
        {
            if(instance.BtnValue == null)
                instance.BtnValue = new global::System.Collections.Generic.List<string>();
            // The byte count becomes an absolute end offset. If prefix 5 is read at Position 10,
            // the position is then 11 and limit is 16, so bytes 11 through 15 belong to this
            // message.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(stream.Position < limit)
            {
                // Inside the bounded loop, running out of bytes is an error because the prefix
                // promised more than remain.
                int keyByte = stream.ReadByte();
                if (keyByte == -1) 
                    throw new global::System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Type = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 18:
                        instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;
                    case 24:
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 32:
                        instance.Vip = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasVip = true;
                        continue;
                    case 40:
                        instance.Camp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCamp = true;
                        continue;
                    case 50:
                        instance.Content = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasContent = true;
                        continue;
                    case 58:
                        instance.Tname = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasTname = true;
                        continue;
                    case 64:
                        instance.Tid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTid = true;
                        continue;
                    case 72:
                        instance.Flag = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFlag = true;
                        continue;
                    case 82:
                        instance.BtnValue.Add(global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
                        instance.hasBtnValue = true;
                        continue;
                    case 88:
                        instance.Lv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;
                    case 96:
                        instance.Head = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasHead = true;
                        continue;
                }
       
                SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if(field == 0)
                    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            // A value that straddles the limit leaves Position beyond it. This check rejects that
            // input instead of handing the caller a misaligned stream.
            if(stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");
            return instance;
        }
        
        
        /// <summary>
        /// Each has flag is set only by the Deserialize loops. Serialize does not read it, so a
        /// field left at 0 is still written.
        /// </summary>
        public bool hasType;
        public uint Type { get; set; }
        /// <summary>
        /// The FieldID constants are the field numbers packed into the key bytes; for example,
        /// Type's key byte 8 is 1 &lt;&lt; 3.
        /// </summary>
        public const int TypeFieldID = 1;
        
        public bool hasName;
        public string Name { get; set; }
        public const int NameFieldID = 2;
        
        public bool hasId;
        public uint Id { get; set; }
        public const int IdFieldID = 3;
        
        public bool hasVip;
        public uint Vip { get; set; }
        public const int VipFieldID = 4;
        
        public bool hasCamp;
        public uint Camp { get; set; }
        public const int CampFieldID = 5;
        
        public bool hasContent;
        public string Content { get; set; }
        public const int ContentFieldID = 6;
        
        public bool hasTname;
        public string Tname { get; set; }
        public const int TnameFieldID = 7;
        
        public bool hasTid;
        public uint Tid { get; set; }
        public const int TidFieldID = 8;
        
        public bool hasFlag;
        public uint Flag { get; set; }
        public const int FlagFieldID = 9;
        
        public bool hasBtnValue;
        /// <summary>
        /// A repeated field that stays null until a Deserialize loop or the caller creates it.
        /// </summary>
        public global::System.Collections.Generic.List<string> BtnValue { get; set; }
        public const int BtnValueFieldID = 10;
        
        public bool hasLv;
        public uint Lv { get; set; }
        public const int LvFieldID = 11;
        
        public bool hasHead;
        public uint Head { get; set; }
        public const int HeadFieldID = 12;

    
        /// <summary>
        /// Uint fields are written unconditionally, so a zero value costs two bytes: the key and
        /// the varint byte 0. Strings and the list are written only when not null. With Type = 300
        /// the output begins 08 AC 02, since 300 as a varint is AC 02.
        /// </summary>
        public static void Serialize(global::System.IO.Stream stream, global::Msg.Chat instance)
        {
            stream.WriteByte(8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Type);
            if(instance.Name != null)
            {
                stream.WriteByte(18);
                // Encoded as UTF-8 bytes, the form that ReadString decodes on the reading side.
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Name));
            }
            stream.WriteByte(24);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
            stream.WriteByte(32);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Vip);
            stream.WriteByte(40);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Camp);
            if(instance.Content != null)
            {
                stream.WriteByte(50);
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Content));
            }
            if(instance.Tname != null)
            {
                stream.WriteByte(58);
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Tname));
            }
            stream.WriteByte(64);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Tid);
            stream.WriteByte(72);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Flag);
            if(instance.BtnValue != null)
            {
                // Each element gets its own key byte 82, matching the one-string-per-occurrence
                // reading in the Deserialize loops. An empty list writes nothing.
                foreach(var element in instance.BtnValue)
                {
                    stream.WriteByte(82);
                    global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(element));
                }
            }
            stream.WriteByte(88);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Lv);
            stream.WriteByte(96);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Head);
        }
        
        
        /// <summary>
        /// The result has no length prefix, so read it back with Deserialize(byte[]), not
        /// DeserializeLengthDelimited. ToArray returns only the bytes written, not the buffer's
        /// spare capacity.
        /// </summary>
        public static byte[] SerializeToBytes(global::Msg.Chat instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

    
    }
    
}
