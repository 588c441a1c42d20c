/*
 * Reads and writes a Protocol Buffers message of four unsigned varint fields, Accid, Key, Phone
 * and Result, numbered 1 to 4. Serialize writes all four in that order whatever their values or
 * has flags, giving key bytes 8, 16, 24 and 32. The stream readers map those same bytes back to
 * properties and skip any other field. They stop either at end of stream or at the end set by a
 * length prefix, and the remaining overloads only supply a new instance or a MemoryStream.
 */
using System;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
	public class PhoneBind
	{
		public const int AccidFieldID = 1;
		public const int KeyFieldID = 2;
		public const int PhoneFieldID = 3;
		public const int ResultFieldID = 4;
		
		public PhoneBind()
		{
		}
		public uint Accid { get; set; }

		public uint Key { get; set; }

		public uint Phone { get; set; }

		public uint Result { get; set; }

		/// <summary>
		/// Each has flag turns true when its field is read and stays true across later Deserialize
		/// calls on the same instance.
		/// </summary>
		public bool hasAccid;
		public bool hasKey;
		public bool hasPhone;
		public bool hasResult;

		public static PhoneBind Deserialize(Stream stream)
		{
			PhoneBind instance = new PhoneBind();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static PhoneBind DeserializeLengthDelimited(Stream stream)
		{
			PhoneBind instance = new PhoneBind();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static PhoneBind Deserialize(byte[] buffer)
		{
			PhoneBind instance = new PhoneBind();
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Decodes into the given instance, so fields absent from the buffer keep their earlier
		/// values.
		/// </summary>
		public static PhoneBind Deserialize(byte[] buffer, PhoneBind instance)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static PhoneBind Deserialize(Stream stream, PhoneBind instance)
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
					case 16:
						instance.Key = ProtocolParser.ReadUInt32(stream);
						instance.hasKey = true;
						continue;
					case 24:
						instance.Phone = ProtocolParser.ReadUInt32(stream);
						instance.hasPhone = true;
						continue;
					case 32:
						instance.Result = ProtocolParser.ReadUInt32(stream);
						instance.hasResult = true;
						continue;
					default:
						// This is the library's wire key type; the bare name Key is also a
						// property of this class.
						SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			return instance;
		}

		public static PhoneBind DeserializeLengthDelimited(Stream stream, PhoneBind instance)
		{
			// The end offset is the prefix plus Position. With a prefix of 4 at Position 1, the
			// loop reads until Position 5, for example key 8 and a one-byte value, then key 16 and
			// a one-byte value.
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
					case 16:
						instance.Key = ProtocolParser.ReadUInt32(stream);
						instance.hasKey = true;
						continue;
					case 24:
						instance.Phone = ProtocolParser.ReadUInt32(stream);
						instance.hasPhone = true;
						continue;
					case 32:
						instance.Result = ProtocolParser.ReadUInt32(stream);
						instance.hasResult = true;
						continue;
					default:
						SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			// Overshoot means a value straddled the declared end, and it is treated as an error.
			if (stream.Position != length)
				throw new System.InvalidOperationException("Read past max limit");
			return instance;
		}

		public static void Serialize(Stream stream, PhoneBind instance)
		{
			// Zero values are still written, so a default PhoneBind serializes to the eight bytes
			// 8, 0, 16, 0, 24, 0, 32, 0.
			stream.WriteByte(8);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Accid);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Key);
			stream.WriteByte(24);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Phone);
			stream.WriteByte(32);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Result);
		}
		
		public static byte[] SerializeToBytes(PhoneBind instance)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

	}

}
