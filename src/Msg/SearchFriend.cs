/*
 * Reads and writes the SearchFriend message, a search name plus a repeated list of Friend entries,
 * in protocol buffer format. Both deserializing loops make sure the list exists before reading and
 * append one Friend for each key byte 18, so entries accumulate rather than replace each other.
 * Serialize writes the name if present, then each list item as its own length-prefixed field 2.
 */
using System.Collections.Generic;

namespace Msg {
public class SearchFriend {
//以下是需要序列化数据
public string Sname { get; set; }

//好友信息
public List<Friend> Sfriend { get; set; }

/// <summary>
/// hasSfriend turns true on the first Friend read and stays true; the list's Count tells how many
/// arrived.
/// </summary>
public bool hasSname;

public bool hasSfriend;

//以上是需要序列化的数据

	public SearchFriend() {}

	public const int SnameFieldID = 1;
	public const int SfriendFieldID = 2;
	
	public static SearchFriend Deserialize(System.IO.Stream stream)
	{
		SearchFriend instance = new SearchFriend();
		Deserialize(stream, instance);
		return instance;
	}

	public static SearchFriend DeserializeLengthDelimited(System.IO.Stream stream)
	{
		SearchFriend instance = new SearchFriend();
		DeserializeLengthDelimited(stream, instance);
		return instance;
	}

	public static SearchFriend Deserialize(byte[] buffer)
	{
		SearchFriend instance = new SearchFriend();
		using (var ms = new System.IO.MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	public static SearchFriend Deserialize(byte[] buffer, SearchFriend instance)
	{
		using (var ms = new System.IO.MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	public static SearchFriend Deserialize(System.IO.Stream stream, SearchFriend instance)
	{
		
		// Creating the list up front lets the loop call Add without a null check; a list already
		// on a reused instance is kept, so its old entries stay ahead of new ones.
		if(instance.Sfriend == null)
			{
				instance.Sfriend = new List<Friend>();
			}

		while (true)
		{
			int keyByte = stream.ReadByte();
			if (keyByte == -1) 
			{
				break;
			}
			
			switch (keyByte) {

				// 10 is field 1 with wire type 2, a length-prefixed string: 1 << 3 | 2.
				case 10:
					instance.Sname = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					instance.hasSname = true;
					continue;
				case 18:
					// Each key 18 carries exactly one Friend, so three such keys produce a list of
					// three.
					instance.Sfriend.Add(Msg.Friend.DeserializeLengthDelimited(stream));
					instance.hasSfriend = true;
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

	public static SearchFriend DeserializeLengthDelimited(System.IO.Stream stream, SearchFriend instance)
	{
		// This runs before the prefix is read, so even a zero-length body leaves Sfriend as an
		// empty list rather than null.
		if(instance.Sfriend == null)
			{
				instance.Sfriend = new List<Friend>();
			}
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
				throw new System.IO.EndOfStreamException();
			}
			
			switch (keyByte) {

				case 10:
					instance.Sname = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					instance.hasSname = true;
					continue;
				case 18:
					instance.Sfriend.Add(Msg.Friend.DeserializeLengthDelimited(stream));
					instance.hasSfriend = true;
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
	
	
	public static void Serialize(System.IO.Stream stream, SearchFriend instance)
	{
		
		if(instance.Sname != null)
		{
			stream.WriteByte(10);
			
		byte[] sname_bytes = System.Text.Encoding.UTF8.GetBytes(instance.Sname);
		SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, sname_bytes);}
		// Both a null list and an empty list write nothing, so each decodes back to an empty list.
		if(instance.Sfriend != null)
		{
			foreach (Msg.Friend item in instance.Sfriend)
			{
				// A repeated field is written as one key byte 18 per element, each followed by
				// that Friend's own length and bytes.
				stream.WriteByte(18);
				using (var ms = new System.IO.MemoryStream())
				{
					Msg.Friend.Serialize(ms, item);
					uint length = (uint)ms.Length;
					SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
					stream.Write(ms.GetBuffer(), 0, (int)ms.Length);
				}
			
			}
		}
		
	}

	public static byte[] SerializeToBytes(SearchFriend instance)
	{
		using (var ms = new System.IO.MemoryStream())
		{
			Serialize(ms, instance);
			return ms.ToArray();
		}
	}
	
}
}
