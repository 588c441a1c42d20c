/*
 * Reads and writes a one-field Protocol Buffers message carrying an unsigned Key, through stream,
 * byte-array and length-prefixed entry points like the other Msg classes. Serialize always emits
 * key byte 8 followed by Key, and the readers set hasKey when they meet that byte.
 */
using System;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
	public class GetPhoneKey
	{
		public const int KeyFieldID = 1;
		
		public GetPhoneKey()
		{
		}
		public uint Key { get; set; }

		public bool hasKey;

		public static GetPhoneKey Deserialize(Stream stream)
		{
			GetPhoneKey instance = new GetPhoneKey();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static GetPhoneKey DeserializeLengthDelimited(Stream stream)
		{
			GetPhoneKey instance = new GetPhoneKey();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static GetPhoneKey Deserialize(byte[] buffer)
		{
			GetPhoneKey instance = new GetPhoneKey();
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static GetPhoneKey Deserialize(byte[] buffer, GetPhoneKey instance)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Loops until end of stream, and a repeated key-8 field overwrites Key. An empty stream
		/// returns the instance unchanged, so a fresh instance still has hasKey false.
		/// </summary>
		public static GetPhoneKey Deserialize(Stream stream, GetPhoneKey instance)
		{
			while (true)
			{
				int i = stream.ReadByte();
				if (i == -1)
					break;
				switch(i)
				{
					case 8:
						instance.Key = ProtocolParser.ReadUInt32(stream);
						instance.hasKey = true;
						continue;
					default:
						// This is the library's wire key type, written in full; it is unrelated to
						// this class's Key property.
						SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			return instance;
		}

		public static GetPhoneKey DeserializeLengthDelimited(Stream stream, GetPhoneKey instance)
		{
			// The length prefix plus the current Position gives the end offset. A prefix of 0
			// makes the loop exit at once without reading any field.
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
						instance.Key = ProtocolParser.ReadUInt32(stream);
						instance.hasKey = true;
						continue;
					default:
						SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			if (stream.Position != length)
				throw new System.InvalidOperationException("Read past max limit");
			return instance;
		}

		public static void Serialize(Stream stream, GetPhoneKey instance)
		{
			// Key is always written, so even 0 goes out as the bytes 8 and 0 and reads back with
			// hasKey set.
			stream.WriteByte(8);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Key);
		}
		
		public static byte[] SerializeToBytes(GetPhoneKey instance)
		{
			// ToArray copies only the written bytes, so the result is the bare message with no
			// length prefix. Pair it with Deserialize(byte[]), not DeserializeLengthDelimited.
			using (MemoryStream ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

	}

}
