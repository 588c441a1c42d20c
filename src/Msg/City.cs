/*
 * Message classes for protobuf messages. Each class keeps its fields behind properties, each with
 * a has-flag and a field-number constant, and has static methods that read and write the wire
 * format through the SilentOrbit ProtocolParser helpers. All reading funnels into one loop per
 * class. The loop matches single-byte keys of known fields, merges values into a given instance
 * and skips anything else. The other Deserialize overloads only create an instance or wrap a byte
 * array in a MemoryStream first. Nested messages are read through their own
 * DeserializeLengthDelimited and written by serializing them into a scratch MemoryStream so the
 * length prefix is known. Serialize works from property values and never reads the has-flags,
 * which only the readers set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
namespace Msg
{
	#region City
	/// <summary>
	/// Holds a string under field 1, a nested PlayerCity under field 5 and uint values under fields
	/// 2 to 4 and 6 to 9. Every uint is written even when zero. So deserializing anything this
	/// class serialized sets all uint has-flags to true, whether or not the sender ever assigned
	/// them.
	/// </summary>
	public class City
	{
		private string __pb_Id;
		/// <summary>
		/// Set to true only by the readers when field 1 arrives. Nothing here clears it, and
		/// Serialize decides whether to write _Id from whether it is null, not from this flag.
		/// </summary>
		public bool has_Id;
		/// <summary>
		/// Field 1 with wire type 2 (length-delimited) gives key byte 1 &lt;&lt; 3 | 2 = 10, the
		/// value matched by the readers and written by Serialize.
		/// </summary>
		public const int _IdFieldID = 1;
		public string _Id
		{
			get { return __pb_Id; }
			set { __pb_Id = value; }
		}
		private uint __pb_Id_;
		public bool hasId;
		/// <summary>
		/// Field 2 as a varint gives key byte 2 &lt;&lt; 3 | 0 = 16. Note that _Id and Id are
		/// separate fields with separate numbers.
		/// </summary>
		public const int IdFieldID = 2;
		public uint Id
		{
			get { return __pb_Id_; }
			set { __pb_Id_ = value; }
		}
		private uint __pb_CityId;
		public bool hasCityId;
		public const int CityIdFieldID = 3;
		public uint CityId
		{
			get { return __pb_CityId; }
			set { __pb_CityId = value; }
		}
		private uint __pb_CityType;
		public bool hasCityType;
		public const int CityTypeFieldID = 4;
		public uint CityType
		{
			get { return __pb_CityType; }
			set { __pb_CityType = value; }
		}
		/// <summary>
		/// Null means field 5 is absent, and Serialize then writes nothing for it.
		/// </summary>
		private PlayerCity __pb_Owner = null;
		public bool hasOwner;
		public const int OwnerFieldID = 5;
		public PlayerCity Owner
		{
			// The ?? null changes nothing: the getter returns the stored reference, which may be
			// null.
			get { return __pb_Owner ?? null; }
			set { __pb_Owner = value; }
		}
		private uint __pb_State;
		public bool hasState;
		public const int StateFieldID = 6;
		public uint State
		{
			get { return __pb_State; }
			set { __pb_State = value; }
		}
		private uint __pb_Attacktime;
		public bool hasAttacktime;
		public const int AttacktimeFieldID = 7;
		public uint Attacktime
		{
			get { return __pb_Attacktime; }
			set { __pb_Attacktime = value; }
		}
		private uint __pb_ProTime;
		public bool hasProTime;
		public const int ProTimeFieldID = 8;
		public uint ProTime
		{
			get { return __pb_ProTime; }
			set { __pb_ProTime = value; }
		}
		private uint __pb_Produce;
		public bool hasProduce;
		public const int ProduceFieldID = 9;
		public uint Produce
		{
			get { return __pb_Produce; }
			set { __pb_Produce = value; }
		}
		public City() {
		}
		/// <summary>
		/// Reads until the stream ends, so the stream must hold this one message and nothing after
		/// it.
		/// </summary>
		public static City Deserialize(
			System.IO.Stream stream)
		{
			var instance = new City();
			Deserialize(stream, instance);
			return instance;
		}
		/// <summary>
		/// Reads a message that starts with a varint byte length, the form in which City appears
		/// nested inside MyCityData.
		/// </summary>
		public static City DeserializeLengthDelimited(
			System.IO.Stream stream)
		{
			var instance = new City();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		/// <summary>
		/// Every byte of the array is treated as part of a single message.
		/// </summary>
		public static City Deserialize(
			byte[] buffer)
		{
			var instance = new City();
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		/// <summary>
		/// Merges into an existing instance rather than a fresh one. Fields present in the buffer
		/// overwrite old values, and fields absent from it keep theirs.
		/// </summary>
		public static City Deserialize(
			byte[] buffer,
			City instance)
		{
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		/// <summary>
		/// Each pass reads one key byte. Bytes that name a known field with its expected wire type
		/// are handled directly. Any other byte, including the first byte of a multi-byte key or a
		/// known field number under another wire type, falls through to ReadKey and is skipped. An
		/// empty stream returns the instance untouched.
		/// </summary>
		public static City Deserialize(
			System.IO.Stream stream,
			City instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				// Running out of data between fields is the normal end of a message that is not
				// length-delimited.
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					case 10:
					{
						// A second occurrence of a non-repeated field overwrites the first, so the
						// last value on the wire wins.
						instance._Id = pb::ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						continue;
					}
					case 16:
					{
						instance.Id = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					}
					case 24:
					{
						instance.CityId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasCityId = true;
						continue;
					}
					case 32:
					{
						instance.CityType = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasCityType = true;
						continue;
					}
					case 42:
					{
						// An existing Owner is merged into rather than replaced. A later field 5
						// therefore updates only the PlayerCity fields it carries.
						if(instance.Owner == null)
							instance.Owner = Msg.PlayerCity.DeserializeLengthDelimited(stream);
						else
							Msg.PlayerCity.DeserializeLengthDelimited(stream, instance.Owner);
						instance.hasOwner = true;
						continue;
					}
					case 48:
					{
						instance.State = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasState = true;
						continue;
					}
					case 56:
					{
						instance.Attacktime = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasAttacktime = true;
						continue;
					}
					case 64:
					{
						instance.ProTime = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasProTime = true;
						continue;
					}
					case 72:
					{
						instance.Produce = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasProduce = true;
						continue;
					}
				}
			    
				// Reached only when no case matched. The already-consumed byte is handed to
				// ReadKey so the full key, with field number and wire type, can drive SkipKey.
				var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
				// Field number 0 is never valid in protobuf. For example, any key byte from 0 to 7
				// decodes to field 0 and aborts the read here.
				if (key.Field == 0)
					throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
				pb::ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}
		/// <summary>
		/// Reads the varint length first, then stops once Position reaches the start position plus
		/// that length. For example, a length of 12 read when Position is 40 gives a limit of 52.
		/// The stream must support Position.
		/// </summary>
		public static City DeserializeLengthDelimited(System.IO.Stream stream, City instance)
		{
			long length = pb::ProtocolParser.ReadUInt32(stream);
			long limit = stream.Position + length;
			while (true)
			{
				// Passing the limit means the last value ran beyond the declared length. That is
				// reported as an error instead of being accepted.
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new System.InvalidOperationException("Read past max limit");
				}

				int keyByte = stream.ReadByte();
				// The limit has not been reached yet, so running out of data means the message is
				// truncated. This differs from Deserialize, which stops quietly.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch (keyByte)
				{
					case 10:
					{
						instance._Id = pb::ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						continue;
					}
					case 16:
					{
						instance.Id = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					}
					case 24:
					{
						instance.CityId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasCityId = true;
						continue;
					}
					case 32:
					{
						instance.CityType = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasCityType = true;
						continue;
					}
					case 42:
					{
						if(instance.Owner == null)
							instance.Owner = Msg.PlayerCity.DeserializeLengthDelimited(stream);
						else
							Msg.PlayerCity.DeserializeLengthDelimited(stream, instance.Owner);
						instance.hasOwner = true;
						continue;
					}
					case 48:
					{
						instance.State = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasState = true;
						continue;
					}
					case 56:
					{
						instance.Attacktime = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasAttacktime = true;
						continue;
					}
					case 64:
					{
						instance.ProTime = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasProTime = true;
						continue;
					}
					case 72:
					{
						instance.Produce = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasProduce = true;
						continue;
					}
				}
			    
				var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
				if (key.Field == 0)
					throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
				pb::ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}
		/// <summary>
		/// Writes fields in ascending field-number order. _Id and Owner are left out when null.
		/// Every uint is always written, even when zero. With _Id and Owner both null, the output
		/// is 16 bytes: eight keys, each followed by a one-byte varint 0.
		/// </summary>
		public static void Serialize(
			System.IO.Stream stream,
			City instance)
		{
			if(instance._Id != null)
			{
				stream.WriteByte(10);
				// The string is written as its UTF-8 bytes, which the readers turn back into a
				// string with ReadString.
				pb::ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
			}
			stream.WriteByte(16);
			pb::ProtocolParser.WriteUInt32(stream, instance.Id);
			stream.WriteByte(24);
			pb::ProtocolParser.WriteUInt32(stream, instance.CityId);
			stream.WriteByte(32);
			pb::ProtocolParser.WriteUInt32(stream, instance.CityType);
			if (instance.Owner != null)
			{
				stream.WriteByte(42);
				// The nested message goes to a scratch stream first because its byte length must
				// be written before its contents.
				var msLength_Owner = new System.IO.MemoryStream();
				Msg.PlayerCity.Serialize(msLength_Owner, instance.Owner);
				uint lengthLength_Owner = (uint)msLength_Owner.Length;
				pb::ProtocolParser.WriteUInt32(stream, lengthLength_Owner);
				// GetBuffer returns the stream's internal array, which can be longer than the
				// data, so only the first Length bytes are copied.
				stream.Write(msLength_Owner.GetBuffer(), 0, (int)lengthLength_Owner);
			}
			stream.WriteByte(48);
			pb::ProtocolParser.WriteUInt32(stream, instance.State);
			stream.WriteByte(56);
			pb::ProtocolParser.WriteUInt32(stream, instance.Attacktime);
			stream.WriteByte(64);
			pb::ProtocolParser.WriteUInt32(stream, instance.ProTime);
			stream.WriteByte(72);
			pb::ProtocolParser.WriteUInt32(stream, instance.Produce);
		}
		/// <summary>
		/// ToArray returns a new array sized exactly to the bytes written.
		/// </summary>
		public static byte[] SerializeToBytes(
			City instance)
		{
			using (var ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
	#endregion
	
	#region MyCity
	/// <summary>
	/// Holds a string, several uint fields and a repeated uint list under field 4. Keys are 10, 16,
	/// 24, 32, 40 and 48 for fields 1 to 6.
	/// </summary>
	public class MyCity
	{
		private string __pb_Id;
		public bool has_Id;
		public const int _IdFieldID = 1;
		public string _Id
		{
			get { return __pb_Id; }
			set { __pb_Id = value; }
		}
		private uint __pb_PlayerId;
		public bool hasPlayerId;
		public const int PlayerIdFieldID = 2;
		public uint PlayerId
		{
			get { return __pb_PlayerId; }
			set { __pb_PlayerId = value; }
		}
		private uint __pb_Sid;
		public bool hasSid;
		public const int SidFieldID = 3;
		public uint Sid
		{
			get { return __pb_Sid; }
			set { __pb_Sid = value; }
		}
		/// <summary>
		/// Both readers create this list when it is null. After any deserialize call it is
		/// therefore non-null, even if no element arrived.
		/// </summary>
		private List<uint> __pb_ShowCity;
		/// <summary>
		/// Set once any element is read. It is not cleared if the list is later emptied or
		/// replaced.
		/// </summary>
		public bool hasShowCity;
		public const int ShowCityFieldID = 4;
		public List<uint> ShowCity
		{
			get { return __pb_ShowCity; }
			set { __pb_ShowCity = value; }
		}
		private uint __pb_OwnCity;
		public bool hasOwnCity;
		public const int OwnCityFieldID = 5;
		public uint OwnCity
		{
			get { return __pb_OwnCity; }
			set { __pb_OwnCity = value; }
		}
		private uint __pb_Time;
		public bool hasTime;
		public const int TimeFieldID = 6;
		public uint Time
		{
			get { return __pb_Time; }
			set { __pb_Time = value; }
		}
		public MyCity() {
		}
		public static MyCity Deserialize(
			System.IO.Stream stream)
		{
			var instance = new MyCity();
			Deserialize(stream, instance);
			return instance;
		}
		public static MyCity DeserializeLengthDelimited(
			System.IO.Stream stream)
		{
			var instance = new MyCity();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		public static MyCity Deserialize(
			byte[] buffer)
		{
			var instance = new MyCity();
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		public static MyCity Deserialize(
			byte[] buffer,
			MyCity instance)
		{
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		public static MyCity Deserialize(
			System.IO.Stream stream,
			MyCity instance)
		{
			// Created before the loop because case 32 calls Add on it. On a reused instance, new
			// elements are appended after the old ones, so reading the same bytes twice into one
			// instance doubles the list.
			if(instance.ShowCity == null)
				instance.ShowCity = new List<uint>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					case 10:
					{
						instance._Id = pb::ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						continue;
					}
					case 16:
					{
						instance.PlayerId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						continue;
					}
					case 24:
					{
						instance.Sid = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSid = true;
						continue;
					}
					case 32:
					{
						// Each key 32 carries one varint element. For example, the bytes 32 5 32 9
						// produce ShowCity [5, 9].
						instance.ShowCity.Add(pb::ProtocolParser.ReadUInt32(stream));
						instance.hasShowCity = true;
						continue;
					}
					case 40:
					{
						instance.OwnCity = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasOwnCity = true;
						continue;
					}
					case 48:
					{
						instance.Time = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasTime = true;
						continue;
					}
				}
			    
				var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
				if (key.Field == 0)
					throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
				pb::ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}
		/// <summary>
		/// The list is prepared before the length prefix is read, so even a zero-length message
		/// leaves ShowCity non-null.
		/// </summary>
		public static MyCity DeserializeLengthDelimited(System.IO.Stream stream, MyCity instance)
		{
			if(instance.ShowCity == null)
				instance.ShowCity = new List<uint>();
			long length = pb::ProtocolParser.ReadUInt32(stream);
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
					throw new System.IO.EndOfStreamException();
				switch (keyByte)
				{
					case 10:
					{
						instance._Id = pb::ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						continue;
					}
					case 16:
					{
						instance.PlayerId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						continue;
					}
					case 24:
					{
						instance.Sid = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSid = true;
						continue;
					}
					case 32:
					{
						instance.ShowCity.Add(pb::ProtocolParser.ReadUInt32(stream));
						instance.hasShowCity = true;
						continue;
					}
					case 40:
					{
						instance.OwnCity = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasOwnCity = true;
						continue;
					}
					case 48:
					{
						instance.Time = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasTime = true;
						continue;
					}
				}
			    
				var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
				if (key.Field == 0)
					throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
				pb::ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}
		public static void Serialize(
			System.IO.Stream stream,
			MyCity instance)
		{
			if(instance._Id != null)
			{
				stream.WriteByte(10);
				pb::ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
			}
			stream.WriteByte(16);
			pb::ProtocolParser.WriteUInt32(stream, instance.PlayerId);
			stream.WriteByte(24);
			pb::ProtocolParser.WriteUInt32(stream, instance.Sid);
			// A null list and an empty list both write nothing. A reader sees no difference and
			// returns an empty list in both cases.
			if (instance.ShowCity != null)
			{
				foreach (var element in instance.ShowCity)
				{
					// Elements are written one per key, unpacked, in list order, which is the
					// order the readers append them back.
					stream.WriteByte(32);
					pb::ProtocolParser.WriteUInt32(stream, element);
				}
			}
			stream.WriteByte(40);
			pb::ProtocolParser.WriteUInt32(stream, instance.OwnCity);
			stream.WriteByte(48);
			pb::ProtocolParser.WriteUInt32(stream, instance.Time);
		}
		public static byte[] SerializeToBytes(
			MyCity instance)
		{
			using (var ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
	#endregion
	
	#region MyCityData
	/// <summary>
	/// Holds one City under field 1, a repeated City list under field 2 and a uint under field 3.
	/// Each City is length-delimited on the wire.
	/// </summary>
	public class MyCityData
	{
		/// <summary>
		/// Null means field 1 is absent. Serialize writes key 10 only when this is set.
		/// </summary>
		private City __pb_OwnCity = null;
		public bool hasOwnCity;
		public const int OwnCityFieldID = 1;
		public City OwnCity
		{
			get { return __pb_OwnCity ?? null; }
			set { __pb_OwnCity = value; }
		}
		/// <summary>
		/// Repeated embedded City messages, written with key byte 2 &lt;&lt; 3 | 2 = 18 per
		/// element.
		/// </summary>
		private List<City> __pb_ShowCity;
		public bool hasShowCity;
		public const int ShowCityFieldID = 2;
		public List<City> ShowCity
		{
			get { return __pb_ShowCity; }
			set { __pb_ShowCity = value; }
		}
		private uint __pb_Time;
		public bool hasTime;
		public const int TimeFieldID = 3;
		public uint Time
		{
			get { return __pb_Time; }
			set { __pb_Time = value; }
		}
		public MyCityData() {
		}
		public static MyCityData Deserialize(
			System.IO.Stream stream)
		{
			var instance = new MyCityData();
			Deserialize(stream, instance);
			return instance;
		}
		public static MyCityData DeserializeLengthDelimited(
			System.IO.Stream stream)
		{
			var instance = new MyCityData();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		public static MyCityData Deserialize(
			byte[] buffer)
		{
			var instance = new MyCityData();
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		public static MyCityData Deserialize(
			byte[] buffer,
			MyCityData instance)
		{
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		public static MyCityData Deserialize(
			System.IO.Stream stream,
			MyCityData instance)
		{
			// Created before the loop so case 18 can append. Elements already in the list on a
			// reused instance are kept.
			if(instance.ShowCity == null)
				instance.ShowCity = new List<City>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					case 10:
					{
						// OwnCity is merged into when it already exists.
						// City.DeserializeLengthDelimited consumes the length prefix and exactly
						// the bytes it announces, leaving the stream at the next key.
						if(instance.OwnCity == null)
							instance.OwnCity = City.DeserializeLengthDelimited(stream);
						else
							City.DeserializeLengthDelimited(stream, instance.OwnCity);
						instance.hasOwnCity = true;
						continue;
					}
					case 18:
					{
						// Every field-2 occurrence creates a new City and appends it. Elements are
						// never merged with one another.
						instance.ShowCity.Add(City.DeserializeLengthDelimited(stream));
						instance.hasShowCity = true;
						continue;
					}
					case 24:
					{
						instance.Time = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasTime = true;
						continue;
					}
				}
			    
				var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
				if (key.Field == 0)
					throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
				pb::ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}
		public static MyCityData DeserializeLengthDelimited(System.IO.Stream stream, MyCityData instance)
		{
			if(instance.ShowCity == null)
				instance.ShowCity = new List<City>();
			long length = pb::ProtocolParser.ReadUInt32(stream);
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
					throw new System.IO.EndOfStreamException();
				switch (keyByte)
				{
					case 10:
					{
						if(instance.OwnCity == null)
							instance.OwnCity = City.DeserializeLengthDelimited(stream);
						else
							City.DeserializeLengthDelimited(stream, instance.OwnCity);
						instance.hasOwnCity = true;
						continue;
					}
					case 18:
					{
						instance.ShowCity.Add(City.DeserializeLengthDelimited(stream));
						instance.hasShowCity = true;
						continue;
					}
					case 24:
					{
						instance.Time = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasTime = true;
						continue;
					}
				}
			    
				var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
				if (key.Field == 0)
					throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
				pb::ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}
		public static void Serialize(
			System.IO.Stream stream,
			MyCityData instance)
		{
			// OwnCity is length-delimited: key 10, varint length, then the City bytes from the
			// scratch stream.
			if (instance.OwnCity != null)
			{
				stream.WriteByte(10);
				var msLength_OwnCity = new System.IO.MemoryStream();
				City.Serialize(msLength_OwnCity, instance.OwnCity);
				uint lengthLength_OwnCity = (uint)msLength_OwnCity.Length;
				pb::ProtocolParser.WriteUInt32(stream, lengthLength_OwnCity);
				stream.Write(msLength_OwnCity.GetBuffer(), 0, (int)lengthLength_OwnCity);
			}
			if (instance.ShowCity != null)
			{
				// Each element gets its own key 18, length and bytes, with a fresh scratch stream
				// per element. No element may be null, because City.Serialize reads the element's
				// _Id first.
				foreach (var element in instance.ShowCity)
				{
					stream.WriteByte(18);
					var msLength_ShowCity = new System.IO.MemoryStream();
					City.Serialize(msLength_ShowCity, element);
					uint lengthLength_ShowCity = (uint)msLength_ShowCity.Length;
					pb::ProtocolParser.WriteUInt32(stream, lengthLength_ShowCity);
					stream.Write(msLength_ShowCity.GetBuffer(), 0, (int)lengthLength_ShowCity);
				}
			}
			// Time is always written, even when zero.
			stream.WriteByte(24);
			pb::ProtocolParser.WriteUInt32(stream, instance.Time);
		}
		public static byte[] SerializeToBytes(
			MyCityData instance)
		{
			using (var ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
	#endregion
	
	#region AttackCity
	/// <summary>
	/// Holds two uint fields and an optional nested FightData under field 3, key byte 3 &lt;&lt; 3
	/// | 2 = 26.
	/// </summary>
	public class AttackCity
	{
		private uint __pb_Id;
		public bool hasId;
		public const int IdFieldID = 1;
		public uint Id
		{
			get { return __pb_Id; }
			set { __pb_Id = value; }
		}
		private uint __pb_Result;
		public bool hasResult;
		public const int ResultFieldID = 2;
		public uint Result
		{
			get { return __pb_Result; }
			set { __pb_Result = value; }
		}
		/// <summary>
		/// Null means field 3 is absent. When present, it is written as a length-delimited
		/// FightData.
		/// </summary>
		private FightData __pb_Owner = null;
		public bool hasOwner;
		public const int OwnerFieldID = 3;
		public FightData Owner
		{
			get { return __pb_Owner ?? null; }
			set { __pb_Owner = value; }
		}
		public AttackCity() {
		}
		public static AttackCity Deserialize(
			System.IO.Stream stream)
		{
			var instance = new AttackCity();
			Deserialize(stream, instance);
			return instance;
		}
		public static AttackCity DeserializeLengthDelimited(
			System.IO.Stream stream)
		{
			var instance = new AttackCity();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		public static AttackCity Deserialize(
			byte[] buffer)
		{
			var instance = new AttackCity();
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		public static AttackCity Deserialize(
			byte[] buffer,
			AttackCity instance)
		{
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		public static AttackCity Deserialize(
			System.IO.Stream stream,
			AttackCity instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					case 8:
					{
						instance.Id = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					}
					case 16:
					{
						instance.Result = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasResult = true;
						continue;
					}
					case 26:
					{
						// An existing FightData is merged into instead of replaced, so only the
						// fields present in this occurrence change.
						if(instance.Owner == null)
							instance.Owner = FightData.DeserializeLengthDelimited(stream);
						else
							FightData.DeserializeLengthDelimited(stream, instance.Owner);
						instance.hasOwner = true;
						continue;
					}
				}
			    
				var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
				if (key.Field == 0)
					throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
				pb::ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}
		public static AttackCity DeserializeLengthDelimited(System.IO.Stream stream, AttackCity instance)
		{
			// A length prefix of 0 puts the limit at the current position, so the loop exits at
			// once with an unchanged instance.
			long length = pb::ProtocolParser.ReadUInt32(stream);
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
					throw new System.IO.EndOfStreamException();
				switch (keyByte)
				{
					case 8:
					{
						instance.Id = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					}
					case 16:
					{
						instance.Result = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasResult = true;
						continue;
					}
					case 26:
					{
						if(instance.Owner == null)
							instance.Owner = FightData.DeserializeLengthDelimited(stream);
						else
							FightData.DeserializeLengthDelimited(stream, instance.Owner);
						instance.hasOwner = true;
						continue;
					}
				}
			    
				var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
				if (key.Field == 0)
					throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
				pb::ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}
		public static void Serialize(
			System.IO.Stream stream,
			AttackCity instance)
		{
			// Key 8 is field 1 as a varint. Id and Result are always written; Owner is written
			// only when non-null.
			stream.WriteByte(8);
			pb::ProtocolParser.WriteUInt32(stream, instance.Id);
			stream.WriteByte(16);
			pb::ProtocolParser.WriteUInt32(stream, instance.Result);
			if (instance.Owner != null)
			{
				// Same scratch-stream approach as City.Serialize uses for its Owner: serialize
				// first, then write the length and copy exactly Length bytes from GetBuffer.
				stream.WriteByte(26);
				var msLength_Owner = new System.IO.MemoryStream();
				FightData.Serialize(msLength_Owner, instance.Owner);
				uint lengthLength_Owner = (uint)msLength_Owner.Length;
				pb::ProtocolParser.WriteUInt32(stream, lengthLength_Owner);
				stream.Write(msLength_Owner.GetBuffer(), 0, (int)lengthLength_Owner);
			}
		}
		public static byte[] SerializeToBytes(
			AttackCity instance)
		{
			using (var ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
	#endregion
	
	#region AttackCityResult
	/// <summary>
	/// Holds three uint fields and no nested messages. Every serialized instance carries the keys
	/// 8, 16 and 24 in that order, each followed by a varint.
	/// </summary>
	public class AttackCityResult
	{
		private uint __pb_Result;
		public bool hasResult;
		public const int ResultFieldID = 1;
		public uint Result
		{
			get { return __pb_Result; }
			set { __pb_Result = value; }
		}
		private uint __pb_Flag;
		public bool hasFlag;
		public const int FlagFieldID = 2;
		public uint Flag
		{
			get { return __pb_Flag; }
			set { __pb_Flag = value; }
		}
		private uint __pb_Silver;
		public bool hasSilver;
		public const int SilverFieldID = 3;
		public uint Silver
		{
			get { return __pb_Silver; }
			set { __pb_Silver = value; }
		}
		public AttackCityResult() {
		}
		public static AttackCityResult Deserialize(
			System.IO.Stream stream)
		{
			var instance = new AttackCityResult();
			Deserialize(stream, instance);
			return instance;
		}
		public static AttackCityResult DeserializeLengthDelimited(
			System.IO.Stream stream)
		{
			var instance = new AttackCityResult();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		public static AttackCityResult Deserialize(
			byte[] buffer)
		{
			var instance = new AttackCityResult();
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		public static AttackCityResult Deserialize(
			byte[] buffer,
			AttackCityResult instance)
		{
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		public static AttackCityResult Deserialize(
			System.IO.Stream stream,
			AttackCityResult instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					case 8:
					{
						instance.Result = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasResult = true;
						continue;
					}
					case 16:
					{
						instance.Flag = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasFlag = true;
						continue;
					}
					case 24:
					{
						instance.Silver = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSilver = true;
						continue;
					}
				}
			    
				var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
				if (key.Field == 0)
					throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
				pb::ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}
		public static AttackCityResult DeserializeLengthDelimited(System.IO.Stream stream, AttackCityResult instance)
		{
			// The length is widened to long before Position is added, so the limit is computed in
			// 64-bit arithmetic.
			long length = pb::ProtocolParser.ReadUInt32(stream);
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
					throw new System.IO.EndOfStreamException();
				switch (keyByte)
				{
					case 8:
					{
						instance.Result = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasResult = true;
						continue;
					}
					case 16:
					{
						instance.Flag = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasFlag = true;
						continue;
					}
					case 24:
					{
						instance.Silver = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSilver = true;
						continue;
					}
				}
			    
				var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
				if (key.Field == 0)
					throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
				pb::ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}
		public static void Serialize(
			System.IO.Stream stream,
			AttackCityResult instance)
		{
			// Written unconditionally in field order, without consulting hasResult, hasFlag or
			// hasSilver.
			stream.WriteByte(8);
			pb::ProtocolParser.WriteUInt32(stream, instance.Result);
			stream.WriteByte(16);
			pb::ProtocolParser.WriteUInt32(stream, instance.Flag);
			stream.WriteByte(24);
			pb::ProtocolParser.WriteUInt32(stream, instance.Silver);
		}
		/// <summary>
		/// With all three fields zero, the returned array is the six bytes 8 0 16 0 24 0. A uint of
		/// up to five varint bytes per field caps the size at 18 bytes.
		/// </summary>
		public static byte[] SerializeToBytes(
			AttackCityResult instance)
		{
			using (var ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
	#endregion
	
}

#endregion
#pragma warning restore 1591, 0612, 3021
