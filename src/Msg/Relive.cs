/*
 * Encodes and decodes a message holding one unsigned varint, Result, as Protocol Buffers field 1
 * with tag byte 8. The stream and byte-array Deserialize overloads read to end of stream.
 * DeserializeLengthDelimited reads a length-prefixed slice of a larger stream. Serialize writes
 * the field unconditionally, so a zero Result still costs two bytes, 08 00.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code
#endregion
#pragma warning restore 1591, 0612, 3021, 8981
namespace Msg
{
	
	public class Relive
	{
		public Relive(){}		
		public const int ResultFieldID = 1;
		public bool hasResult;
		
public uint Result { get; set; }		
		public static Relive Deserialize(global::System.IO.Stream stream)
		{
			Relive instance = new Relive();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static Relive DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			Relive instance = new Relive();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static Relive Deserialize(byte[] buffer)
		{
			Relive instance = new Relive();
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Result is overwritten on the supplied instance only if tag 8 appears in the buffer;
		/// otherwise the instance keeps its earlier value and flag.
		/// </summary>
		public static Relive Deserialize(byte[] buffer, Relive instance)
		{
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static Relive Deserialize(global::System.IO.Stream stream, Relive instance)
		{
			while (true)
			{
				int i = stream.ReadByte();
				switch (i)
				{
					case -1:
						return instance;
					// If Result appears more than once, the last value read wins.
					case 8:
						instance.Result = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasResult = true;
						continue;
					default:
						var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
		}
		
		public static Relive DeserializeLengthDelimited(global::System.IO.Stream stream, Relive instance)
		{
			// ReadUInt32 consumes the varint prefix before Position is read, so the limit counts
			// from the first byte of the body.
			long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					// A position past limit means the last value ran beyond the declared length.
					if (stream.Position == limit)
						return instance;
					else
						throw new global::System.InvalidOperationException("Read past max limit");
				}
				int i = stream.ReadByte();
				if (i == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (i)
				{
					case 8:
						instance.Result = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasResult = true;
						continue;
					default:
						var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
		}
		
		public static void Serialize(global::System.IO.Stream stream, Relive instance)
		{
			// Result = 300 is written as 08 AC 02: the low seven bits 0x2C with the continuation
			// bit set, then 0x02.
			stream.WriteByte(8);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
		}
		public static byte[] SerializeToBytes(Relive instance)
		{
			using (var ms = new global::System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
	
}
