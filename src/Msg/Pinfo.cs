/*
 * Maps a player-information record to and from protocol buffer bytes: six unsigned varints and one
 * UTF-8 string. Reading goes through two loops with the same key-byte switch. One consumes the
 * whole stream, and the other stops at a length prefix so a Pinfo can be embedded. Each decoded
 * field sets its has flag. Serialize writes the fields in ID order and skips only a null Name.
 */
namespace Msg {
public class Pinfo {
//以下是需要序列化数据
public uint PlayerId { get; set; }

/// <summary>
/// This is field 2, length-delimited. It stays null if the wire has no field 2, and it is the only
/// field Serialize omits when null.
/// </summary>
public string Name { get; set; }

public uint Lv { get; set; }

public uint HeadIcon { get; set; }

public uint Camp { get; set; }

public uint FightScore { get; set; }

public uint Vip { get; set; }

/// <summary>
/// Only the deserializers set these flags; Serialize writes PlayerId and the other numbers whether
/// or not the flags are true.
/// </summary>
public bool hasPlayerId;

public bool hasName;

public bool hasLv;

public bool hasHeadIcon;

public bool hasCamp;

public bool hasFightScore;

public bool hasVip;

//以上是需要序列化的数据

	public Pinfo() {}

	/// <summary>
	/// Numbers use wire type 0 and Name uses wire type 2, so VipFieldID 7 gives key 7 &lt;&lt; 3 |
	/// 0 = 56, and Name gives 2 &lt;&lt; 3 | 2 = 18.
	/// </summary>
	public const int PlayerIdFieldID = 1;
	public const int NameFieldID = 2;
	public const int LvFieldID = 3;
	public const int HeadIconFieldID = 4;
	public const int CampFieldID = 5;
	public const int FightScoreFieldID = 6;
	public const int VipFieldID = 7;
	
	public static Pinfo Deserialize(System.IO.Stream stream)
	{
		Pinfo instance = new Pinfo();
		Deserialize(stream, instance);
		return instance;
	}

	public static Pinfo DeserializeLengthDelimited(System.IO.Stream stream)
	{
		Pinfo instance = new Pinfo();
		DeserializeLengthDelimited(stream, instance);
		return instance;
	}

	/// <summary>
	/// Parses the buffer to its end; an empty buffer returns a default instance with every has flag
	/// false.
	/// </summary>
	public static Pinfo Deserialize(byte[] buffer)
	{
		Pinfo instance = new Pinfo();
		using (var ms = new System.IO.MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	public static Pinfo Deserialize(byte[] buffer, Pinfo instance)
	{
		using (var ms = new System.IO.MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	public static Pinfo Deserialize(System.IO.Stream stream, Pinfo instance)
	{
		while (true)
		{
			int keyByte = stream.ReadByte();
			if (keyByte == -1) 
			{
				break;
			}
			
			switch (keyByte) {

				case 8:
					instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasPlayerId = true;
					continue;
				// If a key repeats, the later value overwrites the earlier one, as with every
				// scalar field here.
				case 18:
					instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					instance.hasName = true;
					continue;
				case 24:
					instance.Lv = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasLv = true;
					continue;
				case 32:
					instance.HeadIcon = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasHeadIcon = true;
					continue;
				case 40:
					instance.Camp = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasCamp = true;
					continue;
				case 48:
					instance.FightScore = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasFightScore = true;
					continue;
				case 56:
					instance.Vip = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasVip = true;
					continue;
				default:
					
					// A key byte with no case, such as one with an unexpected wire type or a field
					// number above 15, goes through ReadKey, which may read further key bytes.
					var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
					uint field = key.Field;
					if (field == 0)
						throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
					
					SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
					continue;
			}
		}
		
		return instance;
	}

	public static Pinfo DeserializeLengthDelimited(System.IO.Stream stream, Pinfo instance)
	{
		// With a prefix of 20 and Position at 7 after it, the loop runs until Position reaches 27.
		long length = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
		long limit = stream.Position + length;
		while (true)
		{
			if (stream.Position >= limit)
			{
				// Any Position beyond 27 throws, because a field read ran past the declared
				// length.
				if (stream.Position == limit)
					break;
				else
					throw new System.InvalidOperationException("Read past max limit");
			}
			int keyByte = stream.ReadByte();
			if (keyByte == -1) 
			{
				// Running out of data inside the declared length is an error here, not a normal
				// end.
				throw new System.IO.EndOfStreamException();
			}
			
			switch (keyByte) {

				case 8:
					instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasPlayerId = true;
					continue;
				case 18:
					instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					instance.hasName = true;
					continue;
				case 24:
					instance.Lv = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasLv = true;
					continue;
				case 32:
					instance.HeadIcon = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasHeadIcon = true;
					continue;
				case 40:
					instance.Camp = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasCamp = true;
					continue;
				case 48:
					instance.FightScore = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasFightScore = true;
					continue;
				case 56:
					instance.Vip = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasVip = true;
					continue;
				default:
					
					var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
					uint field = key.Field;
					if (field == 0)
						throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
					
					SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
					continue;
			}
		}
		
		return instance;
	}
	
	
	public static void Serialize(System.IO.Stream stream, Pinfo instance)
	{
		
	stream.WriteByte(8);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);
		
		if(instance.Name != null)
		{
			stream.WriteByte(18);
			
		// The string is encoded to UTF-8 first so that the length WriteBytes writes counts bytes,
		// not characters; two non-ASCII letters can take six bytes.
		byte[] name_bytes = System.Text.Encoding.UTF8.GetBytes(instance.Name);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, name_bytes);}
		
	// Lv, HeadIcon, Camp, FightScore and Vip follow unconditionally, each written as a key byte
	// then a varint.
	stream.WriteByte(24);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Lv);
		
	stream.WriteByte(32);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.HeadIcon);
		
	stream.WriteByte(40);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Camp);
		
	stream.WriteByte(48);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.FightScore);
		
	stream.WriteByte(56);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Vip);
		
	}

	public static byte[] SerializeToBytes(Pinfo instance)
	{
		using (var ms = new System.IO.MemoryStream())
		{
			Serialize(ms, instance);
			return ms.ToArray();
		}
	}
	
}
}
