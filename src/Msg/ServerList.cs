/*
 * Reads and writes a Protocol Buffers list of server entries. Server holds an id, ip, port, node,
 * type, num, flag and name, and ServerList holds a repeated Server field. ServerList.Serialize
 * writes each Server into a scratch MemoryStream to learn its byte count, then emits key 10, that
 * count and the bytes. Its readers hand each key-10 field to Server.DeserializeLengthDelimited,
 * which reads the count and stops at the end of that entry. Server's own readers and writer use
 * the same key-byte scheme as the other Msg classes, writing strings as a length plus UTF-8 bytes
 * only when non-null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
	public class Server
	{
		/// <summary>
		/// Key bytes are the field number times 8 plus wire type 0 for uints or 2 for strings: Ip
		/// (2) gives 18, Node (4) gives 34 and Name (8) gives 66.
		/// </summary>
		public const int _IdFieldID = 1;
		public const int IpFieldID = 2;
		public const int PortFieldID = 3;
		public const int NodeFieldID = 4;
		public const int TypeFieldID = 5;
		public const int NumFieldID = 6;
		public const int FlagFieldID = 7;
		public const int NameFieldID = 8;
		
		public Server()
		{
		}
		public uint _Id { get; set; }

		public string Ip { get; set; }

		public uint Port { get; set; }

		public string Node { get; set; }

		public uint Type { get; set; }

		public uint Num { get; set; }

		public uint Flag { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// Flags are set only by the readers. Serialize writes every uint field regardless, and
		/// each string only when it is non-null.
		/// </summary>
		public bool has_Id;
		public bool hasIp;
		public bool hasPort;
		public bool hasNode;
		public bool hasType;
		public bool hasNum;
		public bool hasFlag;
		public bool hasName;

		public static Server Deserialize(Stream stream)
		{
			Server instance = new Server();
			Deserialize(stream, instance);
			return instance;
		}
		
		/// <summary>
		/// ServerList uses this entry point for each element, because entries inside the list carry
		/// a length prefix.
		/// </summary>
		public static Server DeserializeLengthDelimited(Stream stream)
		{
			Server instance = new Server();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static Server Deserialize(byte[] buffer)
		{
			Server instance = new Server();
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static Server Deserialize(byte[] buffer, Server instance)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads to end of stream, so a bare Server must be the whole input. Inside a ServerList,
		/// only the length-delimited reader is used.
		/// </summary>
		public static Server Deserialize(Stream stream, Server instance)
		{
			while (true)
			{
				int i = stream.ReadByte();
				if (i == -1)
					break;
				switch(i)
				{
					case 8:
						instance._Id = ProtocolParser.ReadUInt32(stream);
						instance.has_Id = true;
						continue;
					case 18:
						instance.Ip = ProtocolParser.ReadString(stream);
						instance.hasIp = true;
						continue;
					case 24:
						instance.Port = ProtocolParser.ReadUInt32(stream);
						instance.hasPort = true;
						continue;
					case 34:
						instance.Node = ProtocolParser.ReadString(stream);
						instance.hasNode = true;
						continue;
					case 40:
						instance.Type = ProtocolParser.ReadUInt32(stream);
						instance.hasType = true;
						continue;
					case 48:
						instance.Num = ProtocolParser.ReadUInt32(stream);
						instance.hasNum = true;
						continue;
					case 56:
						instance.Flag = ProtocolParser.ReadUInt32(stream);
						instance.hasFlag = true;
						continue;
					case 66:
						instance.Name = ProtocolParser.ReadString(stream);
						instance.hasName = true;
						continue;
					default:
						// Any other key is skipped, so an extra field in the input does not stop
						// the read.
						Key key = ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			return instance;
		}

		public static Server DeserializeLengthDelimited(Stream stream, Server instance)
		{
			// The nested entry's end is its length prefix plus Position. An entry of 20 bytes
			// whose prefix ends at Position 5 is read up to Position 25, which leaves the stream
			// at the next list key.
			long length = (long)ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while (stream.Position < length)
			{
				int i = stream.ReadByte();
				if (i == -1)
					throw new EndOfStreamException();
				switch(i)
				{
					case 8:
						instance._Id = ProtocolParser.ReadUInt32(stream);
						instance.has_Id = true;
						continue;
					case 18:
						instance.Ip = ProtocolParser.ReadString(stream);
						instance.hasIp = true;
						continue;
					case 24:
						instance.Port = ProtocolParser.ReadUInt32(stream);
						instance.hasPort = true;
						continue;
					case 34:
						instance.Node = ProtocolParser.ReadString(stream);
						instance.hasNode = true;
						continue;
					case 40:
						instance.Type = ProtocolParser.ReadUInt32(stream);
						instance.hasType = true;
						continue;
					case 48:
						instance.Num = ProtocolParser.ReadUInt32(stream);
						instance.hasNum = true;
						continue;
					case 56:
						instance.Flag = ProtocolParser.ReadUInt32(stream);
						instance.hasFlag = true;
						continue;
					case 66:
						instance.Name = ProtocolParser.ReadString(stream);
						instance.hasName = true;
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			// Overshoot here means a field inside the entry ran past its declared size, which
			// would also put the outer list out of step, so it throws.
			if (stream.Position != length)
				throw new System.InvalidOperationException("Read past max limit");
			return instance;
		}

		public static void Serialize(Stream stream, Server instance)
		{
			// _Id, Port, Type, Num and Flag go out even when zero, so a Server with only Ip set
			// still writes five numeric fields.
			stream.WriteByte(8);
			ProtocolParser.WriteUInt32(stream, (uint)instance._Id);
			
			// Null strings are skipped entirely, so they read back as null with their has flag
			// false. An empty string is still written, as its key and a length of 0.
			if(instance.Ip != null)
			{
				stream.WriteByte(18);
				byte[] bytes = Encoding.UTF8.GetBytes(instance.Ip);
				ProtocolParser.WriteBytes(stream, bytes);
			}
			
			stream.WriteByte(24);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Port);
			
			if(instance.Node != null)
			{
				stream.WriteByte(34);
				byte[] bytes = Encoding.UTF8.GetBytes(instance.Node);
				ProtocolParser.WriteBytes(stream, bytes);
			}
			
			stream.WriteByte(40);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Type);
			stream.WriteByte(48);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Num);
			stream.WriteByte(56);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Flag);
			
			if(instance.Name != null)
			{
				stream.WriteByte(66);
				byte[] bytes = Encoding.UTF8.GetBytes(instance.Name);
				ProtocolParser.WriteBytes(stream, bytes);
			}
		}
		
		public static byte[] SerializeToBytes(Server instance)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

	}

	public class ServerList
	{
		public const int ServersFieldID = 1;
		
		public ServerList()
		{
		}
		/// <summary>
		/// Stays null until a reader creates it or the caller assigns one, and Serialize treats
		/// null like an empty list.
		/// </summary>
		public List<Server> Servers { get; set; }

		/// <summary>
		/// Set only when at least one entry is read, so an empty message leaves it false while
		/// Servers is an empty list.
		/// </summary>
		public bool hasServers;

		public static ServerList Deserialize(Stream stream)
		{
			ServerList instance = new ServerList();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static ServerList DeserializeLengthDelimited(Stream stream)
		{
			ServerList instance = new ServerList();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static ServerList Deserialize(byte[] buffer)
		{
			ServerList instance = new ServerList();
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static ServerList Deserialize(byte[] buffer, ServerList instance)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// The list is created only when it is null, so deserializing into an instance that already
		/// has servers appends the new entries after them.
		/// </summary>
		public static ServerList Deserialize(Stream stream, ServerList instance)
		{
			if(instance.Servers == null)
				instance.Servers = new List<Server>();
			while (true)
			{
				int i = stream.ReadByte();
				if (i == -1)
					break;
				switch(i)
				{
					case 10:
						// Each entry becomes a new Server from the length-delimited reader, which
						// consumes exactly that entry's bytes so the loop resumes at the next key.
						instance.Servers.Add(Server.DeserializeLengthDelimited(stream));
						instance.hasServers = true;
						continue;
					default:
						// Other fields are skipped, and a key whose field number is 0 aborts the
						// read.
						Key key = ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			return instance;
		}

		public static ServerList DeserializeLengthDelimited(Stream stream, ServerList instance)
		{
			if(instance.Servers == null)
				instance.Servers = new List<Server>();
			// Because the list is created before the length is read, even a zero-length message
			// yields an empty list.
			long length = (long)ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while (stream.Position < length)
			{
				int i = stream.ReadByte();
				if (i == -1)
					throw new EndOfStreamException();
				switch(i)
				{
					case 10:
						instance.Servers.Add(Server.DeserializeLengthDelimited(stream));
						instance.hasServers = true;
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)i, stream);
						if (key.Field == 0)
							throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			// Overshoot means a nested Server or a skipped field ran past this list's declared
			// end.
			if (stream.Position != length)
				throw new System.InvalidOperationException("Read past max limit");
			return instance;
		}

		/// <summary>
		/// Writes nothing for a null or empty list, and each element is written without any has
		/// flag check.
		/// </summary>
		public static void Serialize(Stream stream, ServerList instance)
		{
			if(instance.Servers != null)
			{
				foreach(Server i in instance.Servers)
				{
					stream.WriteByte(10);
					// A scratch stream is needed because the length must come before the entry's
					// bytes and is not known until the entry is written.
					using (MemoryStream ms = new MemoryStream())
					{
						Server.Serialize(ms, i);
						uint size = (uint)ms.Length;
						ProtocolParser.WriteUInt32(stream, size);
						// GetBuffer returns the scratch stream's internal array, which can be
						// longer than its content, so only size bytes are copied.
						stream.Write(ms.GetBuffer(), 0, (int)size);
					}
				}
			}
		}
		
		public static byte[] SerializeToBytes(ServerList instance)
		{
			// The output has no outer length prefix, so read it back with Deserialize(byte[])
			// rather than DeserializeLengthDelimited.
			using (MemoryStream ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

	}

}
