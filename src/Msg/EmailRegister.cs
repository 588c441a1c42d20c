/*
 * Reads and writes a four-field Protocol Buffers message holding an account id, an account name, a
 * password and a result code. Serialize writes each field as a one-byte key followed by its value.
 * Deserialize walks the keys until the stream ends, while DeserializeLengthDelimited first reads a
 * length prefix and stops after that many bytes. The byte-array overloads wrap a MemoryStream
 * around the stream readers. Every reader fills either the caller's instance or a new one and sets
 * the has flag of each field it sees.
 */
using System;
using System.Text;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
	public class EmailRegister
	{
		/// <summary>
		/// Each key byte in the switches is the field number times 8 plus the wire type: Accid (1)
		/// as a varint gives 8, and Accname (2) as length-delimited gives 18.
		/// </summary>
		public const int AccidFieldID = 1;
		public const int AccnameFieldID = 2;
		public const int PasswordFieldID = 3;
		public const int ResultFieldID = 4;
		
		public EmailRegister()
		{
		}
		public uint Accid { get; set; }

		public string Accname { get; set; }

		public string Password { get; set; }

		public uint Result { get; set; }

		/// <summary>
		/// The has flags are set only by the readers and are never cleared, and Serialize does not
		/// look at them.
		/// </summary>
		public bool hasAccid;
		public bool hasAccname;
		public bool hasPassword;
		public bool hasResult;

		public static EmailRegister Deserialize(Stream stream)
		{
			EmailRegister instance = new EmailRegister();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static EmailRegister DeserializeLengthDelimited(Stream stream)
		{
			EmailRegister instance = new EmailRegister();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static EmailRegister Deserialize(byte[] buffer)
		{
			EmailRegister instance = new EmailRegister();
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static EmailRegister Deserialize(byte[] buffer, EmailRegister instance)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads until ReadByte returns -1, so the message must fill the rest of the stream. A
		/// field seen twice keeps its last value, and fields absent from the stream keep whatever
		/// the passed instance already held.
		/// </summary>
		public static EmailRegister Deserialize(Stream stream, EmailRegister instance)
		{
			while (true)
			{
				int i = stream.ReadByte();
				if (i == -1)
					break;
				switch(i)
				{
					case 8:
						instance.Accid = ProtocolParser.ReadUInt32(stream);
						instance.hasAccid = true;
						continue;
					case 18:
						instance.Accname = ProtocolParser.ReadString(stream);
						instance.hasAccname = true;
						continue;
					case 26:
						instance.Password = ProtocolParser.ReadString(stream);
						instance.hasPassword = true;
						continue;
					case 32:
						instance.Result = ProtocolParser.ReadUInt32(stream);
						instance.hasResult = true;
						continue;
					default:
						// Unknown fields are skipped rather than rejected. ReadKey rebuilds the
						// full key from the byte already read, and a field number of 0 is treated
						// as corrupt input.
						Key key = ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			return instance;
		}

		public static EmailRegister DeserializeLengthDelimited(Stream stream, EmailRegister instance)
		{
			// The length prefix is added to the current Position to get the end offset, so the
			// stream must report Position. For example, a prefix of 6 read at Position 1 gives an
			// end of 7.
			long length = (long)ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while (stream.Position < length)
			{
				int i = stream.ReadByte();
				if (i == -1)
					throw new EndOfStreamException();
				switch(i)
				{
					case 8:
						instance.Accid = ProtocolParser.ReadUInt32(stream);
						instance.hasAccid = true;
						continue;
					case 18:
						instance.Accname = ProtocolParser.ReadString(stream);
						instance.hasAccname = true;
						continue;
					case 26:
						instance.Password = ProtocolParser.ReadString(stream);
						instance.hasPassword = true;
						continue;
					case 32:
						instance.Result = ProtocolParser.ReadUInt32(stream);
						instance.hasResult = true;
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			// The loop exits once Position reaches the end, so a field whose value ran past it
			// leaves Position beyond the end and is rejected instead of returned.
			if (stream.Position != length)
				throw new System.InvalidOperationException("Read past max limit");
			return instance;
		}

		public static void Serialize(Stream stream, EmailRegister instance)
		{
			// Accid and Result are written even when zero. The strings are written only when
			// non-null, as a length followed by their UTF-8 bytes.
			stream.WriteByte(8);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Accid);
			
			if(instance.Accname != null)
			{
				stream.WriteByte(18);
				byte[] bytes = Encoding.UTF8.GetBytes(instance.Accname);
				ProtocolParser.WriteBytes(stream, bytes);
			}
			
			if(instance.Password != null)
			{
				stream.WriteByte(26);
				byte[] bytes = Encoding.UTF8.GetBytes(instance.Password);
				ProtocolParser.WriteBytes(stream, bytes);
			}
			
			stream.WriteByte(32);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Result);
		}
		
		public static byte[] SerializeToBytes(EmailRegister instance)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

	}

}
