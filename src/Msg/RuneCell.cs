/*
 * Serializes three signed ints, PosCell, Hurt and Team, as Protocol Buffers varint fields 1, 2 and
 * 3. Both decoding loops read each value as a 64-bit varint and truncate it to int. Serialize
 * widens each int to ulong before writing, so negative values survive a round trip. All three
 * fields are always written, and the has-flags only record what a decode saw.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code
#endregion
#pragma warning restore 1591, 0612, 3021, 8981
namespace Msg
{
	
	public class RuneCell
	{
		public RuneCell(){}		
		public const int PosCellFieldID = 1;
		public const int HurtFieldID = 2;
		public const int TeamFieldID = 3;
		public bool hasPosCell;
		public bool hasHurt;
		public bool hasTeam;
		
/// <summary>
/// These values are stored as signed ints but carried on the wire as 64-bit varints; Serialize
/// shows how negative numbers are encoded.
/// </summary>
public int PosCell { get; set; }

public int Hurt { get; set; }

public int Team { get; set; }		
		public static RuneCell Deserialize(global::System.IO.Stream stream)
		{
			RuneCell instance = new RuneCell();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static RuneCell DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			RuneCell instance = new RuneCell();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static RuneCell Deserialize(byte[] buffer)
		{
			RuneCell instance = new RuneCell();
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static RuneCell Deserialize(byte[] buffer, RuneCell instance)
		{
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// This loop reads until end of stream, so a field that never appears stays at 0 with its
		/// has-flag false.
		/// </summary>
		public static RuneCell Deserialize(global::System.IO.Stream stream, RuneCell instance)
		{
			while (true)
			{
				int i = stream.ReadByte();
				switch (i)
				{
					case -1:
						return instance;
					case 8:
						// The cast keeps the low 32 bits, so a varint of 0xFFFFFFFFFFFFFFFB
						// becomes -5 and 0x100000005 becomes 5.
						instance.PosCell = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasPosCell = true;
						continue;
					case 16:
						instance.Hurt = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasHurt = true;
						continue;
					case 24:
						instance.Team = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasTeam = true;
						continue;
					// Unmatched tags, such as field numbers above 15 whose keys span several
					// bytes, are parsed with ReadKey and then skipped.
					default:
						var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
		}
		
		public static RuneCell DeserializeLengthDelimited(global::System.IO.Stream stream, RuneCell instance)
		{
			long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			// The limit is an absolute stream position. A body that ends exactly on it returns,
			// and one that overshoots throws.
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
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
						instance.PosCell = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasPosCell = true;
						continue;
					case 16:
						instance.Hurt = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasHurt = true;
						continue;
					case 24:
						instance.Team = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasTeam = true;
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
		
		public static void Serialize(global::System.IO.Stream stream, RuneCell instance)
		{
			stream.WriteByte(8);
			// Casting int to ulong sign-extends, so Hurt = -5 becomes 0xFFFFFFFFFFFFFFFB and is
			// written as a ten-byte varint. Non-negative values keep their short form; for
			// example, 5 takes one byte.
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, ((ulong)(instance.PosCell)));
			stream.WriteByte(16);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, ((ulong)(instance.Hurt)));
			stream.WriteByte(24);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, ((ulong)(instance.Team)));
		}
		public static byte[] SerializeToBytes(RuneCell instance)
		{
			using (var ms = new global::System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
	
}
