/*
 * Encodes and decodes the BanFriend message (Fid, an optional nested Friend, and Flag) in protocol
 * buffer wire format. All the public Deserialize overloads reach one of two loops. One reads until
 * the stream ends; the other is bounded by a varint length prefix, so it can parse an embedded
 * copy. Serialize writes the three fields back out in ID order.
 */
namespace Msg {
public class BanFriend {
//以下是需要序列化数据
public uint Fid { get; set; }

/// <summary>
/// This is null when the wire carried no field 2, and Serialize leaves a null value out.
/// </summary>
public Friend Rfriend { get; set; }

//0 将好友移回好友;1将好友移至黑名单
public uint Flag { get; set; }

public bool hasFid;

public bool hasRfriend;

public bool hasFlag;

//以上是需要序列化的数据

	public BanFriend() {}

	/// <summary>
	/// Key bytes in the loops are (ID &lt;&lt; 3) | wire type, so Flag, a varint, is 3 &lt;&lt; 3 |
	/// 0 = 24.
	/// </summary>
	public const int FidFieldID = 1;
	public const int RfriendFieldID = 2;
	public const int FlagFieldID = 3;
	
	public static BanFriend Deserialize(System.IO.Stream stream)
	{
		BanFriend instance = new BanFriend();
		Deserialize(stream, instance);
		return instance;
	}

	public static BanFriend DeserializeLengthDelimited(System.IO.Stream stream)
	{
		BanFriend instance = new BanFriend();
		DeserializeLengthDelimited(stream, instance);
		return instance;
	}

	public static BanFriend Deserialize(byte[] buffer)
	{
		BanFriend instance = new BanFriend();
		using (var ms = new System.IO.MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	/// <summary>
	/// Decodes into an instance the caller supplies, so fields absent from the buffer keep the
	/// values and has flags it already had.
	/// </summary>
	public static BanFriend Deserialize(byte[] buffer, BanFriend instance)
	{
		using (var ms = new System.IO.MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	public static BanFriend Deserialize(System.IO.Stream stream, BanFriend instance)
	{
		while (true)
		{
			int keyByte = stream.ReadByte();
			if (keyByte == -1) 
			{
				// End of stream is the normal exit here, so any trailing bytes from another
				// message would be parsed as part of this one.
				break;
			}
			
			switch (keyByte) {

				case 8:
					instance.Fid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasFid = true;
					continue;
				case 18:
					if(instance.Rfriend == null)
						instance.Rfriend = Msg.Friend.DeserializeLengthDelimited(stream);
					else
						Msg.Friend.DeserializeLengthDelimited(stream, instance.Rfriend);
					instance.hasRfriend = true;
					continue;
				case 24:
					instance.Flag = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasFlag = true;
					continue;
				default:
					
					var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
					uint field = key.Field;
					if (field == 0)
						throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
					
					// SkipKey passes over unknown fields, so a message carrying fields this class
					// has no property for still decodes.
					SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
					continue;
			}
		}
		
		return instance;
	}

	public static BanFriend DeserializeLengthDelimited(System.IO.Stream stream, BanFriend instance)
	{
		// Position is read after the prefix, so the limit counts only body bytes; a stream that
		// cannot report Position cannot be used here.
		long length = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
		long limit = stream.Position + length;
		while (true)
		{
			if (stream.Position >= limit)
			{
				if (stream.Position == limit)
					break;
				else
					throw new System.InvalidOperationException("Read past max limit");
			}
			int keyByte = stream.ReadByte();
			if (keyByte == -1) 
			{
				// Throws instead of returning normally, but any fields read before this point stay
				// set on the instance.
				throw new System.IO.EndOfStreamException();
			}
			
			switch (keyByte) {

				case 8:
					instance.Fid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasFid = true;
					continue;
				case 18:
					if(instance.Rfriend == null)
						instance.Rfriend = Msg.Friend.DeserializeLengthDelimited(stream);
					else
						Msg.Friend.DeserializeLengthDelimited(stream, instance.Rfriend);
					instance.hasRfriend = true;
					continue;
				case 24:
					instance.Flag = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasFlag = true;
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
	
	
	public static void Serialize(System.IO.Stream stream, BanFriend instance)
	{
		
	// Fid and Flag are written unconditionally, so a default instance still produces the bytes 8,
	// 0, 24, 0.
	stream.WriteByte(8);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Fid);
		
		if(instance.Rfriend != null)
		{
			stream.WriteByte(18);
			// Buffering the Friend through a scratch MemoryStream lets its body length be written
			// before the body itself.
			using (var ms = new System.IO.MemoryStream())
			{
				Msg.Friend.Serialize(ms, instance.Rfriend);
				uint length = (uint)ms.Length;
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
				stream.Write(ms.GetBuffer(), 0, (int)ms.Length);
			}
		}
		
	stream.WriteByte(24);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Flag);
		
	}

	public static byte[] SerializeToBytes(BanFriend instance)
	{
		using (var ms = new System.IO.MemoryStream())
		{
			Serialize(ms, instance);
			// ToArray copies only the written bytes, unlike GetBuffer.
			return ms.ToArray();
		}
	}
	
}
}
