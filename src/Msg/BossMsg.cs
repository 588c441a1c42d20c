/*
 * Seven message classes that each turn one object to and from protocol-buffer wire bytes, using
 * the SilentOrbit ProtocolParser helpers for varints, strings and skipping. Every class follows
 * the same pattern. Its public Deserialize overloads wrap a stream or byte array and run a loop
 * that reads one key byte, hands it to ReadField, and falls back to SkipUnknown when ReadField
 * does not claim it. Serialize writes each field as its key byte followed by its value. Nested
 * PlayerBoss values are first written to a temporary MemoryStream so their byte length can be
 * written ahead of them. Length-delimited reading needs a stream whose Position can be read,
 * because it stops at a computed end offset.
 */
namespace Msg
{
	/// <summary>
	/// Four fields: _Id, a string under key 10; Kill, a nested PlayerBoss under key 18; Ten, a
	/// repeated PlayerBoss under key 26; and BossId, a varint under key 32. The has flags only
	/// record which keys appeared while reading; Serialize never looks at them.
	/// </summary>
	public class RankBoss
	{
		/// <summary>
		/// Each key byte in ReadField is the field number shifted left three bits, ORed with the
		/// wire type. For example, BossIdFieldID 4 as a varint gives 4 &lt;&lt; 3 | 0 = 32, and
		/// _IdFieldID 1 as a length-delimited string gives 1 &lt;&lt; 3 | 2 = 10.
		/// </summary>
		public const int _IdFieldID = 1;
		public const int KillFieldID = 2;
		public const int TenFieldID = 3;
		public const int BossIdFieldID = 4;

		/// <summary>
		/// ReadField sets these to true when it reads the matching key, and nothing here sets them
		/// back to false. An instance reused for a second read keeps the flags from the first.
		/// </summary>
		public bool has_Id;
		public bool hasKill;
		public bool hasTen;
		public bool hasBossId;

		public RankBoss() {}
		
		private string __Id;
		public string _Id
		{
			get {return __Id;}
			set {__Id = value;}
		}
		
		private Msg.PlayerBoss __Kill;
		public Msg.PlayerBoss Kill
		{
			get {return __Kill;}
			set {__Kill = value;}
		}
		
		/// <summary>
		/// Both Deserialize loops create this list when it is null, so ReadField can Add to it
		/// without a check. Entries pile up across repeated reads into the same instance.
		/// </summary>
		private global::System.Collections.Generic.List<Msg.PlayerBoss> __Ten;
		public global::System.Collections.Generic.List<Msg.PlayerBoss> Ten
		{
			get {return __Ten;}
			set {__Ten = value;}
		}
		
		private uint __BossId;
		public uint BossId
		{
			get {return __BossId;}
			set {__BossId = value;}
		}

		/// <summary>
		/// Reads until the stream ends, so the message must be the last thing in the stream. Use
		/// DeserializeLengthDelimited when several messages sit back to back.
		/// </summary>
		public static RankBoss Deserialize(global::System.IO.Stream stream)
		{
			RankBoss result = new RankBoss();
			Deserialize(stream, result);
			return result;
		}

		/// <summary>
		/// Expects a varint byte length before the message body. See the two-argument overload for
		/// how that bound is enforced.
		/// </summary>
		public static RankBoss DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			RankBoss result = new RankBoss();
			DeserializeLengthDelimited(stream, result);
			return result;
		}

