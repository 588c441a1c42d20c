/*
 * Reads and writes a message in the Protocol Buffers wire format with two unsigned varint fields,
 * Damage and Slot, and a repeated nested ItemList field. Every stream and byte-array entry point
 * feeds one of two decoding loops. One loop runs to end of stream and the other stops at a
 * boundary set by a varint length prefix. Each decoded field sets its has-flag, but Serialize
 * ignores the flags and always writes Damage and Slot.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code
#endregion
#pragma warning restore 1591, 0612, 3021, 8981
namespace Msg
{
	
	public class BossFinish
	{
		public BossFinish(){}		
		public const int DamageFieldID = 1;
		public const int SlotFieldID = 2;
		public const int ItemsFieldID = 3;
		/// <summary>
		/// These flags become true when their field is read and nothing here clears them, so
		/// decoding into a reused instance keeps earlier flags.
		/// </summary>
		public bool hasDamage;
		public bool hasSlot;
		public bool hasItems;
		
public uint Damage { get; set; }

public uint Slot { get; set; }

public global::System.Collections.Generic.List<ItemList> Items { get; set; }		
		public static BossFinish Deserialize(global::System.IO.Stream stream)
		{
			BossFinish instance = new BossFinish();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static BossFinish DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			BossFinish instance = new BossFinish();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static BossFinish Deserialize(byte[] buffer)
		{
			BossFinish instance = new BossFinish();
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static BossFinish Deserialize(byte[] buffer, BossFinish instance)
		{
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static BossFinish Deserialize(global::System.IO.Stream stream, BossFinish instance)
		{
			// Items must exist before case 26 appends to it; a list that already exists is kept,
			// not cleared.
			if (instance.Items == null)
				instance.Items = new global::System.Collections.Generic.List<ItemList>();
			while (true)
			{
				var i = stream.ReadByte();
				switch (i)
				{
					case -1:
						return instance;
					// Tag 8 is field 1 with varint wire type ((1 << 3) | 0), 16 is field 2 varint,
					// and 26 is field 3 length-delimited ((3 << 3) | 2). A repeated scalar tag
					// overwrites the earlier value.
					case 8:
						instance.Damage = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasDamage = true;
						continue;
					case 16:
						instance.Slot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasSlot = true;
						continue;
					case 26:
						instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
						instance.hasItems = true;
						continue;
					default:
						// Any unmatched tag, including a multi-byte key, is decoded starting from
						// the byte already read. Field 0 is rejected and every other unknown field
						// is skipped by its wire type.
						var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
		}
		
		public static BossFinish DeserializeLengthDelimited(global::System.IO.Stream stream, BossFinish instance)
		{
			if (instance.Items == null)
				instance.Items = new global::System.Collections.Generic.List<ItemList>();
			// The prefix plus the position after reading it gives the absolute end. With a prefix
			// of 5 read from position 0, Position is 1 and limit is 6, so the stream must support
			// Position.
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
				int i = stream.ReadByte();
				if (i == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (i)
				{
					case 8:
						instance.Damage = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasDamage = true;
						continue;
					case 16:
						instance.Slot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasSlot = true;
						continue;
					case 26:
						instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
						instance.hasItems = true;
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
		
		public static void Serialize(global::System.IO.Stream stream, BossFinish instance)
		{
			// Damage and Slot are written even when they are zero or their has-flags are false.
			stream.WriteByte(8);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Damage);
			stream.WriteByte(16);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Slot);
			if (instance.Items != null)
			{
				foreach (var itemElm in instance.Items)
				{
					stream.WriteByte(26);
					// Each item is encoded into a scratch stream first, because its length prefix
					// has to precede its bytes.
					using (var msItems = new global::System.IO.MemoryStream())
					{
						ItemList.Serialize(msItems, itemElm);
						// GetBuffer returns the underlying array, which can be longer than the
						// data, so only Length bytes are copied out.
						var buffer = msItems.GetBuffer();
						var length = (int)msItems.Length;
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, ((uint)(length)));
						stream.Write(buffer, 0, length);
					}
				}
			}
		}
		public static byte[] SerializeToBytes(BossFinish instance)
		{
			using (var ms = new global::System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
	
}
