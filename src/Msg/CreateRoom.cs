/*
 * Converts a room-creation message between its six properties and the protocol buffers wire
 * format. The byte[] and stream overloads all lead to two stream readers. One reads until the
 * stream ends. The other first reads a varint length prefix and stops at that boundary. Both
 * readers set a hasX flag for each key they meet, but Serialize ignores those flags. It always
 * writes the four numeric fields and writes the two strings only when they are non-null.
 * SerializeToBytes runs Serialize into a MemoryStream and returns its bytes.
 */
using System;
using System.Text;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
    /// <summary>
    /// The has flags are plain public fields that only the readers set to true. Nothing resets
    /// them, so an instance reused for a second read keeps flags from the first.
    /// </summary>
    public class CreateRoom
    {
        #region Fields

        /// <summary>
        /// Each field number matches a key byte used below, where a key byte is (field number
        /// &lt;&lt; 3) | wire type. Id 1 with varint type 0 gives 0x8, and Name 2 with
        /// length-delimited type 2 gives 0x12.
        /// </summary>
        public const int IdFieldID = 1;

        public const int NameFieldID = 2;

        public const int PasswordFieldID = 3;

        public const int TypeFieldID = 4;

        public const int FtypeFieldID = 5;

        public const int GuildFieldID = 6;

        public uint Id { get; set; }

        public string Name { get; set; }

        public string Password { get; set; }

        public uint Type { get; set; }

        public uint Ftype { get; set; }

        public uint Guild { get; set; }

        /// <summary>
        /// Without this flag, an Id of zero left by a missing field and an Id of zero that was
        /// actually sent look the same.
        /// </summary>
        public bool hasId;

        public bool hasName;

        public bool hasPassword;

        public bool hasType;

        public bool hasFtype;

        public bool hasGuild;

        #endregion

        public CreateRoom()
        {
        }

        /// <summary>
        /// Reads until the stream reports its end, so the stream must hold this one message and
        /// nothing after it.
        /// </summary>
        public static CreateRoom Deserialize(global::System.IO.Stream stream)
        {
            var instance = new CreateRoom();
            Deserialize(stream, instance);
            return instance;
        }

        public static CreateRoom DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            var instance = new CreateRoom();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// The buffer is wrapped in a MemoryStream, so the whole buffer is read as one message.
        /// </summary>
        public static CreateRoom Deserialize(byte[] buffer)
        {
            var instance = new CreateRoom();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Merges the buffer into an existing instance. Fields present in the buffer overwrite,
        /// while absent ones keep their earlier values and flags.
        /// </summary>
        public static CreateRoom Deserialize(byte[] buffer, CreateRoom instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static CreateRoom Deserialize(global::System.IO.Stream stream, CreateRoom instance)
        {
            // The loop ends only when ReadByte returns -1. Each break below leaves the switch, not
            // the loop.
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                var field = keyByte;
                // Switching on the raw first byte matches only single-byte keys, which means field
                // numbers 1 to 15. Every other byte falls to default.
                switch (field)
                {
                    default:
                        // ReadKey decodes the full key, starting from the byte already consumed.
                        // Field number 0 is never valid in the format, so it is treated as a
                        // corrupt stream.
                        global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        // Unknown fields are skipped according to their wire type rather than
                        // rejected.
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        break;
                    case 0x8:
                        // If the same key appears again, the later value overwrites the earlier
                        // one.
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        break;
                    case 0x12:
                        instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        break;
                    case 0x1a:
                        instance.Password = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasPassword = true;
                        break;
                    case 0x20:
                        instance.Type = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        break;
                    case 0x28:
                        instance.Ftype = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFtype = true;
                        break;
                    case 0x30:
                        instance.Guild = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasGuild = true;
                        break;
                }
            }

            return instance;
        }

        public static CreateRoom DeserializeLengthDelimited(global::System.IO.Stream stream, CreateRoom instance)
        {
            // The length prefix becomes an absolute end position. For example, a prefix of 5 read
            // when Position is then 10 gives a limit of 15. This requires a stream that supports
            // Position.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Unlike the unbounded reader, reaching end of stream before the limit is an error
                // here.
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();
                var field = keyByte;
                switch (field)
                {
                    default:
                        global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                    case 0x8:
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 0x12:
                        instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;
                    case 0x1a:
                        instance.Password = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasPassword = true;
                        continue;
                    case 0x20:
                        instance.Type = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 0x28:
                        instance.Ftype = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFtype = true;
                        continue;
                    case 0x30:
                        instance.Guild = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasGuild = true;
                        continue;
                }
            }

            // Position can end beyond the limit when the last field's value ran past the declared
            // length. Only an exact match is accepted.
            if (stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");
            return instance;
        }
        
        public static void Serialize(global::System.IO.Stream stream, CreateRoom instance)
        {
            // Id, Type, Ftype and Guild are written every time, including zero values, whatever
            // the has flags say.
            stream.WriteByte(0x8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
			// A null string is omitted, so a reader leaves hasName false. An empty string is still
			// written.
			if (instance.Name != null)
			{
                stream.WriteByte(0x12);
                // The string is sent as UTF-8 bytes behind a length, the length-delimited form
                // that ReadString reads back.
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Name));
			}

			if (instance.Password != null)
			{
                stream.WriteByte(0x1a);
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Password));
			}

            stream.WriteByte(0x20);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Type);
            stream.WriteByte(0x28);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Ftype);
            stream.WriteByte(0x30);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Guild);
        }

        public static byte[] SerializeToBytes(CreateRoom instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                // ToArray copies only the bytes written, not the stream's whole internal buffer.
                return ms.ToArray();
            }
        }
    }
}
