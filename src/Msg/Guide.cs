/*
 * Carries a string _Id, two unsigned varints PlayerId and Sid, and a repeated list of unsigned
 * Guides values, encoded as Protocol Buffers fields 1 to 4. Decoding goes through either an
 * end-of-stream loop or a loop bounded by a length prefix, and both fill the same properties and
 * has-flags. Serialize writes the fields back in field order. It omits _Id and Guides when they
 * are null but always writes PlayerId and Sid.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code
#endregion
#pragma warning restore 1591, 0612, 3021, 8981
namespace Msg
{
	
	public class Guide
	{
		public Guide(){}		
		public const int _IdFieldID = 1;
		public const int PlayerIdFieldID = 2;
		public const int SidFieldID = 3;
		public const int GuidesFieldID = 4;
		public bool has_Id;
		public bool hasPlayerId;
		public bool hasSid;
		public bool hasGuides;
		
public string _Id { get; set; }

public uint PlayerId { get; set; }

public uint Sid { get; set; }

public global::System.Collections.Generic.List<uint> Guides { get; set; }		
		public static Guide Deserialize(global::System.IO.Stream stream)
		{
			Guide instance = new Guide();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static Guide DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			Guide instance = new Guide();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static Guide Deserialize(byte[] buffer)
		{
			Guide instance = new Guide();
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static Guide Deserialize(byte[] buffer, Guide instance)
		{
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static Guide Deserialize(global::System.IO.Stream stream, Guide instance)
		{
			// Guides must exist before tag 32 adds to it. Decoding into an instance that already
			// holds values appends to them rather than replacing them.
			if (instance.Guides == null)
				instance.Guides = new global::System.Collections.Generic.List<uint>();
			while (true)
			{
				var i = stream.ReadByte();
				switch (i)
				{
					case -1:
						return instance;
					// Tag 10 is field 1 with length-delimited wire type ((1 << 3) | 2) and is read
					// as a length-prefixed string. Tags 16 and 24 are varint fields 2 and 3.
					case 10:
						instance._Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					instance.has_Id = true;
						continue;
					case 16:
						instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasPlayerId = true;
						continue;
					case 24:
						instance.Sid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasSid = true;
						continue;
					// Tag 32 is field 4 as a single varint. Each occurrence appends one element,
					// so three such tags give three entries in arrival order. Only this
					// one-value-per-tag form is matched; field 4 under any other wire type falls
					// to the default branch.
					case 32:
						instance.Guides.Add(global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream));
						instance.hasGuides = true;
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
		
		public static Guide DeserializeLengthDelimited(global::System.IO.Stream stream, Guide instance)
		{
			if (instance.Guides == null)
				instance.Guides = new global::System.Collections.Generic.List<uint>();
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
				// If the stream ends before limit, this throws EndOfStreamException instead of
				// returning a partial message.
				int i = stream.ReadByte();
				if (i == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (i)
				{
					case 10:
						instance._Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					instance.has_Id = true;
						continue;
					case 16:
						instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasPlayerId = true;
						continue;
					case 24:
						instance.Sid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasSid = true;
						continue;
					case 32:
						instance.Guides.Add(global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream));
						instance.hasGuides = true;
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
		
		public static void Serialize(global::System.IO.Stream stream, Guide instance)
		{
			// A null _Id writes no tag, so a reader leaves has_Id false. An empty string still
			// writes tag 10 with length 0.
			if (instance._Id != null)
			{
				stream.WriteByte(10);
				// The text is encoded as UTF-8 and WriteBytes adds the byte-length prefix, so "ab"
				// becomes 0A 02 61 62.
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
			}
			stream.WriteByte(16);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);
			stream.WriteByte(24);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Sid);
			if (instance.Guides != null)
			{
				// Elements are written unpacked, one tag 32 and one varint per value, so Guides
				// [1, 2] produces 20 01 20 02.
				foreach (var GuidesElm in instance.Guides)
				{
					stream.WriteByte(32);
					global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, GuidesElm);
				}
			}
		}
		public static byte[] SerializeToBytes(Guide instance)
		{
			using (var ms = new global::System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
	
}
