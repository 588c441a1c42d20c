/*
 * Defines message types that read and write themselves in the Protocol Buffers wire format through
 * the SilentOrbit ProtocolParser helpers. Each class pairs its properties with has-flags and
 * field-number constants. It offers static Deserialize overloads for a whole stream, for a byte
 * array, or for merging into an existing instance, plus a DeserializeLengthDelimited pair that
 * reads one varint-prefixed message, and Serialize/SerializeToBytes. Every overload ends up in one
 * of two loops that dispatch on the first key byte and skip unknown fields. ExSections nests
 * ExSection by writing each as a length-prefixed record and reading it back through
 * ExSection.DeserializeLengthDelimited, so the two classes must agree on that framing.
 */
namespace Msg
{
	
	
	#region TimeRmbPrize
	/// <summary>
	/// Message with a single unsigned field, number 1, carried as a varint.
	/// </summary>
	public class TimeRmbPrize
	{
		
		/// <summary>
		/// Value of field 1; ReadUInt32 and WriteUInt32 carry it as a varint of one to five bytes.
		/// </summary>
		public uint Id {get; set;}
		/// <summary>
		/// Field number used to build the key byte: 1 &lt;&lt; 3 | 0 (varint wire type) = 8, the
		/// value matched in the switch below.
		/// </summary>
		public const int IdFieldID = 1;
		
		#region Implementation
		/// <summary>
		/// Set only by the deserializers when field 1 is seen; Serialize never reads it, so Id is
		/// written even when this is false.
		/// </summary>
		public bool hasId;
		/// <summary>
		/// Reads a message that runs to the end of the stream into a fresh instance.
		/// </summary>
		public static TimeRmbPrize Deserialize(System.IO.Stream stream)
		{
			TimeRmbPrize instance = new TimeRmbPrize();
			Deserialize(stream, instance);
			return instance;
		}

		/// <summary>
		/// Reads one message prefixed by its varint byte length into a fresh instance, leaving the
		/// stream just after that message.
		/// </summary>
		public static TimeRmbPrize DeserializeLengthDelimited(System.IO.Stream stream)
		{
			TimeRmbPrize instance = new TimeRmbPrize();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		/// <summary>
		/// Treats the whole buffer as one message with no length prefix; an empty buffer yields Id
		/// 0 with hasId false.
		/// </summary>
		public static TimeRmbPrize Deserialize(byte[] buffer)
		{
			TimeRmbPrize instance = new TimeRmbPrize();
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Merges the buffer into the given instance and returns that same object: fields present
		/// in the buffer overwrite, absent ones keep their earlier values.
		/// </summary>
		public static TimeRmbPrize Deserialize(byte[] buffer, TimeRmbPrize instance)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Loops one key at a time; end of stream at a key boundary is the normal way out and ends
		/// the message without error.
		/// </summary>
		public static TimeRmbPrize Deserialize(System.IO.Stream stream, TimeRmbPrize instance)
		{
			while (true)
			{
				// The key is taken as one byte because every known field number here is 15 or
				// less, and such keys fit in a single byte.
				int key = stream.ReadByte();
				if (key == -1)
					break;
				switch(key)
				{
					// Key 8 is field 1 with wire type 0 (varint); if field 1 appears twice, the
					// later value overwrites the earlier one.
					case 8:
					{
						instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					}
					default:
						// Unknown or multi-byte keys land here: ReadKey finishes decoding from the
						// byte already consumed, then SkipKey jumps over the value according to
						// its wire type, so fields this class does not know are passed over.
						var k = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						// Field number 0 is never valid in the format, so it signals misaligned or
						// corrupt input rather than an unknown field.
						if (k.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, k);
						continue;
				}
			}
			return instance;
		}

		public static TimeRmbPrize DeserializeLengthDelimited(System.IO.Stream stream, TimeRmbPrize instance)
		{
			// The prefix is the body length in bytes; adding Position turns it into an absolute
			// end offset. Example: bytes 03 08 AC 02 give length 3, Position 1 after the prefix,
			// end offset 4.
			long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			// Reading stops once Position reaches the end offset, so any following message in the
			// same stream is left unread.
			while (stream.Position < length)
			{
				int key = stream.ReadByte();
				// Unlike the plain loop, running out of data before the declared length is reached
				// is an error.
				if (key == -1)
					throw new global::System.IO.EndOfStreamException();
				switch(key)
				{
					case 8:
					{
						instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					}
					default:
						var k = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, k);
						continue;
				}
			}

			// A value that straddles the end offset leaves Position past it; with prefix 02 before
			// 08 AC 02 the end is 3, but reading 300 leaves Position at 4, so this throws.
			if (stream.Position != length)
				throw new global::System.InvalidOperationException("Read past max limit");
			return instance;
		}

		/// <summary>
		/// Writes key 8 then the varint with no length prefix; Id 300 becomes 08 AC 02 and Id 0
		/// still becomes 08 00, since hasId is not consulted.
		/// </summary>
		public static void Serialize(System.IO.Stream stream, TimeRmbPrize instance)
		{
			stream.WriteByte(8);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
		}

		/// <summary>
		/// ToArray copies only the written bytes, so the result is exactly the message and can go
		/// straight back into Deserialize(byte[]).
		/// </summary>
		public static byte[] SerializeToBytes(TimeRmbPrize instance)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		#endregion
	}
	#endregion	
	
