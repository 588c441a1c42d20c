/*
 * Converts a slot property, three unsigned numbers for type, level and experience, to and from
 * protocol buffer wire bytes. It has no nested messages. Reading only dispatches on the three
 * varint keys 8, 16 and 24 and skips any other field. Writing emits all three fields every time.
 * FormatSlot reads each property through DeserializeLengthDelimited and writes each one through
 * Serialize.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
namespace Msg
{
	//槽属性对象
	public class SlotProperty
	{
		
		//类型
		/// <summary>
		///类型
		///</summary>
		public uint Type { get; set; }

		/// <summary>
		///等级
		///</summary>
		public uint Lv { get; set; }

		/// <summary>
		///经验值
		///</summary>
		public uint Exp { get; set; }

		public SlotProperty()
		{
		}

		/// <summary>
		/// Set only by the readers; because Serialize always writes all three fields, a zero value
		/// read back still has its flag set to true.
		/// </summary>
		public bool hasType;

		public bool hasLv;

		public bool hasExp;

		public const int TypeFieldID = 1;
		public const int LvFieldID = 2;
		public const int ExpFieldID = 3;

		public static SlotProperty Deserialize(global::System.IO.Stream stream)
		{
			SlotProperty instance = new SlotProperty();
			Deserialize(stream, instance);
			return instance;
		}

		public static SlotProperty DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			SlotProperty instance = new SlotProperty();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static SlotProperty Deserialize(byte[] buffer)
		{
			SlotProperty instance = new SlotProperty();
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static SlotProperty Deserialize(byte[] buffer, SlotProperty instance)
		{
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads until the stream ends, so a stream holding more than one message is consumed
		/// entirely, with later fields overwriting earlier ones.
		/// </summary>
		public static SlotProperty Deserialize(global::System.IO.Stream stream, SlotProperty instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					case 8:
						instance.Type = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasType = true;
						continue;
					case 16:
						instance.Lv = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasLv = true;
						continue;
					case 24:
						instance.Exp = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasExp = true;
						continue;
				
					default:
						// Unknown fields are read past and discarded.
						var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						
						pb::ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}

		public static SlotProperty DeserializeLengthDelimited(global::System.IO.Stream stream, SlotProperty instance)
		{
			// The stream must report Position, because the end of the message is tracked as an
			// absolute offset.
			long limit = pb::ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if(stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new global::System.InvalidOperationException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					case 8:
						instance.Type = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasType = true;
						continue;
					case 16:
						instance.Lv = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasLv = true;
						continue;
					case 24:
						instance.Exp = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasExp = true;
						continue;
				
					default:
						var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						
						pb::ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}

		public static void Serialize(global::System.IO.Stream stream, SlotProperty instance)
		{
			// Example: Type 1, Lv 2, Exp 300 gives 08 01 10 02 18 AC 02, since 300 needs two
			// varint bytes.
			stream.WriteByte(0x8);
			pb::ProtocolParser.WriteUInt32(stream, instance.Type);
			stream.WriteByte(0x10);
			pb::ProtocolParser.WriteUInt32(stream, instance.Lv);
			stream.WriteByte(0x18);
			pb::ProtocolParser.WriteUInt32(stream, instance.Exp);
		}

		/// <summary>
		/// Returns a copy sized to the written data; a default instance still yields 08 00 10 00 18
		/// 00.
		/// </summary>
		public static byte[] SerializeToBytes(SlotProperty instance)
		{
			using (var ms = new global::System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
}

#endregion
#pragma warning restore 1591, 0612, 3021
