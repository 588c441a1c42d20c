/*
 * Encodes and decodes a record of seven signed ints as Protocol Buffers varint fields 1 to 7:
 * Team, PosCell, Hurttype, Hurt, Drains, Hurtrebound and Fury. A repeated nested BuffData list
 * follows as field 8. Two decoding loops share one tag table, one ending at end of stream and the
 * other at a length-prefix boundary. Each nested BuffData is handed to
 * BuffData.DeserializeLengthDelimited on the same stream. Serialize writes the seven ints
 * unconditionally, then each BuffData as a length-prefixed block built in a scratch MemoryStream.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code
#endregion
#pragma warning restore 1591, 0612, 3021, 8981
namespace Msg
{
	
	public class WarData
	{
		public WarData(){}		
		public const int TeamFieldID = 1;
		public const int PosCellFieldID = 2;
		public const int HurttypeFieldID = 3;
		public const int HurtFieldID = 4;
		public const int DrainsFieldID = 5;
		public const int HurtreboundFieldID = 6;
		public const int FuryFieldID = 7;
		public const int BuffdataFieldID = 8;
		/// <summary>
		/// Each flag becomes true when its field is decoded and is otherwise left alone. Serialize
		/// writes every field whether or not its flag is set.
		/// </summary>
		public bool hasTeam;
		public bool hasPosCell;
		public bool hasHurttype;
		public bool hasHurt;
		public bool hasDrains;
		public bool hasHurtrebound;
		public bool hasFury;
		public bool hasBuffdata;
		
public int Team { get; set; }

public int PosCell { get; set; }

public int Hurttype { get; set; }

public int Hurt { get; set; }

public int Drains { get; set; }

public int Hurtrebound { get; set; }

public int Fury { get; set; }

/// <summary>
/// Serialize accepts a null list and then writes no field 8, but both Deserialize methods replace
/// null with an empty list before reading.
/// </summary>
public global::System.Collections.Generic.List<BuffData> Buffdata { get; set; }		
		public static WarData Deserialize(global::System.IO.Stream stream)
		{
			WarData instance = new WarData();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static WarData DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			WarData instance = new WarData();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static WarData Deserialize(byte[] buffer)
		{
			WarData instance = new WarData();
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// This overload reuses the given instance: int fields present in the buffer overwrite, and
		/// BuffData entries are appended after any existing ones.
		/// </summary>
		public static WarData Deserialize(byte[] buffer, WarData instance)
		{
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static WarData Deserialize(global::System.IO.Stream stream, WarData instance)
		{
			// Creating the list up front lets case 66 call Add without a null check; a list that
			// already exists is not cleared.
			if (instance.Buffdata == null)
				instance.Buffdata = new global::System.Collections.Generic.List<BuffData>();
			while (true)
			{
				var i = stream.ReadByte();
				switch (i)
				{
					case -1:
						return instance;
					case 8:
						// Each int is read as a 64-bit varint and truncated to 32 bits, which
						// undoes the sign extension Serialize applies to negative values.
						instance.Team = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasTeam = true;
						continue;
					case 16:
						instance.PosCell = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasPosCell = true;
						continue;
					case 24:
						instance.Hurttype = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasHurttype = true;
						continue;
					case 32:
						instance.Hurt = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasHurt = true;
						continue;
					// Tags 40, 48 and 56 are fields 5, 6 and 7 with varint wire type; for example,
					// (7 << 3) | 0 = 56.
					case 40:
						instance.Drains = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasDrains = true;
						continue;
					case 48:
						instance.Hurtrebound = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasHurtrebound = true;
						continue;
					case 56:
						instance.Fury = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasFury = true;
						continue;
					// Tag 66 is (8 << 3) | 2, field 8 length-delimited. The length prefix that
					// Serialize writes after this tag is not read here;
					// BuffData.DeserializeLengthDelimited reads it.
					case 66:
						instance.Buffdata.Add(BuffData.DeserializeLengthDelimited(stream));
						instance.hasBuffdata = true;
						continue;
					default:
						// Other keys are decoded from this first byte onward and skipped. A field
						// number of 0 is treated as a corrupted stream.
						var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
		}
		
		public static WarData DeserializeLengthDelimited(global::System.IO.Stream stream, WarData instance)
		{
			if (instance.Buffdata == null)
				instance.Buffdata = new global::System.Collections.Generic.List<BuffData>();
			// If the stream is at position 20 after reading a prefix of 12, limit becomes 32 and
			// the loop stops once Position reaches it.
			long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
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
				// Running out of data before limit is an error here, not a normal end.
				int i = stream.ReadByte();
				if (i == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (i)
				{
					case 8:
						instance.Team = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasTeam = true;
						continue;
					case 16:
						instance.PosCell = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasPosCell = true;
						continue;
					case 24:
						instance.Hurttype = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasHurttype = true;
						continue;
					case 32:
						instance.Hurt = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasHurt = true;
						continue;
					case 40:
						instance.Drains = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasDrains = true;
						continue;
					case 48:
						instance.Hurtrebound = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasHurtrebound = true;
						continue;
					case 56:
						instance.Fury = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasFury = true;
						continue;
					case 66:
						instance.Buffdata.Add(BuffData.DeserializeLengthDelimited(stream));
						instance.hasBuffdata = true;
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
		
		public static void Serialize(global::System.IO.Stream stream, WarData instance)
		{
			stream.WriteByte(8);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, ((ulong)(instance.Team)));
			stream.WriteByte(16);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, ((ulong)(instance.PosCell)));
			stream.WriteByte(24);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, ((ulong)(instance.Hurttype)));
			stream.WriteByte(32);
			// The ulong cast sign-extends negative values, so Hurt = -1 goes out as
			// 0xFFFFFFFFFFFFFFFF, a ten-byte varint.
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, ((ulong)(instance.Hurt)));
			stream.WriteByte(40);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, ((ulong)(instance.Drains)));
			stream.WriteByte(48);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, ((ulong)(instance.Hurtrebound)));
			stream.WriteByte(56);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, ((ulong)(instance.Fury)));
			if (instance.Buffdata != null)
			{
				foreach (var BuffdataElm in instance.Buffdata)
				{
					// The tag is written before the element is encoded, so the reader sees tag,
					// length and body in that order.
					stream.WriteByte(66);
					using (var msBuffdata = new global::System.IO.MemoryStream())
					{
						BuffData.Serialize(msBuffdata, BuffdataElm);
						// Only the first Length bytes of the internal buffer belong to this
						// BuffData; the array itself may have spare capacity.
						var buffer = msBuffdata.GetBuffer();
						var length = (int)msBuffdata.Length;
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, ((uint)(length)));
						stream.Write(buffer, 0, length);
					}
				}
			}
		}
		public static byte[] SerializeToBytes(WarData instance)
		{
			using (var ms = new global::System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
	
}
