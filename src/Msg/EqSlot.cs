/*
 * Converts an equipment slot record, a slot number plus an optional nested equipment message, to
 * and from protocol buffer wire bytes. Every read path ends in one of two loops. Deserialize reads
 * keys until the stream runs out. DeserializeLengthDelimited first reads a varint byte count and
 * stops exactly at that boundary, so it suits a message embedded in a larger one. The nested
 * equipment is read through Equiptment's length-delimited reader and written through Equiptment's
 * SerializeToBytes, while the has flags record which fields the readers saw.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
namespace Msg
{
	//装备slot对象
	public class EqSlot
	{
		
		//装备槽
		/// <summary>
		///装备槽
		///</summary>
		public uint Slot { get; set; }

		/// <summary>
		///装备对象
		///</summary>
		public global::Msg.Equiptment Eq { get; set; }

		public EqSlot()
		{
		}

		/// <summary>
		/// Set only by the readers when field 1 appears; Serialize ignores it and always writes
		/// Slot, so a zero slot still goes on the wire.
		/// </summary>
		public bool hasSlot;

		public bool hasEq;

		public const int SlotFieldID = 1;
		public const int EqFieldID = 2;

		public static EqSlot Deserialize(global::System.IO.Stream stream)
		{
			EqSlot instance = new EqSlot();
			Deserialize(stream, instance);
			return instance;
		}

		public static EqSlot DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			EqSlot instance = new EqSlot();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static EqSlot Deserialize(byte[] buffer)
		{
			EqSlot instance = new EqSlot();
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Merges into a caller-supplied instance instead of a fresh one: fields present in the
		/// buffer overwrite, and an existing Eq is filled in place.
		/// </summary>
		public static EqSlot Deserialize(byte[] buffer, EqSlot instance)
		{
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static EqSlot Deserialize(global::System.IO.Stream stream, EqSlot instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					// Key byte 8 is field 1 with varint wire type (1 << 3 | 0); if the field
					// occurs twice, the later value overwrites the earlier one.
					case 8:
						instance.Slot = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSlot = true;
						continue;
					case 18:
						// Reusing an existing Eq merges the new data into it, so its repeated
						// lists keep their earlier entries.
						if(instance.Eq == null)
							instance.Eq = global::Msg.Equiptment.DeserializeLengthDelimited(stream);
						else
							global::Msg.Equiptment.DeserializeLengthDelimited(stream, instance.Eq);
						instance.hasEq = true;
						continue;
				
					default:
						// Keys that match no single known byte, including multi-byte keys and
						// unknown fields, are decoded here and their values skipped, so they are
						// not kept on the instance.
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

		public static EqSlot DeserializeLengthDelimited(global::System.IO.Stream stream, EqSlot instance)
		{
			// The limit is an absolute position: a prefix of 5 with the stream at position 10
			// after it gives a limit of 15, so the stream must support Position.
			long limit = pb::ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if(stream.Position >= limit)
				{
					// Landing beyond the limit means a field value crossed the declared length.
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
						instance.Slot = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSlot = true;
						continue;
					case 18:
						if(instance.Eq == null)
							instance.Eq = global::Msg.Equiptment.DeserializeLengthDelimited(stream);
						else
							global::Msg.Equiptment.DeserializeLengthDelimited(stream, instance.Eq);
						instance.hasEq = true;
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

		public static void Serialize(global::System.IO.Stream stream, EqSlot instance)
		{
			// Example: Slot 3 with no Eq writes just the two bytes 08 03.
			stream.WriteByte(0x8);
			pb::ProtocolParser.WriteUInt32(stream, instance.Slot);
			if (instance.Eq != null)
			{
				stream.WriteByte(0x12);
				// The nested message is serialized first because its byte length has to be written
				// before its content.
				byte[] buffer_Eq = global::Msg.Equiptment.SerializeToBytes(instance.Eq);
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer_Eq.Length);
				stream.Write(buffer_Eq, 0, buffer_Eq.Length);
			}
		}

		public static byte[] SerializeToBytes(EqSlot instance)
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
