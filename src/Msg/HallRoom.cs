/*
 * Carries a room record with eight protocol buffers fields: six unsigned varints and two UTF-8
 * strings, Name and Password. Decoding switches on the single key byte: each known key stores its
 * value and raises the matching has flag, and any other key is skipped. The length-delimited
 * variant runs the same switch inside a byte budget read from a varint prefix. Serialize always
 * emits the six numbers and emits each string only when it is non-null.
 */
using System;
using System.IO;

namespace Msg
{
	public class HallRoom
	{
		/// <summary>
		/// Each key byte below is field &lt;&lt; 3 | wire type. Varints use type 0 (Id 1 gives 8,
		/// Type 4 gives 32) and strings use type 2 (Name 2 gives 18, Password 3 gives 26).
		/// </summary>
		public const int IdFieldID = 1;
		/// <summary>
		/// The has flags record presence only when reading; they start false and Serialize never
		/// reads them.
		/// </summary>
		public bool hasId;
		public uint Id { get; set; }
		public const int NameFieldID = 2;
		public bool hasName;
		/// <summary>
		/// Null means not sent: a null Name is left out of the output, and after decoding it stays
		/// null with hasName false.
		/// </summary>
		public string Name { get; set; }
		public const int PasswordFieldID = 3;
		public bool hasPassword;
		public string Password { get; set; }
		public const int TypeFieldID = 4;
		public bool hasType;
		public uint Type { get; set; }
		public const int FtypeFieldID = 5;
		public bool hasFtype;
		public uint Ftype { get; set; }
		public const int StateFieldID = 6;
		public bool hasState;
		public uint State { get; set; }
		public const int CurNumFieldID = 7;
		public bool hasCurNum;
		public uint CurNum { get; set; }
		public const int MaxNumFieldID = 8;
		public bool hasMaxNum;
		public uint MaxNum { get; set; }

		public HallRoom()
		{
		}

		#region Stream based serialization

		public static HallRoom Deserialize(Stream stream)
		{
			var instance = new HallRoom();
			Deserialize(stream, instance);
			return instance;
		}

		public static HallRoom DeserializeLengthDelimited(Stream stream)
		{
			var instance = new HallRoom();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		#endregion

		#region byte[] based serialization

		/// <summary>
		/// A null buffer makes the MemoryStream constructor throw before any parsing starts.
		/// </summary>
		public static HallRoom Deserialize(byte[] buffer)
		{
			var instance = new HallRoom();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reuses the instance without clearing it, so values and has flags from an earlier message
		/// survive wherever the new buffer lacks that field.
		/// </summary>
		public static HallRoom Deserialize(byte[] buffer, HallRoom instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		#endregion

		/// <summary>
		/// Reads until ReadByte returns -1, so any bytes after the message in the stream would be
		/// parsed as more fields.
		/// </summary>
		public static HallRoom Deserialize(Stream stream, HallRoom instance)
		{
            while (true) {
                int num = stream.ReadByte();
                if (num == -1) {
                    break;
                }
                switch (num) {
                    case 8:
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    // For wire type 2, ReadString reads a varint byte length and then that many
                    // UTF-8 bytes. An empty string arrives as length 0 and still sets hasName.
                    case 18:
                        instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;
                    case 26:
                        instance.Password = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasPassword = true;
                        continue;
                    case 32:
                        instance.Type = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 40:
                        instance.Ftype = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFtype = true;
                        continue;
                    case 48:
                        instance.State = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        continue;
                    case 56:
                        instance.CurNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCurNum = true;
                        continue;
                    case 64:
                        instance.MaxNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasMaxNum = true;
                        continue;
                    // Reached for an unknown field, or for a known field sent with a different
                    // wire type. ReadKey completes the key from this first byte and SkipKey moves
                    // past its payload according to the wire type.
                    default:
                        {
                            var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                            uint field = key.Field;
                            // Field number 0 is invalid in the format and shows that the read has
                            // lost alignment.
                            if (field == 0)
                            {
                                throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                            }
                            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            continue;
                        }


                }
            }
            return instance;
        }


        public static HallRoom DeserializeLengthDelimited(Stream stream, HallRoom instance)
        {
            // The limit becomes an absolute position: a prefix of 12 that leaves Position at 1
            // gives a limit of 13. The stream must support Position.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int num = stream.ReadByte();

                // Running out of data before the limit is an error here, unlike the unbounded
                // reader, where -1 simply ends the message.
                if (num == -1)
                {
                    throw new global::System.IO.EndOfStreamException();
                }
                switch (num) {
                    case 8:
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 18:
                        instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;
                    case 26:
                        instance.Password = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasPassword = true;
                        continue;
                    case 32:
                        instance.Type = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 40:
                        instance.Ftype = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFtype = true;
                        continue;
                    case 48:
                        instance.State = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        continue;
                    case 56:
                        instance.CurNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCurNum = true;
                        continue;
                    case 64:
                        instance.MaxNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasMaxNum = true;
                        continue;
                    default:
                        {
                            var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                            uint field = key.Field;
                            if (field == 0)
                            {
                                throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                            }
                            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            continue;
                        }


                }
            }
            // Only reached if the last field's payload ran past the limit.
            if (stream.Position != limit)
            {
                throw new global::System.InvalidOperationException("Read past max limit");
            }
            return instance;
        }


		
        /// <summary>
        /// Fields are written in ascending order of field number; the decoders here accept any
        /// order.
        /// </summary>
        public static void Serialize(Stream stream, HallRoom instance)
		{
            stream.WriteByte(8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
            if (instance.Name != null)
            {
                stream.WriteByte(18);
                // Each string goes out as its key, a varint byte count, then the UTF-8 bytes;
                // WriteBytes adds the count.
                var bytes = System.Text.Encoding.UTF8.GetBytes(instance.Name);
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, bytes);
            }
            if (instance.Password != null)
            {
                stream.WriteByte(26);
                var bytes = System.Text.Encoding.UTF8.GetBytes(instance.Password);
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, bytes);
            }
            // Numeric fields are written even when zero or when their has flag is false, so the
            // reader always treats them as present.
            stream.WriteByte(32);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Type);
            stream.WriteByte(40);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Ftype);
            stream.WriteByte(48);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.State);
            stream.WriteByte(56);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.CurNum);
            stream.WriteByte(64);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.MaxNum);
		}

		/// <summary>
		/// ToArray returns just the bytes written, so the result is one message with no length
		/// prefix. It pairs with Deserialize(byte[]), not with DeserializeLengthDelimited.
		/// </summary>
		public static byte[] SerializeToBytes(HallRoom instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
}
