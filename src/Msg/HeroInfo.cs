/*
 * Converts a hero record between an object and the protocol buffer wire format, using the
 * ProtocolParser helpers. Every Deserialize overload ends in one read loop that dispatches on each
 * key byte, stores the decoded varint and sets the matching has flag. DeserializeLengthDelimited
 * runs the same loop, but first reads a size prefix and stops exactly that many bytes later; this
 * is how other messages embed a hero. Serialize writes the four fields in field order, and
 * SerializeToBytes runs it into a memory stream.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
namespace Msg
{
	public class HeroInfo
	{
	
		/// <summary>
		/// Each key byte in the read and write code is the field number shifted left by 3, plus
		/// wire type 0 (varint), so fields 1, 2, 3 and 5 give 8, 16, 24 and 40. Field 4 has no key
		/// here.
		/// </summary>
		public const int IdFieldID = 1;
		public const int HeroIdFieldID = 2;
		public const int LvFieldID = 3;
		public const int LeaderFieldID = 5;
		/// <summary>
		/// the hero's id 唯一id
		/// </summary>
		public uint Id { get; set; }
	
		/// <summary>
		/// HeroKindId
		/// </summary>
		public uint HeroId { get; set; }
	
		/// <summary>
		/// 英雄等级
		/// </summary>
		public uint Lv { get; set; }
	
		/// <summary>
		/// 是否是队长:1 是队长 
		/// </summary>
		public uint Leader { get; set; }

		/// <summary>
		/// The read loops set these only when the field appears on the wire, so a zero value can be
		/// told apart from an absent field. Serialize ignores them.
		/// </summary>
		public bool hasId;
		
		public bool hasHeroId;
		
		public bool hasLv;
		
		public bool hasLeader;
		
		public HeroInfo()
		{
		}
		
		public static HeroInfo Deserialize(global::System.IO.Stream stream)
		{
			HeroInfo instance = new HeroInfo();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static HeroInfo DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			HeroInfo instance = new HeroInfo();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static HeroInfo Deserialize(byte[] buffer)
		{
			HeroInfo instance = new HeroInfo();
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static HeroInfo Deserialize(byte[] buffer, HeroInfo instance)
		{
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads key/value pairs until ReadByte returns -1, so it consumes the rest of the stream.
		/// Fields not on the wire keep the instance's old values, and a repeated key overwrites the
		/// earlier value.
		/// </summary>
		public static HeroInfo Deserialize(global::System.IO.Stream stream, HeroInfo instance)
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
					case 16:
						instance.HeroId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasHeroId = true;
						continue;
					case 24:
						instance.Lv = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasLv = true;
						continue;
					case 40:
						instance.Leader = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasLeader = true;
						continue;
					default:
						// Any other key byte, including the first byte of a multi-byte key, is
						// completed by ReadKey. Field 0 aborts the read; any other unknown field
						// is skipped by its wire type.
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
		
		public static HeroInfo DeserializeLengthDelimited(global::System.IO.Stream stream, HeroInfo instance)
		{
			// The size prefix fixes the end: a prefix of 9 read at position 0 leaves Position at 1
			// and limit at 10. The stream's Position must be readable.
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
					case 16:
						instance.HeroId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasHeroId = true;
						continue;
					case 24:
						instance.Lv = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasLv = true;
						continue;
					case 40:
						instance.Leader = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasLeader = true;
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
		
		public static void Serialize(global::System.IO.Stream stream, HeroInfo instance)
		{
			// Every field is written even when it is zero or its has flag is false. Id 1, HeroId
			// 300, Lv 5 and Leader 1 give 08 01 10 AC 02 18 05 28 01.
			stream.WriteByte(8);
			pb::ProtocolParser.WriteUInt32(stream, instance.Id);
			stream.WriteByte(16);
			pb::ProtocolParser.WriteUInt32(stream, instance.HeroId);
			stream.WriteByte(24);
			pb::ProtocolParser.WriteUInt32(stream, instance.Lv);
			stream.WriteByte(40);
			pb::ProtocolParser.WriteUInt32(stream, instance.Leader);
		}
		
		public static byte[] SerializeToBytes(HeroInfo instance)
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