	#region CancelFight
	/// <summary>
	/// Same single-varint layout as TimeRmbPrize, with field 1 named Slot.
	/// </summary>
	public class CancelFight
	{
		
		/// <summary>
		/// Field 1 value; stays 0 when the field is absent on read.
		/// </summary>
		public uint Slot {get; set;}
		public const int SlotFieldID = 1;
		
		#region Implementation
		/// <summary>
		/// True only after a deserializer reads key 8; Serialize writes Slot regardless.
		/// </summary>
		public bool hasSlot;
		public static CancelFight Deserialize(System.IO.Stream stream)
		{
			CancelFight instance = new CancelFight();
			Deserialize(stream, instance);
			return instance;
		}

		public static CancelFight DeserializeLengthDelimited(System.IO.Stream stream)
		{
			CancelFight instance = new CancelFight();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		/// <summary>
		/// Whole-buffer read with no length prefix; a fresh instance is filled.
		/// </summary>
		public static CancelFight Deserialize(byte[] buffer)
		{
			CancelFight instance = new CancelFight();
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static CancelFight Deserialize(byte[] buffer, CancelFight instance)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// End of stream at a key boundary finishes the message; repeated field 1 keeps the last
		/// value.
		/// </summary>
		public static CancelFight Deserialize(System.IO.Stream stream, CancelFight instance)
		{
			while (true)
			{
				int key = stream.ReadByte();
				if (key == -1)
					break;
				switch(key)
				{
					// Key 8 = field 1, varint.
					case 8:
					{
						instance.Slot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasSlot = true;
						continue;
					}
					default:
						// Any other key is decoded in full and its value skipped.
						var k = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, k);
						continue;
				}
			}
			return instance;
		}

		public static CancelFight DeserializeLengthDelimited(System.IO.Stream stream, CancelFight instance)
		{
			// End offset = length prefix + Position after the prefix, so the stream must be able
			// to report Position.
			long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while (stream.Position < length)
			{
				int key = stream.ReadByte();
				if (key == -1)
					throw new global::System.IO.EndOfStreamException();
				switch(key)
				{
					case 8:
					{
						instance.Slot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasSlot = true;
						continue;
					}
					default:
						var k = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, k);
						continue;
				}
			}

			// Throws if a field value ran past the declared length.
			if (stream.Position != length)
				throw new global::System.InvalidOperationException("Read past max limit");
			return instance;
		}

		public static void Serialize(System.IO.Stream stream, CancelFight instance)
		{
			// Key 8 for field 1; for example Slot 2 serializes as 08 02.
			stream.WriteByte(8);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Slot);
		}

