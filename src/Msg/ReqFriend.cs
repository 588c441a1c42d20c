/*
 * Serializes and parses the ReqFriend message: Fid and Result as varints around an optional nested
 * Friend. The four Deserialize entry points share two loops. One ends at the end of the stream,
 * the other at the limit set by a length prefix, and each recognised key sets a property along
 * with its has flag. Serialize and SerializeToBytes write the same three fields back out in ID
 * order.
 */
namespace Msg {
public class ReqFriend {
//以下是需要序列化数据
public uint Fid { get; set; }

/// <summary>
/// Filled from field 2 by Friend's own length-delimited parser; on a reused instance, the existing
/// object is updated in place.
/// </summary>
public Friend Rfriend { get; set; }

//0:成功 1:失败 2:同意 3:拒绝
public uint Result { get; set; }

public bool hasFid;

public bool hasRfriend;

public bool hasResult;

//以上是需要序列化的数据

	public ReqFriend() {}

	/// <summary>
	/// ResultFieldID 3 matches key byte 24 in the loops: 3 &lt;&lt; 3 with wire type 0 for a
	/// varint.
	/// </summary>
	public const int FidFieldID = 1;
	public const int RfriendFieldID = 2;
	public const int ResultFieldID = 3;
	
	public static ReqFriend Deserialize(System.IO.Stream stream)
	{
		ReqFriend instance = new ReqFriend();
		Deserialize(stream, instance);
		return instance;
	}

	public static ReqFriend DeserializeLengthDelimited(System.IO.Stream stream)
	{
		ReqFriend instance = new ReqFriend();
		DeserializeLengthDelimited(stream, instance);
		return instance;
	}

	/// <summary>
	/// Creates a fresh instance on each call, unlike the overload that takes an instance and merges
	/// into it.
	/// </summary>
	public static ReqFriend Deserialize(byte[] buffer)
	{
		ReqFriend instance = new ReqFriend();
		using (var ms = new System.IO.MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	public static ReqFriend Deserialize(byte[] buffer, ReqFriend instance)
	{
		using (var ms = new System.IO.MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	public static ReqFriend Deserialize(System.IO.Stream stream, ReqFriend instance)
	{
		while (true)
		{
			int keyByte = stream.ReadByte();
			if (keyByte == -1) 
			{
				// Reaching the end of the stream while reading a key byte is the normal finish.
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
					instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasResult = true;
					continue;
				default:
					
					// A field this class has no property for is skipped; a key with field 0 means
					// the input is corrupt.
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

	public static ReqFriend DeserializeLengthDelimited(System.IO.Stream stream, ReqFriend instance)
	{
		// If Position is 1 after reading a prefix of 4, the body occupies bytes 1 to 4 and the
		// loop ends at Position 5.
		long length = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
		long limit = stream.Position + length;
		while (true)
		{
			if (stream.Position >= limit)
			{
				// Equality is the clean end; any greater Position means the last field ran past
				// the body.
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
	
	
	public static void Serialize(System.IO.Stream stream, ReqFriend instance)
	{
		
	// Fid is written even when hasFid is false, so a decoded message without field 1 re-encodes
	// with Fid 0.
	stream.WriteByte(8);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Fid);
		
		if(instance.Rfriend != null)
		{
			stream.WriteByte(18);
			using (var ms = new System.IO.MemoryStream())
			{
				// Writing into the scratch stream makes the body length known before the prefix is
				// written.
				Msg.Friend.Serialize(ms, instance.Rfriend);
				uint length = (uint)ms.Length;
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
				stream.Write(ms.GetBuffer(), 0, (int)ms.Length);
			}
		}
		
	// Result is written last and unconditionally, after the optional Friend.
	stream.WriteByte(24);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
		
	}

	public static byte[] SerializeToBytes(ReqFriend instance)
	{
		using (var ms = new System.IO.MemoryStream())
		{
			Serialize(ms, instance);
			return ms.ToArray();
		}
	}
	
}
}
