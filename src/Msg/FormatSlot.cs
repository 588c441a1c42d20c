/*
 * Converts one formation slot, made of a slot number, an id and a repeated list of slot property
 * messages, to and from protocol buffer wire bytes. Both reading loops make sure the Value list
 * exists, then dispatch on the key byte. Each property is read through SlotProperty's
 * length-delimited reader and appended. Serialize writes the two scalars, then each property under
 * key 0x1a with its own length prefix. Formation holds a list of these and reads each one through
 * DeserializeLengthDelimited.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
namespace Msg
{
	//阵型装备槽
	public class FormatSlot
	{
		
		//slot
		/// <summary>
		///slot
		///</summary>
		public uint Slot { get; set; }

		/// <summary>
		///装备id 藏品id
		///</summary>
		public uint Id { get; set; }

		/// <summary>
		///属性列表
		///0===hp血量；1===atk攻击力；2===def防御力
		///</summary>
		public List<SlotProperty> Value { get; set; }

		public FormatSlot()
		{
		}

		public bool hasSlot;

		public bool hasId;

		/// <summary>
		/// Turns true on the first property read; input with no properties leaves it false and the
		/// list empty.
		/// </summary>
		public bool hasValue;

		public const int SlotFieldID = 1;
		public const int IdFieldID = 2;
		public const int ValueFieldID = 3;

		public static FormatSlot Deserialize(global::System.IO.Stream stream)
		{
			FormatSlot instance = new FormatSlot();
			Deserialize(stream, instance);
			return instance;
		}

		public static FormatSlot DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			FormatSlot instance = new FormatSlot();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static FormatSlot Deserialize(byte[] buffer)
		{
			FormatSlot instance = new FormatSlot();
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Properties already in Value stay, and newly read ones are appended after them.
		/// </summary>
		public static FormatSlot Deserialize(byte[] buffer, FormatSlot instance)
		{
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static FormatSlot Deserialize(global::System.IO.Stream stream, FormatSlot instance)
		{
			if(instance.Value == null)
				instance.Value = new List<global::Msg.SlotProperty>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					// Keys 8 and 16 are fields 1 and 2 as varints; key 26 is field 3,
					// length-delimited.
					case 8:
						instance.Slot = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSlot = true;
						continue;
					case 16:
						instance.Id = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					case 26:
						instance.Value.Add(global::Msg.SlotProperty.DeserializeLengthDelimited(stream));
						instance.hasValue = true;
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

		public static FormatSlot DeserializeLengthDelimited(global::System.IO.Stream stream, FormatSlot instance)
		{
			if(instance.Value == null)
				instance.Value = new List<global::Msg.SlotProperty>();
			// A prefix of 0 makes the limit equal the current position, so the loop ends at once
			// with the scalars left unchanged and an empty Value list.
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
				// The limit has not been reached yet, so running out of stream here means the data
				// was cut short.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					case 8:
						instance.Slot = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSlot = true;
						continue;
					case 16:
						instance.Id = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					case 26:
						instance.Value.Add(global::Msg.SlotProperty.DeserializeLengthDelimited(stream));
						instance.hasValue = true;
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

		public static void Serialize(global::System.IO.Stream stream, FormatSlot instance)
		{
			// Example: Slot 1, Id 7 and an empty Value list produce 08 01 10 07.
			stream.WriteByte(0x8);
			pb::ProtocolParser.WriteUInt32(stream, instance.Slot);
			stream.WriteByte(0x10);
			pb::ProtocolParser.WriteUInt32(stream, instance.Id);
			if (instance.Value != null)
			{
				
				foreach(var element in instance.Value)
				{
					stream.WriteByte(0x1a);
					using (var ms = new global::System.IO.MemoryStream())
					{
						global::Msg.SlotProperty.Serialize(ms, element);
						uint length = (uint)ms.Length;
						pb::ProtocolParser.WriteUInt32(stream, length);
						// Only the first length bytes of the possibly larger internal buffer are
						// copied.
						stream.Write(ms.GetBuffer(), 0, (int)length);
					}
				}
			}
		}

		public static byte[] SerializeToBytes(FormatSlot instance)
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