		public static byte[] SerializeToBytes(CancelFight instance)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		#endregion
	}
	#endregion	
	
	#region Mysection
	/// <summary>
	/// Message of six fields: a string in field 1 and five uint varints in fields 2 to 6.
	/// </summary>
	public class Mysection
	{
		
		/// <summary>
		/// Field 1, read with ReadString and written as UTF-8 bytes behind a varint length; null
		/// means it is left out on write.
		/// </summary>
		public string _Id {get; set;}
		public const int _IdFieldID = 1;
		
		/// <summary>
		/// Keys follow field * 8 + wire type: field 2 as a varint is 16, field 3 is 24, and so on
		/// up to field 6 at 48.
		/// </summary>
		public uint PlayerId {get; set;}
		public const int PlayerIdFieldID = 2;
		
		public uint CurSection {get; set;}
		public const int CurSectionFieldID = 3;
		
		public uint CurPoint {get; set;}
		public const int CurPointFieldID = 4;
		
		public uint CurState {get; set;}
		public const int CurStateFieldID = 5;
		
		public uint CurPoints {get; set;}
		public const int CurPointsFieldID = 6;
		
		#region Implementation
		/// <summary>
		/// Has-flags record which fields deserialization saw; they are only ever set, never
		/// cleared, and Serialize does not read them.
		/// </summary>
		public bool has_Id;
		public bool hasPlayerId;
		public bool hasCurSection;
		public bool hasCurPoint;
		public bool hasCurState;
		public bool hasCurPoints;
		public static Mysection Deserialize(System.IO.Stream stream)
		{
			Mysection instance = new Mysection();
			Deserialize(stream, instance);
			return instance;
		}

		/// <summary>
		/// Length-prefixed read into a fresh instance; the stream is left just after this message.
		/// </summary>
		public static Mysection DeserializeLengthDelimited(System.IO.Stream stream)
		{
			Mysection instance = new Mysection();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static Mysection Deserialize(byte[] buffer)
		{
			Mysection instance = new Mysection();
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Merges into the given instance; has-flags already true stay true even if the buffer
		/// lacks those fields.
		/// </summary>
		public static Mysection Deserialize(byte[] buffer, Mysection instance)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// If a field number repeats in the input, the last occurrence wins.
		/// </summary>
		public static Mysection Deserialize(System.IO.Stream stream, Mysection instance)
		{
			while (true)
			{
				int key = stream.ReadByte();
				if (key == -1)
					break;
				switch(key)
				{
					// Key 10 = field 1 with wire type 2 (length-delimited), the form strings use.
					case 10:
					{
						instance._Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						continue;
					}
					case 16:
					{
						instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						continue;
					}
					case 24:
					{
						instance.CurSection = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasCurSection = true;
						continue;
					}
					case 32:
					{
						instance.CurPoint = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasCurPoint = true;
						continue;
					}
					case 40:
					{
						instance.CurState = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasCurState = true;
						continue;
					}
					case 48:
					{
						instance.CurPoints = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasCurPoints = true;
						continue;
					}
					default:
						var k = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, k);
						continue;
				}
			}
			return instance;
		}

		public static Mysection DeserializeLengthDelimited(System.IO.Stream stream, Mysection instance)
		{
			// Absolute end offset of this message, computed from the varint prefix and the current
			// Position.
			long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while (stream.Position < length)
			{
				int key = stream.ReadByte();
				if (key == -1)
					throw new global::System.IO.EndOfStreamException();
				switch(key)
				{
					case 10:
					{
						instance._Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						continue;
					}
					case 16:
					{
						instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						continue;
					}
					case 24:
					{
						instance.CurSection = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasCurSection = true;
						continue;
					}
					case 32:
					{
						instance.CurPoint = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasCurPoint = true;
						continue;
					}
					case 40:
					{
						instance.CurState = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasCurState = true;
						continue;
					}
					case 48:
					{
						instance.CurPoints = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasCurPoints = true;
						continue;
					}
					default:
						var k = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, k);
						continue;
				}
			}

			// Catches a field whose value crossed the declared end.
			if (stream.Position != length)
				throw new global::System.InvalidOperationException("Read past max limit");
			return instance;
		}

