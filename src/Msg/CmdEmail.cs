/*
 * Carries two unsigned numbers, Cmd as field 1 and Id as field 2, and converts them to and from
 * protocol buffer varints. The Deserialize overloads read fields until the stream or buffer ends,
 * while DeserializeLengthDelimited first reads a varint byte count and stops exactly there. Both
 * fill an instance in place and set hasCmd or hasId. Serialize always writes both fields, zero
 * values included.
 */
using SilentOrbit.ProtocolBuffers;
using System;
using System.IO;

namespace Msg
{
	public class CmdEmail 
	{
		public uint Cmd { get; set; }
		public uint Id { get; set; }
		public CmdEmail()
		{
		}
		public static CmdEmail Deserialize(Stream stream)
		{
			CmdEmail instance = new CmdEmail();
			Deserialize(stream, instance);
			return instance;
		}
		public static CmdEmail DeserializeLengthDelimited(Stream stream)
		{
			CmdEmail instance = new CmdEmail();
			DeserializeLengthDelimited(stream,instance);
			return instance;
		}
		public static CmdEmail Deserialize(byte[] buffer)
		{
			CmdEmail instance = new CmdEmail();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		public static CmdEmail Deserialize(byte[] buffer, CmdEmail instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		public static CmdEmail Deserialize(Stream stream, CmdEmail instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				// 8 and 16 are fields 1 and 2 with wire type 0, varint; other keys are skipped,
				// and a key with field 0 throws.
				switch (keyByte)
				{
					case 8:
						instance.Cmd = ProtocolParser.ReadUInt32(stream);
						instance.hasCmd = true;
						continue;
					case 16:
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
		/// Needs a stream with Position, and throws if a value runs past the prefixed length or the
		/// stream ends before it.
		/// </summary>
		public static CmdEmail DeserializeLengthDelimited(Stream stream, CmdEmail instance)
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
						instance.Cmd = ProtocolParser.ReadUInt32(stream);
						instance.hasCmd = true;
						continue;
					case 16:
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

		public const int CmdFieldID = 1;
		public bool hasCmd;
		public const int IdFieldID = 2;
		public bool hasId;

		/// <summary>
		/// The has flags are not checked, so an Id of 0 still produces the two bytes 16 and 0.
		/// </summary>
		public static void Serialize(Stream stream, CmdEmail instance)
		{
			stream.WriteByte(8);
			ProtocolParser.WriteUInt32(stream, instance.Cmd);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt32(stream, instance.Id);
		}
		
		public static byte[] SerializeToBytes(CmdEmail instance)
		{
			using(var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

	}
}
