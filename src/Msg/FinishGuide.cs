/*
 * Encodes and decodes a message with one unsigned varint, Id, stored as Protocol Buffers field 1.
 * The stream and byte-array Deserialize overloads read until end of stream.
 * DeserializeLengthDelimited reads a varint length prefix and stops at that boundary. Serialize
 * always writes the tag and value, and decoding sets hasId, which Serialize never checks.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code
#endregion
#pragma warning restore 1591, 0612, 3021, 8981
namespace Msg
{
	
	public class FinishGuide
	{
		public FinishGuide(){}		
		public const int IdFieldID = 1;
		public bool hasId;
		
public uint Id { get; set; }		
		public static FinishGuide Deserialize(global::System.IO.Stream stream)
		{
			FinishGuide instance = new FinishGuide();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static FinishGuide DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			FinishGuide instance = new FinishGuide();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static FinishGuide Deserialize(byte[] buffer)
		{
			FinishGuide instance = new FinishGuide();
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static FinishGuide Deserialize(byte[] buffer, FinishGuide instance)
		{
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// This loop reads tag bytes until ReadByte returns -1, so an empty stream yields Id 0 with
		/// hasId false.
		/// </summary>
		public static FinishGuide Deserialize(global::System.IO.Stream stream, FinishGuide instance)
		{
			while (true)
			{
				int i = stream.ReadByte();
				switch (i)
				{
					case -1:
						return instance;
					case 8:
						instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasId = true;
						continue;
					default:
						// Unknown fields are skipped by wire type. A key whose field number is 0
						// cannot be valid, so decoding stops with an exception.
						var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
		}
		
		public static FinishGuide DeserializeLengthDelimited(global::System.IO.Stream stream, FinishGuide instance)
		{
			long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				// The loop returns only when it lands exactly on the limit. Overshooting means a
				// value crossed the prefix boundary, and that is thrown as an error.
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						return instance;
					else
						throw new global::System.InvalidOperationException("Read past max limit");
				}
				// Unlike Deserialize, running out of data inside the declared length is an error
				// here.
				int i = stream.ReadByte();
				if (i == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (i)
				{
					case 8:
						instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasId = true;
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
		
		public static void Serialize(global::System.IO.Stream stream, FinishGuide instance)
		{
			// Serialize writes tag 8 and then the varint, so Id = 1 becomes bytes 08 01 and Id =
			// 300 becomes 08 AC 02.
			stream.WriteByte(8);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
		}
		public static byte[] SerializeToBytes(FinishGuide instance)
		{
			using (var ms = new global::System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
	
}
