/*
 * Converts a formation, an id plus a repeated list of slot records, to and from protocol buffer
 * wire bytes. Reading either runs until the stream ends or stops at a varint length prefix. Each
 * key 18 appends one slot decoded by FormatSlot's length-delimited reader, which in turn decodes
 * that slot's properties. Writing emits the id, then each slot with its own length prefix, so the
 * data nests as Formation, then FormatSlot, then SlotProperty.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
namespace Msg
{
	//阵型对象
	public class Formation
	{
		
		//阵型id
		/// <summary>
		///阵型id
		///</summary>
		public uint Id { get; set; }

		/// <summary>
		///每个slot的信息
		///</summary>
		public List<FormatSlot> Slot { get; set; }

		public Formation()
		{
		}

		public bool hasId;

		/// <summary>
		/// Becomes true once at least one slot has been read; Serialize does not look at it.
		/// </summary>
		public bool hasSlot;

		public const int IdFieldID = 1;
		public const int SlotFieldID = 2;

		public static Formation Deserialize(global::System.IO.Stream stream)
		{
			Formation instance = new Formation();
			Deserialize(stream, instance);
			return instance;
		}

		public static Formation DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			Formation instance = new Formation();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static Formation Deserialize(byte[] buffer)
		{
			Formation instance = new Formation();
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static Formation Deserialize(byte[] buffer, Formation instance)
		{
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static Formation Deserialize(global::System.IO.Stream stream, Formation instance)
		{
			// Creating the list up front means a formation with no slots still reads back as an
			// empty list, not null.
			if(instance.Slot == null)
				instance.Slot = new List<global::Msg.FormatSlot>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					case 8:
						instance.Id = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					// Key 18 is field 2 with length-delimited wire type; slots keep their order
					// from the wire.
					case 18:
						instance.Slot.Add(global::Msg.FormatSlot.DeserializeLengthDelimited(stream));
						instance.hasSlot = true;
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

		public static Formation DeserializeLengthDelimited(global::System.IO.Stream stream, Formation instance)
		{
			if(instance.Slot == null)
				instance.Slot = new List<global::Msg.FormatSlot>();
			// All nested slots must end exactly at this limit; a slot whose own length runs past
			// it triggers the exception below.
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
						instance.Id = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					case 18:
						instance.Slot.Add(global::Msg.FormatSlot.DeserializeLengthDelimited(stream));
						instance.hasSlot = true;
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

		public static void Serialize(global::System.IO.Stream stream, Formation instance)
		{
			stream.WriteByte(0x8);
			pb::ProtocolParser.WriteUInt32(stream, instance.Id);
			// A null list and an empty list both write nothing after the id, and both read back as
			// an empty list.
			if (instance.Slot != null)
			{
				
				foreach(var element in instance.Slot)
				{
					// 0x12 is key 18, field 2 with wire type 2, matching the case the readers
					// test.
					stream.WriteByte(0x12);
					using (var ms = new global::System.IO.MemoryStream())
					{
						global::Msg.FormatSlot.Serialize(ms, element);
						uint length = (uint)ms.Length;
						pb::ProtocolParser.WriteUInt32(stream, length);
						stream.Write(ms.GetBuffer(), 0, (int)length);
					}
				}
			}
		}

		public static byte[] SerializeToBytes(Formation instance)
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
