/*
 * Converts five message types to and from the Protocol Buffers wire format, using the SilentOrbit
 * ProtocolBuffers parser for varints, strings and keys. Each type pairs plain properties with
 * public has-flags, which the readers set when a field's key appears in the input. There are two
 * ways to read: one consumes a stream to its end, and the other reads a varint length prefix and
 * stops after that many bytes. The container types Sections and DungeonData call the
 * length-delimited reader of Section or Chapter for each nested entry. Writing emits key bytes and
 * values, and each child message becomes a length-prefixed block built first in a scratch
 * MemoryStream.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using System;
using System.Collections.Generic;
using System.IO;
namespace Msg
{
	/// <summary>
	/// A flat message with one string field and nine uint fields. Each uint property starts at 0
	/// and its has-flag at false until a read sees that field.
	/// </summary>
	public class Section
	{
		/// <summary>
		/// Set true by either reader when key byte 10 is read. Serialize does not consult it and
		/// writes _Id whenever _Id is non-null.
		/// </summary>
		public bool has_Id;
		private string __Id;
		public string _Id
		{
			// The ?? fallback is default(string), which is null, so an unset id still reads back
			// as null.
			get { return __Id ?? default(string); }
			set { __Id = value; }
		}
		
		/// <summary>
		/// Like the other has-flags of this class, this is set only by deserialization. Serialize
		/// writes PlayerId even when the flag is false, so an instance that is serialized and read
		/// back has every uint has-flag true.
		/// </summary>
		public bool hasPlayerId;
		private uint _PlayerId;
		public uint PlayerId
		{
			get { return _PlayerId; }
			set { _PlayerId = value; }
		}
		
		public bool hasSid;
		private uint _Sid;
		public uint Sid
		{
			get { return _Sid; }
			set { _Sid = value; }
		}
		
		public bool hasSectionId;
		private uint _SectionId;
		public uint SectionId
		{
			get { return _SectionId; }
			set { _SectionId = value; }
		}
		
		public bool hasScore;
		private uint _Score;
		public uint Score
		{
			get { return _Score; }
			set { _Score = value; }
		}
		
		public bool hasTime;
		private uint _Time;
		public uint Time
		{
			get { return _Time; }
			set { _Time = value; }
		}
		
		public bool hasState;
		private uint _State;
		public uint State
		{
			get { return _State; }
			set { _State = value; }
		}
		
		public bool hasNum;
		private uint _Num;
		public uint Num
		{
			get { return _Num; }
			set { _Num = value; }
		}
		
		public bool hasTalk;
		private uint _Talk;
		public uint Talk
		{
			get { return _Talk; }
			set { _Talk = value; }
		}
		
		public bool hasResetNum;
		private uint _ResetNum;
		public uint ResetNum
		{
			get { return _ResetNum; }
			set { _ResetNum = value; }
		}

		#region ProtocolBuffers implementation

	/// <summary>
	/// Field numbers on the wire. Each key byte in the switches below is the field number shifted
	/// left three bits, OR'd with the wire type. For example, ScoreFieldID 5 gives 5&lt;&lt;3|0 =
	/// 40 for a varint, and _IdFieldID 1 gives 1&lt;&lt;3|2 = 10 for a length-delimited string.
	/// </summary>
	public const int _IdFieldID = 1;
	public const int PlayerIdFieldID = 2;
	public const int SidFieldID = 3;
	public const int SectionIdFieldID = 4;
	public const int ScoreFieldID = 5;
	public const int TimeFieldID = 6;
	public const int StateFieldID = 7;
	public const int NumFieldID = 8;
	public const int TalkFieldID = 9;
	public const int ResetNumFieldID = 10;

		/// <summary>
		/// Reads the whole stream as a single message, so nothing may follow it in the stream. Use
		/// DeserializeLengthDelimited when several messages are packed one after another.
		/// </summary>
		public static Section Deserialize(Stream stream)
		{
			Section instance = new Section();
			Deserialize(stream, instance);
			return instance;
		}

		/// <summary>
		/// Expects a varint byte count before the message body and reads exactly that many bytes.
		/// </summary>
		public static Section DeserializeLengthDelimited(Stream stream)
		{
			Section instance = new Section();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		/// <summary>
		/// The MemoryStream ends where the buffer ends, and the read loop relies on that end to
		/// stop.
		/// </summary>
		public static Section Deserialize(byte[] buffer)
		{
			Section instance = new Section();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Merges into an existing instance. Fields found in buffer overwrite the matching
		/// properties and set their flags, while absent fields keep their old values and flags.
		/// </summary>
		public static Section Deserialize(byte[] buffer, Section instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static Section Deserialize(Stream stream, Section instance)
		{
			// Reads key by key until ReadByte returns -1 at end of stream. An empty stream yields
			// an instance with every flag false and _Id null.
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				// Only single-byte keys are matched here, which covers field numbers 1 to 15. Any
				// other key, including a known field sent with an unexpected wire type, goes to
				// default.
				switch (keyByte)
				{
					
					case 10:
						// ReadString reads a varint length and then that many bytes, the same
						// layout WriteBytes produces in Serialize.
						instance._Id = pb::ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						break;
					case 16:
						// A repeated key overwrites the earlier value, so the last occurrence
						// wins. For example, bytes 16, 0xAC, 0x02 set PlayerId to 300: 0x2C is 44,
						// and 44 + 2*128 = 300.
						instance.PlayerId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						break;
					case 24:
						instance.Sid = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSid = true;
						break;
					case 32:
						instance.SectionId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSectionId = true;
						break;
					case 40:
						instance.Score = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasScore = true;
						break;
					case 48:
						instance.Time = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasTime = true;
						break;
					case 56:
						instance.State = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasState = true;
						break;
					case 64:
						instance.Num = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasNum = true;
						break;
					case 72:
						instance.Talk = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasTalk = true;
						break;
					case 80:
						instance.ResetNum = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasResetNum = true;
						break;
				// For an unmatched key, ReadKey completes the varint key starting from this first
				// byte. SkipKey then discards the value according to its wire type, so extra
				// fields are passed over instead of ending the read.
				default:
                    {
					    var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
                        // Field number 0 is not valid in the wire format, so a key that decodes to
                        // it means the reader has lost its place in the data.
                        if(key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        pb::ProtocolParser.SkipKey(stream, key);
                        break;
                    }
				}
			}
			

			
			return instance;
		}

		/// <summary>
		/// Reads a varint length prefix and stops after that many bytes, so several messages can
		/// share one stream. The stream must support Position.
		/// </summary>
		public static Section DeserializeLengthDelimited(Stream stream, Section instance)
		{
			// limit becomes an absolute position. For example, if the prefix 18 is read as one
			// byte starting at position 0, Position is then 1, so limit = 19.
			long limit = pb::ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
				// Unlike the plain Deserialize, reaching end of stream here is an error, because
				// the prefix promised more bytes.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (keyByte)
				{
					
					case 10:
						instance._Id = pb::ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						break;
					case 16:
						instance.PlayerId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						break;
					case 24:
						instance.Sid = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSid = true;
						break;
					case 32:
						instance.SectionId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSectionId = true;
						break;
					case 40:
						instance.Score = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasScore = true;
						break;
					case 48:
						instance.Time = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasTime = true;
						break;
					case 56:
						instance.State = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasState = true;
						break;
					case 64:
						instance.Num = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasNum = true;
						break;
					case 72:
						instance.Talk = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasTalk = true;
						break;
					case 80:
						instance.ResetNum = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasResetNum = true;
						break;
				default:
                    {
					    var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
                        if(key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        pb::ProtocolParser.SkipKey(stream, key);
                        break;
                    }
				}
			}
			
			// Position goes past limit when a field's value crosses the boundary. The loop then
			// exits and this check rejects the message.
			if (stream.Position != limit)
				throw new System.InvalidOperationException("Read past max limit");
			

			
			return instance;
		}



		/// <summary>
		/// Writes _Id only when it is non-null, then all nine uint fields unconditionally, in
		/// field-number order. With default values and a null _Id, the output is 18 bytes: a key
		/// byte and a one-byte zero varint per field.
		/// </summary>
		public static void Serialize(Stream stream, Section instance)
		{
			if (instance._Id != null)
			{	stream.WriteByte(10);
				// WriteBytes prefixes the UTF-8 bytes with their count, which is the layout
				// ReadString expects.
				pb::ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
			}
	stream.WriteByte(16);
	pb::ProtocolParser.WriteUInt32(stream, instance.PlayerId);
	stream.WriteByte(24);
	pb::ProtocolParser.WriteUInt32(stream, instance.Sid);
	stream.WriteByte(32);
	pb::ProtocolParser.WriteUInt32(stream, instance.SectionId);
	stream.WriteByte(40);
	pb::ProtocolParser.WriteUInt32(stream, instance.Score);
	stream.WriteByte(48);
	pb::ProtocolParser.WriteUInt32(stream, instance.Time);
	stream.WriteByte(56);
	pb::ProtocolParser.WriteUInt32(stream, instance.State);
	stream.WriteByte(64);
	pb::ProtocolParser.WriteUInt32(stream, instance.Num);
	stream.WriteByte(72);
	pb::ProtocolParser.WriteUInt32(stream, instance.Talk);
	stream.WriteByte(80);
	pb::ProtocolParser.WriteUInt32(stream, instance.ResetNum);
		}

		/// <summary>
		/// ToArray returns exactly the written bytes. GetBuffer's array, by contrast, can be longer
		/// than the data.
		/// </summary>
		public static byte[] SerializeToBytes(Section instance)
		{
			using (var ms = new MemoryStream())			
			{		
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		#endregion
	}
	
	/// <summary>
	/// A wrapper holding a repeated list of Section messages under field 1 (key 10). Each entry is
	/// nested as its own length-delimited block.
	/// </summary>
	public class Sections
	{
		private List<Section> _Section;
		public List<Section> Section
		{
			get { return _Section; }
			set { _Section = value; }
		}

		#region ProtocolBuffers implementation

		/// <summary>
		/// Becomes true once at least one entry is read. It stays false for an empty input, even
		/// though the readers still create the list.
		/// </summary>
		public bool hasSection;
		public const int SectionFieldID = 1;

		public static Sections Deserialize(Stream stream)
		{
			Sections instance = new Sections();
			Deserialize(stream, instance);
			return instance;
		}

		public static Sections DeserializeLengthDelimited(Stream stream)
		{
			Sections instance = new Sections();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static Sections Deserialize(byte[] buffer)
		{
			Sections instance = new Sections();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static Sections Deserialize(byte[] buffer, Sections instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static Sections Deserialize(Stream stream, Sections instance)
		{

			// Creating the list before reading means an empty stream still returns a non-null,
			// empty list. An existing list is appended to, not replaced.
			if (instance.Section == null)
				instance.Section = new List<Section>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					
					case 10:
						// Inside this class, the simple name Section means the list property, so
						// the type must be written as Msg.Section. Each entry reads its own length
						// prefix, so the nested read stops at that entry's end.
						instance.Section.Add(Msg.Section.DeserializeLengthDelimited(stream));
						instance.hasSection = true;
						break;
				default:
                    {
					    var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
                        if(key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        pb::ProtocolParser.SkipKey(stream, key);
                        break;
                    }
				}
			}
			

			
			return instance;
		}

		public static Sections DeserializeLengthDelimited(Stream stream, Sections instance)
		{

			if (instance.Section == null)
				instance.Section = new List<Section>();
			// The outer limit covers all nested entries. Each inner DeserializeLengthDelimited
			// also checks its own limit within it.
			long limit = pb::ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (keyByte)
				{
					
					case 10:
						instance.Section.Add(Msg.Section.DeserializeLengthDelimited(stream));
						instance.hasSection = true;
						break;
				default:
                    {
					    var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
                        if(key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        pb::ProtocolParser.SkipKey(stream, key);
                        break;
                    }
				}
			}
			
			if (stream.Position != limit)
				throw new System.InvalidOperationException("Read past max limit");
			

			
			return instance;
		}



		/// <summary>
		/// A null list and an empty list both write nothing. Either one reads back as an empty list
		/// with hasSection false.
		/// </summary>
		public static void Serialize(Stream stream, Sections instance)
		{
			if (instance.Section != null)
			{
				foreach (var i in instance.Section)
				{
					stream.WriteByte(10);
					// Each entry is serialized into a scratch stream first, because its byte
					// length must be written before its bytes.
					using (var ms = new MemoryStream())
					{
						Msg.Section.Serialize(ms, i);
						uint ms_length = (uint)ms.Length;
						pb::ProtocolParser.WriteUInt32(stream, ms_length);
						// GetBuffer returns the scratch stream's backing array, which can be
						// longer than the data, so only ms_length bytes are copied. For example, a
						// default Section is written as key 10, length 18, then its 18 bytes.
						stream.Write(ms.GetBuffer(), 0, (int)ms_length);
					}
				}
			}

		}

		public static byte[] SerializeToBytes(Sections instance)
		{
			using (var ms = new MemoryStream())			
			{		
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		#endregion
	}
	
	/// <summary>
	/// Same pattern as Section, with one string and five uint fields. A default instance with a
	/// null _Id serializes to 10 bytes.
	/// </summary>
	public class Chapter
	{
		public bool has_Id;
		private string __Id;
		public string _Id
		{
			get { return __Id ?? default(string); }
			set { __Id = value; }
		}
		
		public bool hasPlayerId;
		private uint _PlayerId;
		public uint PlayerId
		{
			get { return _PlayerId; }
			set { _PlayerId = value; }
		}
		
		public bool hasSid;
		private uint _Sid;
		public uint Sid
		{
			get { return _Sid; }
			set { _Sid = value; }
		}
		
		public bool hasChapterId;
		private uint _ChapterId;
		public uint ChapterId
		{
			get { return _ChapterId; }
			set { _ChapterId = value; }
		}
		
		public bool hasReward;
		private uint _Reward;
		public uint Reward
		{
			get { return _Reward; }
			set { _Reward = value; }
		}
		
		public bool hasState;
		private uint _State;
		public uint State
		{
			get { return _State; }
			set { _State = value; }
		}

		#region ProtocolBuffers implementation

	public const int _IdFieldID = 1;
	public const int PlayerIdFieldID = 2;
	public const int SidFieldID = 3;
	public const int ChapterIdFieldID = 4;
	public const int RewardFieldID = 5;
	public const int StateFieldID = 6;

		public static Chapter Deserialize(Stream stream)
		{
			Chapter instance = new Chapter();
			Deserialize(stream, instance);
			return instance;
		}

		public static Chapter DeserializeLengthDelimited(Stream stream)
		{
			Chapter instance = new Chapter();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static Chapter Deserialize(byte[] buffer)
		{
			Chapter instance = new Chapter();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static Chapter Deserialize(byte[] buffer, Chapter instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads to end of stream the same way Section.Deserialize does; key bytes 16 to 48 are the
		/// varint fields 2 to 6.
		/// </summary>
		public static Chapter Deserialize(Stream stream, Chapter instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					
					case 10:
						instance._Id = pb::ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						break;
					case 16:
						instance.PlayerId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						break;
					case 24:
						instance.Sid = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSid = true;
						break;
					case 32:
						instance.ChapterId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasChapterId = true;
						break;
					case 40:
						instance.Reward = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasReward = true;
						break;
					case 48:
						instance.State = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasState = true;
						break;
				default:
                    {
					    var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
                        if(key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        pb::ProtocolParser.SkipKey(stream, key);
                        break;
                    }
				}
			}
			

			
			return instance;
		}

		/// <summary>
		/// A bounded read that DungeonData uses for each Chapter entry. It throws if the data ends
		/// early or a field crosses the prefixed length.
		/// </summary>
		public static Chapter DeserializeLengthDelimited(Stream stream, Chapter instance)
		{
			long limit = pb::ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (keyByte)
				{
					
					case 10:
						instance._Id = pb::ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						break;
					case 16:
						instance.PlayerId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						break;
					case 24:
						instance.Sid = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSid = true;
						break;
					case 32:
						instance.ChapterId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasChapterId = true;
						break;
					case 40:
						instance.Reward = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasReward = true;
						break;
					case 48:
						instance.State = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasState = true;
						break;
				default:
                    {
					    var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
                        if(key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        pb::ProtocolParser.SkipKey(stream, key);
                        break;
                    }
				}
			}
			
			if (stream.Position != limit)
				throw new System.InvalidOperationException("Read past max limit");
			

			
			return instance;
		}



		/// <summary>
		/// Writes _Id when it is non-null, then all five uint fields regardless of their has-flags.
		/// </summary>
		public static void Serialize(Stream stream, Chapter instance)
		{
			if (instance._Id != null)
			{	stream.WriteByte(10);
				pb::ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
			}
	stream.WriteByte(16);
	pb::ProtocolParser.WriteUInt32(stream, instance.PlayerId);
	stream.WriteByte(24);
	pb::ProtocolParser.WriteUInt32(stream, instance.Sid);
	stream.WriteByte(32);
	pb::ProtocolParser.WriteUInt32(stream, instance.ChapterId);
	stream.WriteByte(40);
	pb::ProtocolParser.WriteUInt32(stream, instance.Reward);
	stream.WriteByte(48);
	pb::ProtocolParser.WriteUInt32(stream, instance.State);
		}

		public static byte[] SerializeToBytes(Chapter instance)
		{
			using (var ms = new MemoryStream())			
			{		
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		#endregion
	}
	
	/// <summary>
	/// Holds two repeated lists: Chapters as field 1 (key 10) and Sections as field 2 (key 18).
	/// Both are nested as length-delimited blocks.
	/// </summary>
	public class DungeonData
	{
		private List<Chapter> _Chapters;
		public List<Chapter> Chapters
		{
			get { return _Chapters; }
			set { _Chapters = value; }
		}
		private List<Section> _Sections;
		public List<Section> Sections
		{
			get { return _Sections; }
			set { _Sections = value; }
		}

		#region ProtocolBuffers implementation

		/// <summary>
		/// Each flag becomes true only when an entry for its list is read.
		/// </summary>
		public bool hasChapters;
		public bool hasSections;

	public const int ChaptersFieldID = 1;
	public const int SectionsFieldID = 2;

		public static DungeonData Deserialize(Stream stream)
		{
			DungeonData instance = new DungeonData();
			Deserialize(stream, instance);
			return instance;
		}

		public static DungeonData DeserializeLengthDelimited(Stream stream)
		{
			DungeonData instance = new DungeonData();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static DungeonData Deserialize(byte[] buffer)
		{
			DungeonData instance = new DungeonData();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static DungeonData Deserialize(byte[] buffer, DungeonData instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static DungeonData Deserialize(Stream stream, DungeonData instance)
		{

			// Both lists are created before reading, so callers get non-null lists even when
			// neither field appears.
			if (instance.Chapters == null)
				instance.Chapters = new List<Chapter>();
			if (instance.Sections == null)
				instance.Sections = new List<Section>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				// Entries for the two lists may arrive interleaved. Each key routes to its own
				// list, and the order within each list follows the stream.
				switch (keyByte)
				{
					
					case 10:
						instance.Chapters.Add(Chapter.DeserializeLengthDelimited(stream));
						instance.hasChapters = true;
						break;
					case 18:
						// Here Section names the message type, since this class's property is
						// called Sections.
						instance.Sections.Add(Section.DeserializeLengthDelimited(stream));
						instance.hasSections = true;
						break;
				default:
                    {
					    var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
                        if(key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        pb::ProtocolParser.SkipKey(stream, key);
                        break;
                    }
				}
			}
			

			
			return instance;
		}

		public static DungeonData DeserializeLengthDelimited(Stream stream, DungeonData instance)
		{

			if (instance.Chapters == null)
				instance.Chapters = new List<Chapter>();
			if (instance.Sections == null)
				instance.Sections = new List<Section>();
			// The limit spans every nested chapter and section. Each nested read must end inside
			// it, or the check below rejects the message.
			long limit = pb::ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (keyByte)
				{
					
					case 10:
						instance.Chapters.Add(Chapter.DeserializeLengthDelimited(stream));
						instance.hasChapters = true;
						break;
					case 18:
						instance.Sections.Add(Section.DeserializeLengthDelimited(stream));
						instance.hasSections = true;
						break;
				default:
                    {
					    var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
                        if(key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        pb::ProtocolParser.SkipKey(stream, key);
                        break;
                    }
				}
			}
			
			if (stream.Position != limit)
				throw new System.InvalidOperationException("Read past max limit");
			

			
			return instance;
		}



		/// <summary>
		/// Writes every chapter and then every section, each as a key byte, a varint length and the
		/// body. Null lists are skipped.
		/// </summary>
		public static void Serialize(Stream stream, DungeonData instance)
		{
			if (instance.Chapters != null)
			{
				foreach (var i in instance.Chapters)
				{
					stream.WriteByte(10);
					using (var ms = new MemoryStream())
					{
						Chapter.Serialize(ms, i);
						uint ms_length = (uint)ms.Length;
						pb::ProtocolParser.WriteUInt32(stream, ms_length);
						stream.Write(ms.GetBuffer(), 0, (int)ms_length);
					}
				}
			}

			if (instance.Sections != null)
			{
				foreach (var i in instance.Sections)
				{
					stream.WriteByte(18);
					using (var ms = new MemoryStream())
					{
						Section.Serialize(ms, i);
						uint ms_length = (uint)ms.Length;
						pb::ProtocolParser.WriteUInt32(stream, ms_length);
						stream.Write(ms.GetBuffer(), 0, (int)ms_length);
					}
				}
			}

		}

		public static byte[] SerializeToBytes(DungeonData instance)
		{
			using (var ms = new MemoryStream())			
			{		
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		#endregion
	}
	
	/// <summary>
	/// A message of two varint fields: Section as field 1 (key 8) and Result as field 2 (key 16).
	/// </summary>
	public class StartDungeon
	{
		/// <summary>
		/// Here Section is a uint property and has no connection to the Section message type.
		/// </summary>
		public bool hasSection;
		private uint _Section;
		public uint Section
		{
			get { return _Section; }
			set { _Section = value; }
		}
		
		public bool hasResult;
		private uint _Result;
		public uint Result
		{
			get { return _Result; }
			set { _Result = value; }
		}

		#region ProtocolBuffers implementation

	public const int SectionFieldID = 1;
	public const int ResultFieldID = 2;

		public static StartDungeon Deserialize(Stream stream)
		{
			StartDungeon instance = new StartDungeon();
			Deserialize(stream, instance);
			return instance;
		}

		public static StartDungeon DeserializeLengthDelimited(Stream stream)
		{
			StartDungeon instance = new StartDungeon();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static StartDungeon Deserialize(byte[] buffer)
		{
			StartDungeon instance = new StartDungeon();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static StartDungeon Deserialize(byte[] buffer, StartDungeon instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Stops at end of stream. A key seen more than once keeps its last value.
		/// </summary>
		public static StartDungeon Deserialize(Stream stream, StartDungeon instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					
					case 8:
						instance.Section = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSection = true;
						break;
					case 16:
						instance.Result = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasResult = true;
						break;
				default:
                    {
					    var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
                        if(key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        pb::ProtocolParser.SkipKey(stream, key);
                        break;
                    }
				}
			}
			

			
			return instance;
		}

		/// <summary>
		/// Same bounded read as the other types. Running out of data before limit throws
		/// EndOfStreamException.
		/// </summary>
		public static StartDungeon DeserializeLengthDelimited(Stream stream, StartDungeon instance)
		{
			long limit = pb::ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (keyByte)
				{
					
					case 8:
						instance.Section = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSection = true;
						break;
					case 16:
						instance.Result = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasResult = true;
						break;
				default:
                    {
					    var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
                        if(key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        pb::ProtocolParser.SkipKey(stream, key);
                        break;
                    }
				}
			}
			
			if (stream.Position != limit)
				throw new System.InvalidOperationException("Read past max limit");
			

			
			return instance;
		}



		/// <summary>
		/// Always writes both fields, so a default instance becomes the four bytes 8, 0, 16, 0.
		/// </summary>
		public static void Serialize(Stream stream, StartDungeon instance)
		{
			stream.WriteByte(8);
			pb::ProtocolParser.WriteUInt32(stream, instance.Section);
			stream.WriteByte(16);
			pb::ProtocolParser.WriteUInt32(stream, instance.Result);
		}

		/// <summary>
		/// The returned array holds exactly the bytes Serialize wrote, with no length prefix.
		/// </summary>
		public static byte[] SerializeToBytes(StartDungeon instance)
		{
			using (var ms = new MemoryStream())			
			{		
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		#endregion
	}
	
}

#endregion
