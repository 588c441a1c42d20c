/*
 * Defines two messages: one bundles an id, a nested Pinfo, a list of HeroInfo entries and a slot;
 * the other carries a single id. For both, the Deserialize overloads funnel into a read loop that
 * runs to end of stream, DeserializeLengthDelimited bounds that loop by a size prefix, and
 * Serialize writes fields in field order. LookUpInfo writes each nested part as a length-prefixed
 * block and reads it back through the part's own DeserializeLengthDelimited.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
namespace Msg
{
	/// <summary>
	/// 查看玩家信息-- 
	/// </summary>
	public class LookUpInfo
	{
	
		/// <summary>
		/// Keys are field shifted left by 3, plus wire type: Id (8) and Slot (32) are varints of
		/// type 0, while Info (18) and Heros (26) are length-delimited blocks of type 2.
		/// </summary>
		public const int IdFieldID = 1;
		public const int InfoFieldID = 2;
		public const int HerosFieldID = 3;
		public const int SlotFieldID = 4;
		public uint Id { get; set; }
	
		public Pinfo Info { get; set; }
	
		/// <summary>
		/// A repeated field: each hero arrives as its own key 26 entry.
		/// </summary>
		public List<HeroInfo> Heros { get; set; }
	
		public uint Slot { get; set; }

		/// <summary>
		/// The read loops set these flags. Serialize uses null checks for Info and Heros, and
		/// always writes Id and Slot.
		/// </summary>
		public bool hasId;
		
		public bool hasInfo;
		
		public bool hasHeros;
		
		public bool hasSlot;
		
		public LookUpInfo()
		{
		}
		
		public static LookUpInfo Deserialize(global::System.IO.Stream stream)
		{
			LookUpInfo instance = new LookUpInfo();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static LookUpInfo DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			LookUpInfo instance = new LookUpInfo();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static LookUpInfo Deserialize(byte[] buffer)
		{
			LookUpInfo instance = new LookUpInfo();
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static LookUpInfo Deserialize(byte[] buffer, LookUpInfo instance)
		{
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static LookUpInfo Deserialize(global::System.IO.Stream stream, LookUpInfo instance)
		{
			// The list is created before the loop so that key 26 can add to it. On a reused
			// instance the existing list is kept and new heroes are appended.
			if(instance.Heros == null)
				instance.Heros = new List<HeroInfo>();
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
					case 18:
						// A repeated Info entry is read into the existing Pinfo object instead of
						// a new one.
						if(instance.Info == null)
							instance.Info = Pinfo.DeserializeLengthDelimited(stream);
						else
							Pinfo.DeserializeLengthDelimited(stream, instance.Info);
						instance.hasInfo = true;
						continue;
					case 26:
						// The nested read must be length-delimited, because plain Deserialize
						// would read to end of stream and take in the fields that follow.
						instance.Heros.Add(HeroInfo.DeserializeLengthDelimited(stream));
						instance.hasHeros = true;
						continue;
					case 32:
						instance.Slot = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSlot = true;
						continue;
					default:
						pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
						switch(key.Field)
						{
							case 0: throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
							default:
								pb::ProtocolParser.SkipKey(stream, key);
								continue;
						}
				}
			}
		
			return instance;
		}
		
		public static LookUpInfo DeserializeLengthDelimited(global::System.IO.Stream stream, LookUpInfo instance)
		{
			if(instance.Heros == null)
				instance.Heros = new List<HeroInfo>();
			// Example: a prefix of 20 read at position 5 leaves Position at 6 and limit at 26.
			// Ending before the limit throws EndOfStreamException, and overrunning it throws
			// InvalidOperationException.
			long length = pb::ProtocolParser.ReadUInt32(stream);
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position >= limit)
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
						if(instance.Info == null)
							instance.Info = Pinfo.DeserializeLengthDelimited(stream);
						else
							Pinfo.DeserializeLengthDelimited(stream, instance.Info);
						instance.hasInfo = true;
						continue;
					case 26:
						instance.Heros.Add(HeroInfo.DeserializeLengthDelimited(stream));
						instance.hasHeros = true;
						continue;
					case 32:
						instance.Slot = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSlot = true;
						continue;
					default:
						pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
						switch(key.Field)
						{
							case 0: throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
							default:
								pb::ProtocolParser.SkipKey(stream, key);
								continue;
						}
				}
			}
		
			return instance;
		}
		
		public static void Serialize(global::System.IO.Stream stream, LookUpInfo instance)
		{
			stream.WriteByte(8);
			pb::ProtocolParser.WriteUInt32(stream, instance.Id);
			// The nested message is first written into a scratch stream so its length is known
			// before the prefix is written. GetBuffer can return an array larger than the data, so
			// only tSize bytes are copied.
			if(instance.Info != null)
			{
				stream.WriteByte(18);
				using (var ms = new global::System.IO.MemoryStream())
				{
					Pinfo.Serialize(ms, instance.Info);
					uint tSize = (uint)ms.Length;
					pb::ProtocolParser.WriteUInt32(stream, tSize);
					stream.Write(ms.GetBuffer(), 0, (int)tSize);
				}
			}
			// Each hero gets its own key byte, prefix and body. An empty or null list writes
			// nothing, so a reader leaves hasHeros false.
			if (instance.Heros != null)
			{
				foreach (var item in instance.Heros)
				{
					stream.WriteByte(26);
					using (var ms = new global::System.IO.MemoryStream())
					{
						HeroInfo.Serialize(ms, item);
						uint tSize = (uint)ms.Length;
						pb::ProtocolParser.WriteUInt32(stream, tSize);
						stream.Write(ms.GetBuffer(), 0, (int)tSize);
					}
				}
			}
			stream.WriteByte(32);
			pb::ProtocolParser.WriteUInt32(stream, instance.Slot);
		}
		
		public static byte[] SerializeToBytes(LookUpInfo instance)
		{
			using (var ms = new global::System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
	}
	/// <summary>
	/// 解除角色关系
	/// </summary>
	public class DelFriend
	{
	
		/// <summary>
		/// A single varint field, with key byte 8 (field 1, wire type 0).
		/// </summary>
		public const int IdFieldID = 1;
		public uint Id { get; set; }

		public bool hasId;
		
		public DelFriend()
		{
		}
		
		public static DelFriend Deserialize(global::System.IO.Stream stream)
		{
			DelFriend instance = new DelFriend();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static DelFriend DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			DelFriend instance = new DelFriend();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static DelFriend Deserialize(byte[] buffer)
		{
			DelFriend instance = new DelFriend();
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static DelFriend Deserialize(byte[] buffer, DelFriend instance)
		{
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Without a key 8 on the stream, Id keeps its prior value and hasId stays as it was; a
		/// second key 8 overwrites the first.
		/// </summary>
		public static DelFriend Deserialize(global::System.IO.Stream stream, DelFriend instance)
		{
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
					default:
						pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
						switch(key.Field)
						{
							case 0: throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
							default:
								pb::ProtocolParser.SkipKey(stream, key);
								continue;
						}
				}
			}
		
			return instance;
		}
		
		public static DelFriend DeserializeLengthDelimited(global::System.IO.Stream stream, DelFriend instance)
		{
			// The same loop, bounded by the size prefix. Running out of data before the limit
			// throws, and so does reading past it.
			long length = pb::ProtocolParser.ReadUInt32(stream);
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position >= limit)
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
					default:
						pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
						switch(key.Field)
						{
							case 0: throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
							default:
								pb::ProtocolParser.SkipKey(stream, key);
								continue;
						}
				}
			}
		
			return instance;
		}
		
		/// <summary>
		/// Id is always written: Id 7 gives the two bytes 08 07.
		/// </summary>
		public static void Serialize(global::System.IO.Stream stream, DelFriend instance)
		{
			stream.WriteByte(8);
			pb::ProtocolParser.WriteUInt32(stream, instance.Id);
		}
		
		public static byte[] SerializeToBytes(DelFriend instance)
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
