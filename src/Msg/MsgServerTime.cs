/*
 * Reads and writes a two-field Protocol Buffers message with two unsigned values: Servertime as
 * field 1 and StartTime as field 2, both varint-encoded. Serialize always writes both fields. The
 * stream readers set each has flag only when that field's key appears, so a message from another
 * writer may carry either field alone.
 */
using System;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
	public class MsgServerTime
	{
		public const int ServertimeFieldID = 1;
		/// <summary>
		/// StartTime's key byte is 2 * 8 + 0 = 16, the value the switches match.
		/// </summary>
		public const int StartTimeFieldID = 2;
		
		public MsgServerTime()
		{
		}
		public uint Servertime { get; set; }

		public uint StartTime { get; set; }

		public bool hasServertime;
		public bool hasStartTime;

		public static MsgServerTime Deserialize(Stream stream)
		{
			MsgServerTime instance = new MsgServerTime();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static MsgServerTime DeserializeLengthDelimited(Stream stream)
		{
			MsgServerTime instance = new MsgServerTime();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static MsgServerTime Deserialize(byte[] buffer)
		{
			MsgServerTime instance = new MsgServerTime();
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static MsgServerTime Deserialize(byte[] buffer, MsgServerTime instance)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// With no length prefix this reader consumes the whole stream, so it cannot be used when
		/// more data follows the message on the same stream; DeserializeLengthDelimited covers that
		/// case.
		/// </summary>
		public static MsgServerTime Deserialize(Stream stream, MsgServerTime instance)
		{
			while (true)
			{
				int i = stream.ReadByte();
				if (i == -1)
					break;
				switch(i)
				{
					case 8:
						instance.Servertime = ProtocolParser.ReadUInt32(stream);
						instance.hasServertime = true;
						continue;
					case 16:
						instance.StartTime = ProtocolParser.ReadUInt32(stream);
						instance.hasStartTime = true;
						continue;
					default:
						// Keys other than 8 and 16 go through ReadKey and are skipped with
						// SkipKey. This includes multi-byte keys for field numbers above 15.
						Key key = ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			return instance;
		}

		public static MsgServerTime DeserializeLengthDelimited(Stream stream, MsgServerTime instance)
		{
			long length = (long)ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			// The loop stops as soon as Position reaches the end offset. Running out of bytes
			// before that throws EndOfStreamException instead of returning a partial message.
			while (stream.Position < length)
			{
				int i = stream.ReadByte();
				if (i == -1)
					throw new EndOfStreamException();
				switch(i)
				{
					case 8:
						instance.Servertime = ProtocolParser.ReadUInt32(stream);
						instance.hasServertime = true;
						continue;
					case 16:
						instance.StartTime = ProtocolParser.ReadUInt32(stream);
						instance.hasStartTime = true;
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			if (stream.Position != length)
				throw new System.InvalidOperationException("Read past max limit");
			return instance;
		}

		/// <summary>
		/// Writes the fields in number order, key 8 then key 16. A Servertime of 300 takes two
		/// varint bytes after its key, so the output is not fixed-size.
		/// </summary>
		public static void Serialize(Stream stream, MsgServerTime instance)
		{
			stream.WriteByte(8);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Servertime);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt32(stream, (uint)instance.StartTime);
		}
		
		public static byte[] SerializeToBytes(MsgServerTime instance)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

	}

}