		/// <summary>
		/// The whole array is read as one message. A null buffer makes the MemoryStream constructor
		/// throw ArgumentNullException before any parsing.
		/// </summary>
		public static RankBoss Deserialize(byte[] buffer)
		{
			RankBoss result = new RankBoss();
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream(buffer))
			{
				Deserialize(memory, result);
			}
			return result;
		}

		/// <summary>
		/// Fills a caller-supplied instance. Scalars and _Id are overwritten, Ten is appended to,
		/// and an existing Kill is handed back to PlayerBoss to be filled rather than replaced.
		/// </summary>
		public static RankBoss Deserialize(byte[] buffer, RankBoss instance)
		{
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream(buffer))
			{
				Deserialize(memory, instance);
			}
			return instance;
		}

		public static RankBoss Deserialize(global::System.IO.Stream stream, RankBoss instance)
		{
			// This must run before the loop because case 26 in ReadField calls Add on Ten
			// directly.
			if (instance.Ten == null)
				instance.Ten = new global::System.Collections.Generic.List<Msg.PlayerBoss>();
			while (true)
			{
				// ReadByte returns -1 at end of stream, which is the only normal way out of this
				// loop. A key whose varint spans more than one byte, such as a field number of 16
				// or higher, matches no case and goes to SkipUnknown with its first byte.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				if (ReadField(stream, instance, keyByte))
					continue;
				// Keys this class does not define are passed over instead of failing, so data with
				// extra fields still reads.
				SkipUnknown(stream, keyByte);
			}
			return instance;
		}

		public static RankBoss DeserializeLengthDelimited(global::System.IO.Stream stream, RankBoss instance)
		{
			if (instance.Ten == null)
				instance.Ten = new global::System.Collections.Generic.List<Msg.PlayerBoss>();
			// The stored length is turned into an absolute end offset. For example, if reading
			// length 5 leaves Position at 3, limit is 8. The stream must support Position, or
			// reading it throws.
			long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				// Landing exactly on limit ends the message. Being past it means a value ran over
				// the declared length, so the method throws rather than quietly consuming bytes
				// that belong to whatever follows.
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					throw new global::System.InvalidOperationException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				// Unlike the unbounded Deserialize, hitting end of stream before limit is an error
				// here, because the length prefix promised more bytes.
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				if (ReadField(stream, instance, keyByte))
					continue;
				SkipUnknown(stream, keyByte);
			}
			return instance;
		}

		/// <summary>
		/// Returns true only after consuming both the key and its value. On false the stream sits
		/// just after the key byte, which is the position SkipUnknown expects.
		/// </summary>
		private static bool ReadField(global::System.IO.Stream stream, RankBoss instance, int keyByte)
		{
			switch (keyByte)
			{
				case 10:
					instance._Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					instance.has_Id = true;
					return true;
				case 18:
					// If Kill appears more than once, the first occurrence creates the object and
					// later ones are read into that same object.
					if (instance.Kill == null)
						instance.Kill = Msg.PlayerBoss.DeserializeLengthDelimited(stream);
					else
						Msg.PlayerBoss.DeserializeLengthDelimited(stream, instance.Kill);
					instance.hasKill = true;
					return true;
				case 26:
					// Each Ten entry arrives under its own key 26 with its own length prefix, and
					// every occurrence adds exactly one element.
					instance.Ten.Add(Msg.PlayerBoss.DeserializeLengthDelimited(stream));
					instance.hasTen = true;
					return true;
				case 32:
					instance.BossId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasBossId = true;
					return true;
			}
			return false;
		}

		/// <summary>
		/// Rebuilds the full key from the already consumed first byte plus any further bytes. It
		/// rejects field number 0, which the wire format does not allow, then lets SkipKey pass
		/// over the value according to its wire type.
		/// </summary>
		private static void SkipUnknown(global::System.IO.Stream stream, int keyByte)
		{
			global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
			if (key.Field == 0)
				throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
		}

		/// <summary>
		/// Fields are written in field-number order. A null instance throws NullReferenceException
		/// on the first property access.
		/// </summary>
		public static void Serialize(global::System.IO.Stream stream, RankBoss instance)
		{
			// _Id is omitted when null. Otherwise it is UTF-8 encoded and written
			// length-delimited, as wire type 2 in key 10 requires.
			if (instance._Id != null)
			{
				stream.WriteByte(10);
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
			}
			if (instance.Kill != null)
			{
				stream.WriteByte(18);
				// The nested message's length is not known until it is written, so it is written
				// into a scratch stream first. Its length varint is then written, followed by the
				// bytes.
				using (global::System.IO.MemoryStream nested = new global::System.IO.MemoryStream())
				{
					Msg.PlayerBoss.Serialize(nested, instance.Kill);
					uint length = (uint)nested.Length;
					global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
					// GetBuffer returns the MemoryStream's internal array, which can be longer
					// than the data. Writing only length bytes keeps the unused tail out of the
					// output.
					stream.Write(nested.GetBuffer(), 0, (int)length);
				}
			}
			if (instance.Ten != null)
			{
				// Each element is written separately. An empty list writes nothing, so a null Ten
				// and an empty Ten produce the same bytes, and both read back as an empty list.
				foreach (Msg.PlayerBoss item in instance.Ten)
				{
					stream.WriteByte(26);
					using (global::System.IO.MemoryStream nested = new global::System.IO.MemoryStream())
					{
						Msg.PlayerBoss.Serialize(nested, item);
						uint length = (uint)nested.Length;
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
						stream.Write(nested.GetBuffer(), 0, (int)length);
					}
				}
			}
			// BossId is written unconditionally, even when it is 0 and hasBossId is false, so
			// reading the bytes back always sets hasBossId to true.
			stream.WriteByte(32);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.BossId);
		}

		/// <summary>
		/// ToArray copies only the bytes written, not the stream's spare capacity.
		/// </summary>
		public static byte[] SerializeToBytes(RankBoss instance)
		{
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream())
			{
				Serialize(memory, instance);
				return memory.ToArray();
			}
		}
	}
	
	/// <summary>
	/// One varint field, Time, under key 8 (field 1, wire type 0).
	/// </summary>
	public class NoticeBoss
	{
		public const int TimeFieldID = 1;

		public bool hasTime;

		public NoticeBoss() {}
		
		private uint __Time;
		public uint Time
		{
			get {return __Time;}
			set {__Time = value;}
		}

		public static NoticeBoss Deserialize(global::System.IO.Stream stream)
		{
			NoticeBoss result = new NoticeBoss();
			Deserialize(stream, result);
			return result;
		}

		public static NoticeBoss DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			NoticeBoss result = new NoticeBoss();
			DeserializeLengthDelimited(stream, result);
			return result;
		}

		public static NoticeBoss Deserialize(byte[] buffer)
		{
			NoticeBoss result = new NoticeBoss();
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream(buffer))
			{
				Deserialize(memory, result);
			}
			return result;
		}

		public static NoticeBoss Deserialize(byte[] buffer, NoticeBoss instance)
		{
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream(buffer))
			{
				Deserialize(memory, instance);
			}
			return instance;
		}

		/// <summary>
		/// There are no list fields, so nothing is prepared before the loop. If key 8 appears
		/// twice, the later Time wins.
		/// </summary>
		public static NoticeBoss Deserialize(global::System.IO.Stream stream, NoticeBoss instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				if (ReadField(stream, instance, keyByte))
					continue;
				SkipUnknown(stream, keyByte);
			}
			return instance;
		}

		public static NoticeBoss DeserializeLengthDelimited(global::System.IO.Stream stream, NoticeBoss instance)
		{
			// A stored length of 0 makes limit equal the current Position, so the loop exits at
			// once and leaves the instance untouched.
			long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					throw new global::System.InvalidOperationException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				if (ReadField(stream, instance, keyByte))
					continue;
				SkipUnknown(stream, keyByte);
			}
			return instance;
		}

		private static bool ReadField(global::System.IO.Stream stream, NoticeBoss instance, int keyByte)
		{
			// Only the byte 8 is claimed. Any other key, including field 1 sent with a different
			// wire type, is handed to SkipUnknown.
			if (keyByte == 8)
			{
				instance.Time = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
				instance.hasTime = true;
				return true;
			}
			return false;
		}

		private static void SkipUnknown(global::System.IO.Stream stream, int keyByte)
		{
			global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
			if (key.Field == 0)
				throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
		}

		public static void Serialize(global::System.IO.Stream stream, NoticeBoss instance)
		{
			// Time is always written, so the smallest output is two bytes: for Time 0, that is 8
			// followed by the single-byte varint 0.
			stream.WriteByte(8);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Time);
		}

		public static byte[] SerializeToBytes(NoticeBoss instance)
		{
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream())
			{
				Serialize(memory, instance);
				return memory.ToArray();
			}
		}
	}
	
	/// <summary>
	/// One varint field, Result, under key 8.
	/// </summary>
	public class BossFight
	{
		public const int ResultFieldID = 1;

		public bool hasResult;

		public BossFight() {}
		
		private uint __Result;
		public uint Result
		{
			get {return __Result;}
			set {__Result = value;}
		}

		public static BossFight Deserialize(global::System.IO.Stream stream)
		{
			BossFight result = new BossFight();
			Deserialize(stream, result);
			return result;
		}

		public static BossFight DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			BossFight result = new BossFight();
			DeserializeLengthDelimited(stream, result);
			return result;
		}

		public static BossFight Deserialize(byte[] buffer)
		{
			BossFight result = new BossFight();
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream(buffer))
			{
				Deserialize(memory, result);
			}
			return result;
		}

		public static BossFight Deserialize(byte[] buffer, BossFight instance)
		{
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream(buffer))
			{
				Deserialize(memory, instance);
			}
			return instance;
		}

		public static BossFight Deserialize(global::System.IO.Stream stream, BossFight instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				if (ReadField(stream, instance, keyByte))
					continue;
				SkipUnknown(stream, keyByte);
			}
			return instance;
		}

		public static BossFight DeserializeLengthDelimited(global::System.IO.Stream stream, BossFight instance)
		{
			long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					throw new global::System.InvalidOperationException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				if (ReadField(stream, instance, keyByte))
					continue;
				SkipUnknown(stream, keyByte);
			}
			return instance;
		}

		private static bool ReadField(global::System.IO.Stream stream, BossFight instance, int keyByte)
		{
			// Result is read as an unsigned 32-bit varint, and hasResult records that it was
			// present.
			if (keyByte == 8)
			{
				instance.Result = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
				instance.hasResult = true;
				return true;
			}
			return false;
		}

		private static void SkipUnknown(global::System.IO.Stream stream, int keyByte)
		{
			global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
			if (key.Field == 0)
				throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
		}

		public static void Serialize(global::System.IO.Stream stream, BossFight instance)
		{
			// Result is always written. For example, Result 300 becomes key 8 followed by the
			// varint bytes 0xAC 0x02, where the low seven bits 0x2C gain the continuation bit and
			// 300 >> 7 = 2 follows.
			stream.WriteByte(8);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
		}

		public static byte[] SerializeToBytes(BossFight instance)
		{
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream())
			{
				Serialize(memory, instance);
				return memory.ToArray();
			}
		}
	}
	
	/// <summary>
	/// Same layout as BossFight: one varint under key 8, here stored as Damage.
	/// </summary>
	public class AttackBoss
	{
		public const int DamageFieldID = 1;

		public bool hasDamage;

		public AttackBoss() {}
		
		private uint __Damage;
		public uint Damage
		{
			get {return __Damage;}
			set {__Damage = value;}
		}

		public static AttackBoss Deserialize(global::System.IO.Stream stream)
		{
			AttackBoss result = new AttackBoss();
			Deserialize(stream, result);
			return result;
		}

		public static AttackBoss DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			AttackBoss result = new AttackBoss();
			DeserializeLengthDelimited(stream, result);
			return result;
		}

		public static AttackBoss Deserialize(byte[] buffer)
		{
			AttackBoss result = new AttackBoss();
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream(buffer))
			{
				Deserialize(memory, result);
			}
			return result;
		}

		public static AttackBoss Deserialize(byte[] buffer, AttackBoss instance)
		{
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream(buffer))
			{
				Deserialize(memory, instance);
			}
			return instance;
		}

		public static AttackBoss Deserialize(global::System.IO.Stream stream, AttackBoss instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				if (ReadField(stream, instance, keyByte))
					continue;
				SkipUnknown(stream, keyByte);
			}
			return instance;
		}

		public static AttackBoss DeserializeLengthDelimited(global::System.IO.Stream stream, AttackBoss instance)
		{
			long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					throw new global::System.InvalidOperationException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				if (ReadField(stream, instance, keyByte))
					continue;
				SkipUnknown(stream, keyByte);
			}
			return instance;
		}

		private static bool ReadField(global::System.IO.Stream stream, AttackBoss instance, int keyByte)
		{
			// Any value that fits the varint is accepted without range checks.
			if (keyByte == 8)
			{
				instance.Damage = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
				instance.hasDamage = true;
				return true;
			}
			return false;
		}

		private static void SkipUnknown(global::System.IO.Stream stream, int keyByte)
		{
			global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
			if (key.Field == 0)
				throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
		}

		public static void Serialize(global::System.IO.Stream stream, AttackBoss instance)
		{
			// Damage is always written, so an instance left at its defaults serializes to the two
			// bytes 8, 0.
			stream.WriteByte(8);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Damage);
		}

		public static byte[] SerializeToBytes(AttackBoss instance)
		{
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream())
			{
				Serialize(memory, instance);
				return memory.ToArray();
			}
		}
	}
	
	/// <summary>
	/// Two varints: Result under key 8 (field 1) and Damage under key 16 (2 &lt;&lt; 3 | 0).
	/// </summary>
	public class BossFightResult
	{
		public const int ResultFieldID = 1;
		public const int DamageFieldID = 2;

		public bool hasResult;
		public bool hasDamage;

		public BossFightResult() {}
		
		private uint __Result;
		public uint Result
		{
			get {return __Result;}
			set {__Result = value;}
		}
		
		private uint __Damage;
		public uint Damage
		{
			get {return __Damage;}
			set {__Damage = value;}
		}

		public static BossFightResult Deserialize(global::System.IO.Stream stream)
		{
			BossFightResult result = new BossFightResult();
			Deserialize(stream, result);
			return result;
		}

		public static BossFightResult DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			BossFightResult result = new BossFightResult();
			DeserializeLengthDelimited(stream, result);
			return result;
		}

		public static BossFightResult Deserialize(byte[] buffer)
		{
			BossFightResult result = new BossFightResult();
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream(buffer))
			{
				Deserialize(memory, result);
			}
			return result;
		}

		public static BossFightResult Deserialize(byte[] buffer, BossFightResult instance)
		{
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream(buffer))
			{
				Deserialize(memory, instance);
			}
			return instance;
		}

		public static BossFightResult Deserialize(global::System.IO.Stream stream, BossFightResult instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				if (ReadField(stream, instance, keyByte))
					continue;
				SkipUnknown(stream, keyByte);
			}
			return instance;
		}

		public static BossFightResult DeserializeLengthDelimited(global::System.IO.Stream stream, BossFightResult instance)
		{
			long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					throw new global::System.InvalidOperationException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				if (ReadField(stream, instance, keyByte))
					continue;
				SkipUnknown(stream, keyByte);
			}
			return instance;
		}

		private static bool ReadField(global::System.IO.Stream stream, BossFightResult instance, int keyByte)
		{
			// The two keys may arrive in either order or repeat. Each case only touches its own
			// field and flag, and the last value read wins.
			switch (keyByte)
			{
				case 8:
					instance.Result = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasResult = true;
					return true;
				case 16:
					instance.Damage = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasDamage = true;
					return true;
			}
			return false;
		}

		private static void SkipUnknown(global::System.IO.Stream stream, int keyByte)
		{
			global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
			if (key.Field == 0)
				throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
		}

		public static void Serialize(global::System.IO.Stream stream, BossFightResult instance)
		{
			// Both fields are always written in field order. For example, Result 1 and Damage 150
			// give the bytes 8, 1, 16, 0x96, 0x01, since 150 needs two varint bytes.
			stream.WriteByte(8);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
			stream.WriteByte(16);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Damage);
		}

		public static byte[] SerializeToBytes(BossFightResult instance)
		{
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream())
			{
				Serialize(memory, instance);
				return memory.ToArray();
			}
		}
	}
	
	/// <summary>
	/// Con is a 64-bit unsigned varint under key 8. Change is a nested PlayerBoss under key 18
	/// (field 2, wire type 2).
	/// </summary>
	public class BossChange
	{
		public const int ConFieldID = 1;
		public const int ChangeFieldID = 2;

		public bool hasCon;
		public bool hasChange;

		public BossChange() {}
		
		private ulong __Con;
		public ulong Con
		{
			get {return __Con;}
			set {__Con = value;}
		}
		
		private Msg.PlayerBoss __Change;
		public Msg.PlayerBoss Change
		{
			get {return __Change;}
			set {__Change = value;}
		}

		public static BossChange Deserialize(global::System.IO.Stream stream)
		{
			BossChange result = new BossChange();
			Deserialize(stream, result);
			return result;
		}

		public static BossChange DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			BossChange result = new BossChange();
			DeserializeLengthDelimited(stream, result);
			return result;
		}

		public static BossChange Deserialize(byte[] buffer)
		{
			BossChange result = new BossChange();
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream(buffer))
			{
				Deserialize(memory, result);
			}
			return result;
		}

		public static BossChange Deserialize(byte[] buffer, BossChange instance)
		{
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream(buffer))
			{
				Deserialize(memory, instance);
			}
			return instance;
		}

		public static BossChange Deserialize(global::System.IO.Stream stream, BossChange instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				if (ReadField(stream, instance, keyByte))
					continue;
				SkipUnknown(stream, keyByte);
			}
			return instance;
		}

		public static BossChange DeserializeLengthDelimited(global::System.IO.Stream stream, BossChange instance)
		{
			long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					throw new global::System.InvalidOperationException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				if (ReadField(stream, instance, keyByte))
					continue;
				SkipUnknown(stream, keyByte);
			}
			return instance;
		}

		private static bool ReadField(global::System.IO.Stream stream, BossChange instance, int keyByte)
		{
			switch (keyByte)
			{
				case 8:
					// ReadUInt64 is used because Con is a ulong. A 64-bit varint can take up to
					// ten bytes.
					instance.Con = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasCon = true;
					return true;
				case 18:
					// As with Kill in RankBoss, an existing Change is read into rather than
					// replaced when key 18 repeats.
					if (instance.Change == null)
						instance.Change = Msg.PlayerBoss.DeserializeLengthDelimited(stream);
					else
						Msg.PlayerBoss.DeserializeLengthDelimited(stream, instance.Change);
					instance.hasChange = true;
					return true;
			}
			return false;
		}

		private static void SkipUnknown(global::System.IO.Stream stream, int keyByte)
		{
			global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
			if (key.Field == 0)
				throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
		}

		public static void Serialize(global::System.IO.Stream stream, BossChange instance)
		{
			// Con is always written, while Change is written only when non-null. Reading back a
			// message with no Change leaves Change null and hasChange false.
			stream.WriteByte(8);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, instance.Con);
			if (instance.Change != null)
			{
				stream.WriteByte(18);
				using (global::System.IO.MemoryStream nested = new global::System.IO.MemoryStream())
				{
					Msg.PlayerBoss.Serialize(nested, instance.Change);
					uint length = (uint)nested.Length;
					global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
					stream.Write(nested.GetBuffer(), 0, (int)length);
				}
			}
		}

		public static byte[] SerializeToBytes(BossChange instance)
		{
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream())
			{
				Serialize(memory, instance);
				return memory.ToArray();
			}
		}
	}
	
	/// <summary>
	/// Con is a ulong varint under key 8, Rank is a repeated PlayerBoss under key 18, and Id is a
	/// varint under key 24 (3 &lt;&lt; 3 | 0).
	/// </summary>
	public class BossData
	{
		public const int ConFieldID = 1;
		public const int RankFieldID = 2;
		public const int IdFieldID = 3;

		public bool hasCon;
		public bool hasRank;
		public bool hasId;

		public BossData() {}
		
		private ulong __Con;
		public ulong Con
		{
			get {return __Con;}
			set {__Con = value;}
		}
		
		private global::System.Collections.Generic.List<Msg.PlayerBoss> __Rank;
		public global::System.Collections.Generic.List<Msg.PlayerBoss> Rank
		{
			get {return __Rank;}
			set {__Rank = value;}
		}
		
		private uint __Id;
		public uint Id
		{
			get {return __Id;}
			set {__Id = value;}
		}

		public static BossData Deserialize(global::System.IO.Stream stream)
		{
			BossData result = new BossData();
			Deserialize(stream, result);
			return result;
		}

		public static BossData DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			BossData result = new BossData();
			DeserializeLengthDelimited(stream, result);
			return result;
		}

		public static BossData Deserialize(byte[] buffer)
		{
			BossData result = new BossData();
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream(buffer))
			{
				Deserialize(memory, result);
			}
			return result;
		}

		public static BossData Deserialize(byte[] buffer, BossData instance)
		{
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream(buffer))
			{
				Deserialize(memory, instance);
			}
			return instance;
		}

		public static BossData Deserialize(global::System.IO.Stream stream, BossData instance)
		{
			// Rank must exist before the loop because case 18 adds to it without a null check.
			if (instance.Rank == null)
				instance.Rank = new global::System.Collections.Generic.List<Msg.PlayerBoss>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				if (ReadField(stream, instance, keyByte))
					continue;
				SkipUnknown(stream, keyByte);
			}
			return instance;
		}

		public static BossData DeserializeLengthDelimited(global::System.IO.Stream stream, BossData instance)
		{
			if (instance.Rank == null)
				instance.Rank = new global::System.Collections.Generic.List<Msg.PlayerBoss>();
			long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					throw new global::System.InvalidOperationException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				if (ReadField(stream, instance, keyByte))
					continue;
				SkipUnknown(stream, keyByte);
			}
			return instance;
		}

		private static bool ReadField(global::System.IO.Stream stream, BossData instance, int keyByte)
		{
			switch (keyByte)
			{
				case 8:
					instance.Con = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					instance.hasCon = true;
					return true;
				case 18:
					// Each key 18 appends one new element. In BossChange, by contrast, the same
					// key byte is read into a single object.
					instance.Rank.Add(Msg.PlayerBoss.DeserializeLengthDelimited(stream));
					instance.hasRank = true;
					return true;
				case 24:
					instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					instance.hasId = true;
					return true;
			}
			return false;
		}

		private static void SkipUnknown(global::System.IO.Stream stream, int keyByte)
		{
			global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
			if (key.Field == 0)
				throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
		}

		public static void Serialize(global::System.IO.Stream stream, BossData instance)
		{
			// Con comes first, then the Rank entries, then Id. Con and Id are always written, so a
			// default BossData with a null Rank serializes to the bytes 8, 0, 24, 0.
			stream.WriteByte(8);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, instance.Con);
			if (instance.Rank != null)
			{
				foreach (Msg.PlayerBoss item in instance.Rank)
				{
					stream.WriteByte(18);
					using (global::System.IO.MemoryStream nested = new global::System.IO.MemoryStream())
					{
						Msg.PlayerBoss.Serialize(nested, item);
						uint length = (uint)nested.Length;
						global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
						stream.Write(nested.GetBuffer(), 0, (int)length);
					}
				}
			}
			stream.WriteByte(24);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
		}

		/// <summary>
		/// The returned array holds exactly the bytes Serialize produced and can be passed to
		/// Deserialize(byte[]) to read them back.
		/// </summary>
		public static byte[] SerializeToBytes(BossData instance)
		{
			using (global::System.IO.MemoryStream memory = new global::System.IO.MemoryStream())
			{
				Serialize(memory, instance);
				return memory.ToArray();
			}
		}
	}
	
}