		public static void Serialize(System.IO.Stream stream, Mysection instance)
		{
			// The string is the only field that can be left out, and only when null; for example
			// "ab" is written as 0A 02 61 62.
			if (instance._Id != null)
			{
				stream.WriteByte(10);
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
			}
			// The five uint fields are always written in field order, zeros included, so a message
			// with nothing set is ten bytes: five keys, each followed by 00.
			stream.WriteByte(16);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);
			stream.WriteByte(24);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.CurSection);
			stream.WriteByte(32);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.CurPoint);
			stream.WriteByte(40);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.CurState);
			stream.WriteByte(48);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.CurPoints);
		}

		/// <summary>
		/// Serializes into a memory stream and returns a copy of just the written bytes.
		/// </summary>
		public static byte[] SerializeToBytes(Mysection instance)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		#endregion
	}
	#endregion	
	
	#region ExSection
	/// <summary>
	/// Message with a string id, three uint fields, a repeated uint list in field 5 and a final
	/// uint in field 6; ExSections carries a list of these.
	/// </summary>
	public class ExSection
	{
		
		public string _Id {get; set;}
		public const int _IdFieldID = 1;
		
		public uint PlayerId {get; set;}
		public const int PlayerIdFieldID = 2;
		
		public uint Sid {get; set;}
		public const int SidFieldID = 3;
		
		public uint SectionId {get; set;}
		public const int SectionIdFieldID = 4;
		
		/// <summary>
		/// Repeated field 5; each element travels as its own key 40 followed by a varint.
		/// </summary>
		public System.Collections.Generic.List<uint> Points { get; set; }
		public const int PointsFieldID = 5;
		
		public uint BossNum {get; set;}
		public const int BossNumFieldID = 6;
		
		#region Implementation
		public bool has_Id;
		public bool hasPlayerId;
		public bool hasSid;
		public bool hasSectionId;
		/// <summary>
		/// Set once at least one element of field 5 has been read; stays false for an empty list.
		/// </summary>
		public bool hasPoints;
		public bool hasBossNum;
		public static ExSection Deserialize(System.IO.Stream stream)
		{
			ExSection instance = new ExSection();
			Deserialize(stream, instance);
			return instance;
		}

		public static ExSection DeserializeLengthDelimited(System.IO.Stream stream)
		{
			ExSection instance = new ExSection();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ExSection Deserialize(byte[] buffer)
		{
			ExSection instance = new ExSection();
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ExSection Deserialize(byte[] buffer, ExSection instance)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads to end of stream; scalar fields overwrite, while list elements are appended.
		/// </summary>
		public static ExSection Deserialize(System.IO.Stream stream, ExSection instance)
		{
			// The list is created before the loop so case 40 can append, and only when null, so
			// deserializing into an existing instance adds to its old entries instead of replacing
			// them.
			if(instance.Points == null)
				instance.Points = new System.Collections.Generic.List<uint>();
			while (true)
			{
				int key = stream.ReadByte();
				if (key == -1)
					break;
				switch(key)
				{
					case 10:
					{
						instance._Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						continue;
					}
					case 16:
					{
						instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						continue;
					}
					case 24:
					{
						instance.Sid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasSid = true;
						continue;
					}
					case 32:
					{
						instance.SectionId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasSectionId = true;
						continue;
					}
					case 40:
					{
						// Each key 40 (field 5, varint) adds one element; the list [3, 7] arrives
						// as 28 03 28 07.
						instance.Points.Add(global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream));
						instance.hasPoints = true;
						continue;
					}
					case 48:
					{
						instance.BossNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasBossNum = true;
						continue;
					}
					default:
						var k = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, k);
						continue;
				}
			}
			return instance;
		}

		public static ExSection DeserializeLengthDelimited(System.IO.Stream stream, ExSection instance)
		{
			// Same null check as the plain loop; it must come before the loop because case 40
			// calls Add.
			if(instance.Points == null)
				instance.Points = new System.Collections.Generic.List<uint>();
			// End offset for this nested or standalone message; ExSections relies on this to stop
			// at each record's end.
			long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while (stream.Position < length)
			{
				int key = stream.ReadByte();
				if (key == -1)
					throw new global::System.IO.EndOfStreamException();
				switch(key)
				{
					case 10:
					{
						instance._Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						continue;
					}
					case 16:
					{
						instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						continue;
					}
					case 24:
					{
						instance.Sid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasSid = true;
						continue;
					}
					case 32:
					{
						instance.SectionId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasSectionId = true;
						continue;
					}
					case 40:
					{
						instance.Points.Add(global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream));
						instance.hasPoints = true;
						continue;
					}
					case 48:
					{
						instance.BossNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasBossNum = true;
						continue;
					}
					default:
						var k = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, k);
						continue;
				}
			}

			// Throws when a value ran past the declared end.
			if (stream.Position != length)
				throw new global::System.InvalidOperationException("Read past max limit");
			return instance;
		}

		public static void Serialize(System.IO.Stream stream, ExSection instance)
		{
			if (instance._Id != null)
			{
				stream.WriteByte(10);
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
			}
			stream.WriteByte(16);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);
			stream.WriteByte(24);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Sid);
			stream.WriteByte(32);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.SectionId);
			// A null list writes nothing; otherwise each element gets its own key, in list order,
			// which is the order the readers append them.
			if (instance.Points != null)
			{
				foreach (var i in instance.Points)
				{
					stream.WriteByte(40);
					global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, i);
				}
			}
			// BossNum comes after the list, keeping the fields in ascending number order.
			stream.WriteByte(48);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.BossNum);
		}

		public static byte[] SerializeToBytes(ExSection instance)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		#endregion
	}
	#endregion	
	
	#region ExSections
	/// <summary>
	/// Wraps a repeated field 1 whose elements are whole ExSection messages.
	/// </summary>
	public class ExSections
	{
		
		/// <summary>
		/// Each element is a complete ExSection encoded as length-delimited field 1.
		/// </summary>
		public System.Collections.Generic.List<ExSection> Sections { get; set; }
		public const int SectionsFieldID = 1;
		
		#region Implementation
		public bool hasSections;
		public static ExSections Deserialize(System.IO.Stream stream)
		{
			ExSections instance = new ExSections();
			Deserialize(stream, instance);
			return instance;
		}

		public static ExSections DeserializeLengthDelimited(System.IO.Stream stream)
		{
			ExSections instance = new ExSections();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ExSections Deserialize(byte[] buffer)
		{
			ExSections instance = new ExSections();
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ExSections Deserialize(byte[] buffer, ExSections instance)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ExSections Deserialize(System.IO.Stream stream, ExSections instance)
		{
			// Created before reading so case 10 can add; existing entries are kept when merging
			// into an instance.
			if(instance.Sections == null)
				instance.Sections = new System.Collections.Generic.List<ExSection>();
			while (true)
			{
				int key = stream.ReadByte();
				if (key == -1)
					break;
				switch(key)
				{
					case 10:
					{
						// Key 10 is field 1 length-delimited; ExSection.DeserializeLengthDelimited
						// reads the length prefix and stops at the nested message's end, so this
						// loop resumes at the next outer key.
						instance.Sections.Add(ExSection.DeserializeLengthDelimited(stream));
						instance.hasSections = true;
						continue;
					}
					default:
						var k = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, k);
						continue;
				}
			}
			return instance;
		}

		public static ExSections DeserializeLengthDelimited(System.IO.Stream stream, ExSections instance)
		{
			if(instance.Sections == null)
				instance.Sections = new System.Collections.Generic.List<ExSection>();
			// Outer end offset; the nested reads below advance Position toward it.
			long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while (stream.Position < length)
			{
				int key = stream.ReadByte();
				if (key == -1)
					throw new global::System.IO.EndOfStreamException();
				switch(key)
				{
					case 10:
					{
						// The nested read checks its own end; if a nested record runs past the
						// outer end offset, the check after the loop throws.
						instance.Sections.Add(ExSection.DeserializeLengthDelimited(stream));
						instance.hasSections = true;
						continue;
					}
					default:
						var k = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, k);
						continue;
				}
			}

			// Throws when the last nested record crossed the outer end.
			if (stream.Position != length)
				throw new global::System.InvalidOperationException("Read past max limit");
			return instance;
		}

		public static void Serialize(System.IO.Stream stream, ExSections instance)
		{
			if (instance.Sections != null)
			{
				// Each nested message is serialized to a scratch stream first, because its byte
				// length must be written before its body.
				foreach (var i in instance.Sections)
				{
					stream.WriteByte(10);
					using (var msi = new System.IO.MemoryStream())
					{
						ExSection.Serialize(msi, i);
						// The length is known only after serializing; an ExSection with null _Id,
						// no Points and zero uints is 8 bytes (keys 16, 24, 32, 48, each with 00),
						// so its record is 0A 08 followed by those 8 bytes.
						uint size = (uint)msi.Length;
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, size);
						// GetBuffer returns the internal array, which can be longer than the data,
						// so only the first size bytes are copied out.
						stream.Write(msi.GetBuffer(), 0, (int)size);
					}
				}
			}
		}

		/// <summary>
		/// With a null or empty Sections list the result is an empty array.
		/// </summary>
		public static byte[] SerializeToBytes(ExSections instance)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		#endregion
	}
	#endregion	
	
	#region EnterMap
	/// <summary>
	/// Same one-field varint layout as TimeRmbPrize, with field 1 named Id.
	/// </summary>
	public class EnterMap
	{
		
		/// <summary>
		/// Field 1 value; 0 when absent on read.
		/// </summary>
		public uint Id {get; set;}
		public const int IdFieldID = 1;
		
		#region Implementation
		/// <summary>
		/// Set only when a deserializer reads key 8.
		/// </summary>
		public bool hasId;
		public static EnterMap Deserialize(System.IO.Stream stream)
		{
			EnterMap instance = new EnterMap();
			Deserialize(stream, instance);
			return instance;
		}

		public static EnterMap DeserializeLengthDelimited(System.IO.Stream stream)
		{
			EnterMap instance = new EnterMap();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static EnterMap Deserialize(byte[] buffer)
		{
			EnterMap instance = new EnterMap();
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static EnterMap Deserialize(byte[] buffer, EnterMap instance)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// End of stream at a key boundary finishes the message; unknown keys are skipped.
		/// </summary>
		public static EnterMap Deserialize(System.IO.Stream stream, EnterMap instance)
		{
			while (true)
			{
				int key = stream.ReadByte();
				if (key == -1)
					break;
				switch(key)
				{
					// Key 8 = field 1, varint; the last occurrence wins.
					case 8:
					{
						instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					}
					default:
						var k = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, k);
						continue;
				}
			}
			return instance;
		}

		public static EnterMap DeserializeLengthDelimited(System.IO.Stream stream, EnterMap instance)
		{
			// End offset from the varint prefix plus Position; needs a stream that reports
			// Position.
			long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while (stream.Position < length)
			{
				int key = stream.ReadByte();
				if (key == -1)
					throw new global::System.IO.EndOfStreamException();
				switch(key)
				{
					case 8:
					{
						instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					}
					default:
						var k = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, k);
						continue;
				}
			}

			// Throws if the field value crossed the declared end.
			if (stream.Position != length)
				throw new global::System.InvalidOperationException("Read past max limit");
			return instance;
		}

		public static void Serialize(System.IO.Stream stream, EnterMap instance)
		{
			// Always written; for example Id 1 becomes 08 01.
			stream.WriteByte(8);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
		}

		/// <summary>
		/// Returns exactly the written bytes, with no length prefix.
		/// </summary>
		public static byte[] SerializeToBytes(EnterMap instance)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		#endregion
	}
	#endregion	
}
