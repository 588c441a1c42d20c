/*
 * Defines three task messages: a record with a string key and seven uint fields, a wrapper holding
 * a repeated list of those records, and a two-field result. Each one reads through a key-byte
 * dispatch loop that runs either to end of stream or, in DeserializeLengthDelimited, up to a size
 * prefix, and writes fields back in field order. TaskData nests each Task by writing it into a
 * scratch stream and prefixing its length, and reads it back through
 * Task.DeserializeLengthDelimited, so both sides rely on that framing.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
namespace Msg
{
	public class Task
	{
	
		/// <summary>
		/// _Id is field 1, a length-delimited string with key 10. Fields 2 to 8 are varints with
		/// keys 16, 24, 32, 40, 48, 56 and 64.
		/// </summary>
		public const int _IdFieldID = 1;
		public const int PlayerIdFieldID = 2;
		public const int SidFieldID = 3;
		public const int TaskIdFieldID = 4;
		public const int TypeFieldID = 5;
		public const int NumFieldID = 6;
		public const int StateFieldID = 7;
		public const int PretaskFieldID = 8;
		public string _Id { get; set; }
	
		public uint PlayerId { get; set; }
	
		public uint Sid { get; set; }
	
		public uint TaskId { get; set; }
	
		public uint Type { get; set; }
	
		public uint Num { get; set; }
	
		public uint State { get; set; }
	
		public uint Pretask { get; set; }

		/// <summary>
		/// Set only when the read loop meets the field. Serialize ignores these flags and checks
		/// only _Id for null.
		/// </summary>
		public bool has_Id;
		
		public bool hasPlayerId;
		
		public bool hasSid;
		
		public bool hasTaskId;
		
		public bool hasType;
		
		public bool hasNum;
		
		public bool hasState;
		
		public bool hasPretask;
		
		public Task()
		{
		}
		
		public static Task Deserialize(global::System.IO.Stream stream)
		{
			Task instance = new Task();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static Task DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			Task instance = new Task();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static Task Deserialize(byte[] buffer)
		{
			Task instance = new Task();
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Decodes into a caller-supplied instance and returns it; only fields present in the
		/// buffer change.
		/// </summary>
		public static Task Deserialize(byte[] buffer, Task instance)
		{
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Consumes the stream until ReadByte returns -1, so a Task embedded in a larger stream
		/// must go through DeserializeLengthDelimited. Fields absent from the input keep the values
		/// the instance already held.
		/// </summary>
		public static Task Deserialize(global::System.IO.Stream stream, Task instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					case 10:
						// The string is read back from the length-prefixed UTF-8 bytes that
						// Serialize writes under key 10.
						instance._Id = pb::ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						continue;
					case 16:
						instance.PlayerId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						continue;
					case 24:
						instance.Sid = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSid = true;
						continue;
					case 32:
						instance.TaskId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasTaskId = true;
						continue;
					case 40:
						instance.Type = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasType = true;
						continue;
					case 48:
						instance.Num = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasNum = true;
						continue;
					case 56:
						instance.State = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasState = true;
						continue;
					case 64:
						instance.Pretask = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasPretask = true;
						continue;
					default:
						// Multi-byte keys, such as those for field numbers above 15, and unknown
						// fields arrive here. Field 0 aborts with IOException; anything else is
						// skipped by its wire type.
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
		
		public static Task DeserializeLengthDelimited(global::System.IO.Stream stream, Task instance)
		{
			// Example: a Task of 12 bytes whose prefix is read starting at position 2 leaves
			// Position at 3, so the loop stops at limit 15.
			long length = pb::ProtocolParser.ReadUInt32(stream);
			long limit = stream.Position + length;
			while (true)
			{
				// The limit is checked before each key. If the last field ran past it, the message
				// is rejected with InvalidOperationException.
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new global::System.InvalidOperationException("Read past max limit");
				}
				
				int keyByte = stream.ReadByte();
				// Reaching the end of data before the limit means the prefix promised more bytes
				// than were sent.
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (keyByte)
				{
					case 10:
						instance._Id = pb::ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						continue;
					case 16:
						instance.PlayerId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						continue;
					case 24:
						instance.Sid = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasSid = true;
						continue;
					case 32:
						instance.TaskId = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasTaskId = true;
						continue;
					case 40:
						instance.Type = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasType = true;
						continue;
					case 48:
						instance.Num = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasNum = true;
						continue;
					case 56:
						instance.State = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasState = true;
						continue;
					case 64:
						instance.Pretask = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasPretask = true;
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
		
		public static void Serialize(global::System.IO.Stream stream, Task instance)
		{
			// A null _Id is left out entirely, so reading into a fresh instance leaves _Id null
			// and has_Id false.
			if (instance._Id != null)
			{
				stream.WriteByte(10);
				pb::ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
			}
			// All seven uint fields are written even when they are zero, each as at least two
			// bytes: Num 0 still gives 30 00.
			stream.WriteByte(16);
			pb::ProtocolParser.WriteUInt32(stream, instance.PlayerId);
			stream.WriteByte(24);
			pb::ProtocolParser.WriteUInt32(stream, instance.Sid);
			stream.WriteByte(32);
			pb::ProtocolParser.WriteUInt32(stream, instance.TaskId);
			stream.WriteByte(40);
			pb::ProtocolParser.WriteUInt32(stream, instance.Type);
			stream.WriteByte(48);
			pb::ProtocolParser.WriteUInt32(stream, instance.Num);
			stream.WriteByte(56);
			pb::ProtocolParser.WriteUInt32(stream, instance.State);
			stream.WriteByte(64);
			pb::ProtocolParser.WriteUInt32(stream, instance.Pretask);
		}
		
		/// <summary>
		/// Returns the bare message without a size prefix, matching Deserialize(byte[]) rather than
		/// DeserializeLengthDelimited.
		/// </summary>
		public static byte[] SerializeToBytes(Task instance)
		{
			using (var ms = new global::System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
	}
	/// <summary>
	/// TaskList
	/// </summary>
	public class TaskData
	{
	
		public const int TasksFieldID = 1;
		/// <summary>
		/// A repeated field: each element is a separate key 10 entry holding one length-prefixed
		/// Task.
		/// </summary>
		public List<Task> Tasks { get; set; }

		public bool hasTasks;
		
		public TaskData()
		{
		}
		
		public static TaskData Deserialize(global::System.IO.Stream stream)
		{
			TaskData instance = new TaskData();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static TaskData DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			TaskData instance = new TaskData();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static TaskData Deserialize(byte[] buffer)
		{
			TaskData instance = new TaskData();
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static TaskData Deserialize(byte[] buffer, TaskData instance)
		{
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads to end of stream, appending one Task per key 10 entry in the order they appear on
		/// the wire.
		/// </summary>
		public static TaskData Deserialize(global::System.IO.Stream stream, TaskData instance)
		{
			// The list is created before reading so that key 10 can append to it. On a reused
			// instance, new tasks are added after the existing ones.
			if(instance.Tasks == null)
				instance.Tasks = new List<Task>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					case 10:
						// Each element is bounded by its own prefix, so reading one Task stops at
						// its end and returns here for the next key.
						instance.Tasks.Add(Task.DeserializeLengthDelimited(stream));
						instance.hasTasks = true;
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
		
		public static TaskData DeserializeLengthDelimited(global::System.IO.Stream stream, TaskData instance)
		{
			if(instance.Tasks == null)
				instance.Tasks = new List<Task>();
			// The outer prefix covers all nested entries, including their own keys and prefixes.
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
					case 10:
						instance.Tasks.Add(Task.DeserializeLengthDelimited(stream));
						instance.hasTasks = true;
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
		
		public static void Serialize(global::System.IO.Stream stream, TaskData instance)
		{
			if (instance.Tasks != null)
			{
				// Each Task is serialized into a scratch stream to learn its size, and only tSize
				// bytes of GetBuffer are copied. A null or empty list writes nothing; reading that
				// back gives an empty list with hasTasks false.
				foreach (var item in instance.Tasks)
				{
					stream.WriteByte(10);
					using (var ms = new global::System.IO.MemoryStream())
					{
						Task.Serialize(ms, item);
						uint tSize = (uint)ms.Length;
						pb::ProtocolParser.WriteUInt32(stream, tSize);
						stream.Write(ms.GetBuffer(), 0, (int)tSize);
					}
				}
			}
		}
		
		public static byte[] SerializeToBytes(TaskData instance)
		{
			using (var ms = new global::System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				// ToArray copies only the written bytes, unlike GetBuffer.
				return ms.ToArray();
			}
		}
		
	}
	/// <summary>
	/// TaskFinish
	/// </summary>
	public class FinishTask
	{
	
		/// <summary>
		/// Two varint fields: Id under key 8 and Res under key 16.
		/// </summary>
		public const int IdFieldID = 1;
		public const int ResFieldID = 2;
		/// <summary>
		/// 玩家id
		/// </summary>
		public uint Id { get; set; }
	
		public uint Res { get; set; }

		public bool hasId;
		
		public bool hasRes;
		
		public FinishTask()
		{
		}
		
		public static FinishTask Deserialize(global::System.IO.Stream stream)
		{
			FinishTask instance = new FinishTask();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static FinishTask DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			FinishTask instance = new FinishTask();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static FinishTask Deserialize(byte[] buffer)
		{
			FinishTask instance = new FinishTask();
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static FinishTask Deserialize(byte[] buffer, FinishTask instance)
		{
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Keys for other fields, such as field 3, are skipped, so only Id and Res are kept.
		/// </summary>
		public static FinishTask Deserialize(global::System.IO.Stream stream, FinishTask instance)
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
						instance.Res = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasRes = true;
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
		
		public static FinishTask DeserializeLengthDelimited(global::System.IO.Stream stream, FinishTask instance)
		{
			// Prefix and limit work as in Task. A FinishTask with Id 5 and Res 1 is the four bytes
			// 08 05 10 01, so its prefix is 04.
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
						instance.Res = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasRes = true;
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
		
		public static void Serialize(global::System.IO.Stream stream, FinishTask instance)
		{
			// Both fields are always written: Id 300 and Res 0 give 08 AC 02 10 00.
			stream.WriteByte(8);
			pb::ProtocolParser.WriteUInt32(stream, instance.Id);
			stream.WriteByte(16);
			pb::ProtocolParser.WriteUInt32(stream, instance.Res);
		}
		
		public static byte[] SerializeToBytes(FinishTask instance)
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
