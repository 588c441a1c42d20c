/*
 * Holds a single unsigned Id as field 1 and converts it to and from protocol buffer bytes. The
 * unbounded Deserialize overloads read until the stream or buffer ends. DeserializeLengthDelimited
 * reads a varint byte count first and must end exactly at that count. Decoding fills the given
 * instance and sets hasId when the field appears.
 */
using SilentOrbit.ProtocolBuffers;
using System;
using System.IO;

namespace Msg
{
	public class DeleteEmail 
	{
		public uint Id { get; set; }
		public DeleteEmail()
		{
		}
		public static DeleteEmail Deserialize(Stream stream)
		{
			DeleteEmail instance = new DeleteEmail();
			Deserialize(stream, instance);
			return instance;
		}
		public static DeleteEmail DeserializeLengthDelimited(Stream stream)
		{
			DeleteEmail instance = new DeleteEmail();
			DeserializeLengthDelimited(stream,instance);
			return instance;
		}
		public static DeleteEmail Deserialize(byte[] buffer)
		{
			DeleteEmail instance = new DeleteEmail();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		public static DeleteEmail Deserialize(byte[] buffer, DeleteEmail instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		public static DeleteEmail Deserialize(Stream stream, DeleteEmail instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				// Only tag 8, field 1 as a varint, is recognised; every other key is skipped by
				// its wire type, and a key with field 0 stops decoding with an exception.
				switch (keyByte)
				{
					case 8:
						instance.Id = ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			return instance;
		}
		/// <summary>
		/// The limit is the varint prefix plus the Position after reading it; ending past that
		/// limit or running out of bytes before it throws.
		/// </summary>
		public static DeleteEmail DeserializeLengthDelimited(Stream stream, DeleteEmail instance)
		{
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new InvalidOperationException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.Id = ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			return instance;
		}

		public const int IdFieldID = 1;
		public bool hasId;

		/// <summary>
		/// Always writes the Id, so the output is at least two bytes, 8 and 0 when Id is 0.
		/// </summary>
		public static void Serialize(Stream stream, DeleteEmail instance)
		{
			stream.WriteByte(8);
			ProtocolParser.WriteUInt32(stream, instance.Id);
		}
		
		public static byte[] SerializeToBytes(DeleteEmail instance)
		{
			using(var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

	}
}
