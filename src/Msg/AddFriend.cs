/*
 * Converts AddFriend messages to and from protocol buffer bytes using the SilentOrbit
 * ProtocolParser helpers. Each Deserialize overload ends up in one of two loops that switch on the
 * key byte, set a property with its has flag, and skip unknown fields. The plain loop reads to the
 * end of the stream, while the length-delimited loop stops after a prefixed byte count. Serialize
 * writes the fields in field-number order, and SerializeToBytes wraps it in a MemoryStream.
 */
namespace Msg {
public class AddFriend {
//以下是需要序列化数据
//0:好友申请;1:好友通过的通知
public uint Fid { get; set; }

public Friend Rfriend { get; set; }

//1加入黑名单
public uint Flag { get; set; }

//0:成功 1:失败 2:好友数已经满 3:黑名单已经满
public uint Result { get; set; }

/// <summary>
/// Only the deserializers set has flags, and only to true, when a field arrives; Serialize does not
/// read them.
/// </summary>
public bool hasFid;

public bool hasRfriend;

public bool hasFlag;

public bool hasResult;

//以上是需要序列化的数据

	public AddFriend() {}

	/// <summary>
	/// Each ID is the key byte shifted right by three, because the low three bits hold the wire
	/// type: 8 &gt;&gt; 3 = 1 for Fid and 32 &gt;&gt; 3 = 4 for Result.
	/// </summary>
	public const int FidFieldID = 1;
	public const int RfriendFieldID = 2;
	public const int FlagFieldID = 3;
	public const int ResultFieldID = 4;
	
	public static AddFriend Deserialize(System.IO.Stream stream)
	{
		AddFriend instance = new AddFriend();
		Deserialize(stream, instance);
		return instance;
	}

	public static AddFriend DeserializeLengthDelimited(System.IO.Stream stream)
	{
		AddFriend instance = new AddFriend();
		DeserializeLengthDelimited(stream, instance);
		return instance;
	}

	public static AddFriend Deserialize(byte[] buffer)
	{
		AddFriend instance = new AddFriend();
		using (var ms = new System.IO.MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	public static AddFriend Deserialize(byte[] buffer, AddFriend instance)
	{
		using (var ms = new System.IO.MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	public static AddFriend Deserialize(System.IO.Stream stream, AddFriend instance)
	{
		// The loop stops only at the end of the stream, so the message must fill the rest of the
		// stream.
		while (true)
		{
			int keyByte = stream.ReadByte();
			if (keyByte == -1) 
			{
				break;
			}
			
			switch (keyByte) {

				case 8:
					instance.Fid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasFid = true;
					continue;
				// 18 is field 2 with wire type 2 (length-delimited); on a reused instance, an
				// existing Rfriend is filled in place rather than replaced.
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
				case 32:
					instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasResult = true;
					continue;
				default:
					
					// Other keys, including multi-byte keys for larger field numbers, are decoded
					// and their values skipped; field 0 is invalid in protobuf.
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

	public static AddFriend DeserializeLengthDelimited(System.IO.Stream stream, AddFriend instance)
	{
		// The length prefix becomes an absolute end position: a prefix of 12 that leaves Position
		// at 3 gives a limit of 15. The stream must support Position.
		long length = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
		long limit = stream.Position + length;
		while (true)
		{
			if (stream.Position >= limit)
			{
				// Landing exactly on the limit ends the message; going past it means a field
				// crossed the boundary.
				if (stream.Position == limit)
					break;
				else
					throw new System.InvalidOperationException("Read past max limit");
			}
			int keyByte = stream.ReadByte();
			if (keyByte == -1) 
			{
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
				case 32:
					instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasResult = true;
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
	
	
	public static void Serialize(System.IO.Stream stream, AddFriend instance)
	{
		
	// Fid, Flag and Result are written on every call, even when they are zero or their has flags
	// are false.
	stream.WriteByte(8);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Fid);
		
		if(instance.Rfriend != null)
		{
			stream.WriteByte(18);
			// The nested Friend is written to a scratch stream first, so its length can be written
			// before its bytes.
			using (var ms = new System.IO.MemoryStream())
			{
				Msg.Friend.Serialize(ms, instance.Rfriend);
				uint length = (uint)ms.Length;
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
				// GetBuffer returns the whole backing array, which can be longer than the data, so
				// only ms.Length bytes are copied out.
				stream.Write(ms.GetBuffer(), 0, (int)ms.Length);
			}
		}
		
	stream.WriteByte(24);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Flag);
		
	stream.WriteByte(32);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
		
	}

	public static byte[] SerializeToBytes(AddFriend instance)
	{
		using (var ms = new System.IO.MemoryStream())
		{
			Serialize(ms, instance);
			return ms.ToArray();
		}
	}
	
}
}
