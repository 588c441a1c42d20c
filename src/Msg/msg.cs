/*
 * Message classes SrvVersion, ReqServer and Login turn their properties into Protocol Buffers wire
 * bytes and back, using the SilentOrbit ProtocolParser helpers. Each class has public Deserialize
 * overloads that create or reuse an instance and pass byte arrays through a MemoryStream. Those
 * overloads all end in one of two core readers: one for a whole stream, one for a length-prefixed
 * message. The readers switch on the raw key byte, fill the matching property, set its has flag
 * and skip unknown fields. Serialize writes fields in field-number order, and SerializeToBytes
 * collects that output into an array.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using SilentOrbit.ProtocolBuffers;


namespace Msg
{
    /// <summary>
    /// Message with one string field, Version, sent as field 1.
    /// </summary>
    public class SrvVersion
    {
        public SrvVersion()
        {
        }
        public string Version { get; set; }
        /// <summary>
        /// Reads into a fresh instance until the stream ends, so the stream must hold exactly one
        /// message with nothing after it.
        /// </summary>
        public static SrvVersion Deserialize(System.IO.Stream stream)
        {
            Msg.SrvVersion instance = new Msg.SrvVersion();
            Msg.SrvVersion.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads into a fresh instance from a message that starts with its byte length. The stream
        /// is left just after that message, so more messages can follow it.
        /// </summary>
        public static SrvVersion DeserializeLengthDelimited(System.IO.Stream stream)
        {
            Msg.SrvVersion instance = new Msg.SrvVersion();
            Msg.SrvVersion.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// Wraps the buffer in a MemoryStream so the whole array is read as one message, and
        /// disposes the stream once reading is done.
        /// </summary>
        public static SrvVersion Deserialize(byte[] buffer)
        {
            Msg.SrvVersion instance = new Msg.SrvVersion();
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.SrvVersion.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills the given instance rather than a new one, so fields missing from the buffer keep
        /// the value and has flag the instance already had.
        /// </summary>
        public static Msg.SrvVersion Deserialize(byte[] buffer, Msg.SrvVersion instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.SrvVersion.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Core whole-stream reader that the other overloads call; it changes the passed instance
        /// and returns it.
        /// </summary>
        public static Msg.SrvVersion Deserialize(System.IO.Stream stream, Msg.SrvVersion instance)
        {
            // Reads one field per pass and ends cleanly only when the stream runs out just before
            // a key byte.
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;

                // Key byte 10 is (1 << 3) | 2, which is field 1 with the length-delimited wire
                // type. Any other byte is treated as the start of a key to decode and skip.
                switch (keyByte)
                {
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        // Field number 0 is not valid in the wire format, so it means a corrupt or
                        // misaligned stream rather than an unknown field.
                        if (key.Field == 0)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        // Skipping uses up the unknown field's value according to its wire type,
                        // so the next pass starts on a key byte and messages with extra fields
                        // still parse.
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                    case 10:
                        // If field 1 appears twice, the later value overwrites the earlier one.
                        instance.Version = ProtocolParser.ReadString(stream);
                        
                        // hasVersion records that the field was present on the wire; Serialize
                        // never checks it.
                        instance.hasVersion = true;
                        continue;
                }
            }
            
            return instance;
        }

        public static Msg.SrvVersion DeserializeLengthDelimited(System.IO.Stream stream, Msg.SrvVersion instance)
        {
            // The prefix counts only the body bytes, so adding the position after the prefix gives
            // the absolute end. Example: a prefix of 5 read with Position then at 1 gives a limit
            // of 6. The stream must report Position, which StreamRead can provide for streams that
            // cannot seek.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Landing exactly on the limit ends the message; going past it means a field ran
                // over the declared length, and that is rejected.
                if (stream.Position >= limit)
                    if (stream.Position == limit)
                        break;
                    else
                        throw new System.InvalidOperationException("Read past max limit");

                int keyByte = stream.ReadByte();
                // Unlike the whole-stream reader, running out of data here is an error, because
                // the prefix promised more bytes.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();

                switch (keyByte)
                {
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                    case 10:
                        instance.Version = ProtocolParser.ReadString(stream);
                        
                        instance.hasVersion = true;
                        continue;
                }
            }
            
            return instance;
        }

        public static void Serialize(System.IO.Stream stream, Msg.SrvVersion instance)
        {
            // A null string is left off the wire, so a reader sees the field as absent; an empty
            // string is still written with its key.
            if (instance.Version != null)
            {
                // 0xa is the same key as case 10 in the readers (field 1, length-delimited), and
                // the string is written as its UTF-8 bytes.
                stream.WriteByte(0xa);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Version));
            }
        }

        /// <summary>
        /// Output has no length prefix, so it pairs with Deserialize(byte[]) and not with
        /// DeserializeLengthDelimited.
        /// </summary>
        public static byte[] SerializeToBytes(Msg.SrvVersion instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Msg.SrvVersion.Serialize(ms, instance); return ms.ToArray();
            }
        }
        /// <summary>
        /// Field number constant that matches the key byte used in the readers and in Serialize.
        /// </summary>
        public const int VersionFieldID = 1;
	    public bool hasVersion;
    }
    /// <summary>
    /// Message with Ip (field 1, string), Port (field 2, unsigned varint) and Flag (field 3,
    /// boolean).
    /// </summary>
    public class ReqServer
    {
        public ReqServer()
        {
        }
        public string Ip { get; set; }
        public uint Port { get; set; }
        public bool Flag { get; set; }
        /// <summary>
        /// Whole-stream reader into a fresh instance, with the same end-of-stream rule as in
        /// SrvVersion.
        /// </summary>
        public static ReqServer Deserialize(System.IO.Stream stream)
        {
            Msg.ReqServer instance = new Msg.ReqServer();
            Msg.ReqServer.Deserialize(stream, instance);
            return instance;
        }

        public static ReqServer DeserializeLengthDelimited(System.IO.Stream stream)
        {
            Msg.ReqServer instance = new Msg.ReqServer();
            Msg.ReqServer.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static ReqServer Deserialize(byte[] buffer)
        {
            Msg.ReqServer instance = new Msg.ReqServer();
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.ReqServer.Deserialize(ms, instance);
            return instance;
        }

        public static Msg.ReqServer Deserialize(byte[] buffer, Msg.ReqServer instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.ReqServer.Deserialize(ms, instance);
            return instance;
        }

        public static Msg.ReqServer Deserialize(System.IO.Stream stream, Msg.ReqServer instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;

                // Each key byte is field << 3 | wire type: 10 is field 1 length-delimited, 16 is
                // field 2 varint and 24 is field 3 varint.
                switch (keyByte)
                {
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                    case 10:
                        // A repeated field keeps only its last value, since each occurrence
                        // overwrites the property.
                        instance.Ip = ProtocolParser.ReadString(stream);
                        
                        instance.hasIp = true;
                        continue;
                    case 16:
                        instance.Port = ProtocolParser.ReadUInt32(stream);
                        
                        instance.hasPort = true;
                        continue;
                    case 24:
                        instance.Flag = ProtocolParser.ReadBool(stream);
                        
                        instance.hasFlag = true;
                        continue;
                }
            }
            
            return instance;
        }

        /// <summary>
        /// Same dispatch as the whole-stream reader, bounded by the length prefix as in SrvVersion.
        /// </summary>
        public static Msg.ReqServer DeserializeLengthDelimited(System.IO.Stream stream, Msg.ReqServer instance)
        {
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                    if (stream.Position == limit)
                        break;
                    else
                        throw new System.InvalidOperationException("Read past max limit");

                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();

                switch (keyByte)
                {
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                    case 10:
                        instance.Ip = ProtocolParser.ReadString(stream);
                        
                        instance.hasIp = true;
                        continue;
                    case 16:
                        instance.Port = ProtocolParser.ReadUInt32(stream);
                        
                        instance.hasPort = true;
                        continue;
                    case 24:
                        instance.Flag = ProtocolParser.ReadBool(stream);
                        
                        instance.hasFlag = true;
                        continue;
                }
            }
            
            return instance;
        }

        public static void Serialize(System.IO.Stream stream, Msg.ReqServer instance)
        {
            // Only Ip is optional on output. Port and Flag are always written, even when hasPort
            // or hasFlag is false, so a reader always sees them as present.
            if (instance.Ip != null)
            {
                stream.WriteByte(0xa);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Ip));
            }
            // 0x10 and 0x18 are the varint keys for fields 2 and 3, matching cases 16 and 24 in
            // the readers.
            stream.WriteByte(0x10);
            ProtocolParser.WriteUInt32(stream, instance.Port);
            stream.WriteByte(0x18);
            ProtocolParser.WriteBool(stream, instance.Flag);
        }

        public static byte[] SerializeToBytes(Msg.ReqServer instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Msg.ReqServer.Serialize(ms, instance); return ms.ToArray();
            }
        }
        /// <summary>
        /// The has flags are set only by the readers, so an instance built in code reports false
        /// for every field until it is filled from the wire.
        /// </summary>
        public const int IpFieldID = 1;
	    public bool hasIp;
	    public const int PortFieldID = 2;
	    public bool hasPort;
	    public const int FlagFieldID = 3;
	    public bool hasFlag;
    }
    /// <summary>
    /// Message with ten fields numbered 1 to 10: unsigned varints (Pf, Accid, Lpf, Sid), strings
    /// (Uid, Tokenkey, Verson, Luid), a boolean (Rlogin) and the signed Result.
    /// </summary>
    public class Login
    {
        public Login()
        {
        }
        public uint Pf { get; set; }
        public string Uid { get; set; }
        public string Tokenkey { get; set; }
        public int Result { get; set; }
        public uint Accid { get; set; }
        public bool Rlogin { get; set; }
        public string Verson { get; set; }
        public uint Lpf { get; set; }
        public string Luid { get; set; }
        public uint Sid { get; set; }
        public static Login Deserialize(System.IO.Stream stream)
        {
            Msg.Login instance = new Msg.Login();
            Msg.Login.Deserialize(stream, instance);
            return instance;
        }

        public static Login DeserializeLengthDelimited(System.IO.Stream stream)
        {
            Msg.Login instance = new Msg.Login();
            Msg.Login.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Login Deserialize(byte[] buffer)
        {
            Msg.Login instance = new Msg.Login();
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.Login.Deserialize(ms, instance);
            return instance;
        }

        public static Msg.Login Deserialize(byte[] buffer, Msg.Login instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.Login.Deserialize(ms, instance);
            return instance;
        }

        public static Msg.Login Deserialize(System.IO.Stream stream, Msg.Login instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;

                // Varint fields use the key field << 3, giving 8, 32, 40, 48, 64 and 80 for fields
                // 1, 4, 5, 6, 8 and 10. String fields add wire type 2, giving 18, 26, 58 and 74
                // for fields 2, 3, 7 and 9.
                switch (keyByte)
                {
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                    case 8:
                        instance.Pf = ProtocolParser.ReadUInt32(stream);
                        
                        instance.hasPf = true;
                        continue;
                    case 18:
                        instance.Uid = ProtocolParser.ReadString(stream);
                        
                        instance.hasUid = true;
                        continue;
                    case 26:
                        instance.Tokenkey = ProtocolParser.ReadString(stream);
                        
                        instance.hasTokenkey = true;
                        continue;
                    case 32:
                        // Result is sent as a 64-bit varint and cut back to int on reading, so
                        // negative values survive the round trip. For example, -1 is written as
                        // 0xFFFFFFFFFFFFFFFF and its low 32 bits read back as -1.
                        instance.Result = (int)ProtocolParser.ReadUInt64(stream);
                        
                        instance.hasResult = true;
                        continue;
                    case 40:
                        instance.Accid = ProtocolParser.ReadUInt32(stream);
                        
                        instance.hasAccid = true;
                        continue;
                    case 48:
                        instance.Rlogin = ProtocolParser.ReadBool(stream);
                        
                        instance.hasRlogin = true;
                        continue;
                    case 58:
                        instance.Verson = ProtocolParser.ReadString(stream);
                        
                        instance.hasVerson = true;
                        continue;
                    case 64:
                        instance.Lpf = ProtocolParser.ReadUInt32(stream);
                        
                        instance.hasLpf = true;
                        continue;
                    case 74:
                        instance.Luid = ProtocolParser.ReadString(stream);
                        
                        instance.hasLuid = true;
                        continue;
                    case 80:
                        instance.Sid = ProtocolParser.ReadUInt32(stream);
                        
                        instance.hasSid = true;
                        continue;
                }
            }
            
            return instance;
        }

        /// <summary>
        /// Same field dispatch as the whole-stream reader, bounded by the length prefix as in
        /// SrvVersion.
        /// </summary>
        public static Msg.Login DeserializeLengthDelimited(System.IO.Stream stream, Msg.Login instance)
        {
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                    if (stream.Position == limit)
                        break;
                    else
                        throw new System.InvalidOperationException("Read past max limit");

                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();

                switch (keyByte)
                {
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                    case 8:
                        instance.Pf = ProtocolParser.ReadUInt32(stream);
                        
                        instance.hasPf = true;
                        continue;
                    case 18:
                        instance.Uid = ProtocolParser.ReadString(stream);
                        
                        instance.hasUid = true;
                        continue;
                    case 26:
                        instance.Tokenkey = ProtocolParser.ReadString(stream);
                        
                        instance.hasTokenkey = true;
                        continue;
                    case 32:
                        instance.Result = (int)ProtocolParser.ReadUInt64(stream);
                        
                        instance.hasResult = true;
                        continue;
                    case 40:
                        instance.Accid = ProtocolParser.ReadUInt32(stream);
                        
                        instance.hasAccid = true;
                        continue;
                    case 48:
                        instance.Rlogin = ProtocolParser.ReadBool(stream);
                        
                        instance.hasRlogin = true;
                        continue;
                    case 58:
                        instance.Verson = ProtocolParser.ReadString(stream);
                        
                        instance.hasVerson = true;
                        continue;
                    case 64:
                        instance.Lpf = ProtocolParser.ReadUInt32(stream);
                        
                        instance.hasLpf = true;
                        continue;
                    case 74:
                        instance.Luid = ProtocolParser.ReadString(stream);
                        
                        instance.hasLuid = true;
                        continue;
                    case 80:
                        instance.Sid = ProtocolParser.ReadUInt32(stream);
                        
                        instance.hasSid = true;
                        continue;
                }
            }
            
            return instance;
        }

        /// <summary>
        /// Writes fields in number order. The four strings are left out when null, while the six
        /// numeric and boolean fields are always written, whatever their has flags say.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, Msg.Login instance)
        {
            stream.WriteByte(0x8);
            ProtocolParser.WriteUInt32(stream, instance.Pf);
            if (instance.Uid != null)
            {
                stream.WriteByte(0x12);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Uid));
            }
            if (instance.Tokenkey != null)
            {
                stream.WriteByte(0x1a);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Tokenkey));
            }
            stream.WriteByte(0x20);
            // Casting to ulong sign-extends a negative Result, so it takes the full ten-byte
            // varint on the wire.
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Result);
            stream.WriteByte(0x28);
            ProtocolParser.WriteUInt32(stream, instance.Accid);
            stream.WriteByte(0x30);
            ProtocolParser.WriteBool(stream, instance.Rlogin);
            if (instance.Verson != null)
            {
                stream.WriteByte(0x3a);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Verson));
            }
            stream.WriteByte(0x40);
            ProtocolParser.WriteUInt32(stream, instance.Lpf);
            if (instance.Luid != null)
            {
                stream.WriteByte(0x4a);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Luid));
            }
            stream.WriteByte(0x50);
            ProtocolParser.WriteUInt32(stream, instance.Sid);
        }

        public static byte[] SerializeToBytes(Msg.Login instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Msg.Login.Serialize(ms, instance); return ms.ToArray();
            }
        }
        /// <summary>
        /// Each has flag belongs to the field with the same name and is set only when that field is
        /// read from the wire.
        /// </summary>
        public const int PfFieldID = 1;
	    public bool hasPf;
	    public const int UidFieldID = 2;
	    public bool hasUid;
	    public const int TokenkeyFieldID = 3;
	    public bool hasTokenkey;
	    public const int ResultFieldID = 4;
	    public bool hasResult;
	    public const int AccidFieldID = 5;
	    public bool hasAccid;
	    public const int RloginFieldID = 6;
	    public bool hasRlogin;
	    public const int VersonFieldID = 7;
	    public bool hasVerson;
	    public const int LpfFieldID = 8;
	    public bool hasLpf;
	    public const int LuidFieldID = 9;
	    public bool hasLuid;
	    public const int SidFieldID = 10;
	    public bool hasSid;
    }
}
