/*
 * Converts a ranking entry and a list of such entries to and from the protocol buffer wire format.
 * ActConRank wraps the entries: on the wire each ConRank is a length-delimited sub-message under
 * field 1. It is read with ConRank.DeserializeLengthDelimited and written with ConRank.Serialize
 * through a scratch stream that supplies the length prefix. Both classes read either to the end of
 * the stream or up to a leading varint length, and set has flags for the fields they see.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
	public class ConRank
	{
	
		public ConRank()
		{
		}
		
		public uint Slot { get; set; }
		public uint PlayerId { get; set; }
		public string Name { get; set; }
		public uint Gold { get; set; }

	
		public bool hasSlot;
		public bool hasPlayerId;
		public bool hasName;
		public bool hasGold;
	
		public const int SlotFieldID = 1;
		public const int PlayerIdFieldID = 2;
		public const int NameFieldID = 3;
		public const int GoldFieldID = 4;
		
		public static ConRank Deserialize(Stream stream)
		{
			ConRank instance = new ConRank();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static ConRank DeserializeLengthDelimited(Stream stream)
		{
			ConRank instance = new ConRank();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static ConRank Deserialize(byte[] buffer)
		{
			ConRank instance = new ConRank();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ConRank Deserialize(byte[] buffer, ConRank instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Loops until the stream ends, so the stream must contain this message and nothing after
		/// it.
		/// </summary>
		public static ConRank Deserialize(Stream stream, ConRank instance)
		{
			while (true)
			{
				int b = stream.ReadByte();
				if (b == -1)
					break;
				
				switch (b)
				{
					default:
						// Only the four exact key bytes below are recognised; any other key,
						// including a known field number sent with a different wire type, is
						// skipped by wire type after the field-0 check.
						Key key = ProtocolParser.ReadKey((byte)b, stream);
						switch (key.Field) {
							case 0: throw new IOException("Invalid field id: 0, something went wrong in the stream");
						}
						
						ProtocolParser.SkipKey(stream, key);
						continue;
					// Key 8 is field 1 as a varint (1 << 3 | 0); keys 16 and 32 are fields 2 and 4
					// the same way.
					case 8: { instance.Slot = ProtocolParser.ReadUInt32(stream); instance.hasSlot = true; continue; }
					case 16: { instance.PlayerId = ProtocolParser.ReadUInt32(stream); instance.hasPlayerId = true; continue; }
					// Key 26 is field 3 with wire type 2 (3 << 3 | 2), a length-prefixed string.
					case 26: { instance.Name = ProtocolParser.ReadString(stream); instance.hasName = true; continue; }
					case 32: { instance.Gold = ProtocolParser.ReadUInt32(stream); instance.hasGold = true; continue; }
				}
			}
			
			return instance;
		}
	
		public static ConRank DeserializeLengthDelimited(Stream stream, ConRank instance)
		{
			// Limit is the prefix length added to the position after the prefix, e.g. length 9
			// read ending at position 20 gives limit 29.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				// Stopping exactly at the limit ends the entry; overshooting means a value ran
				// past the declared length and throws.
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new InvalidOperationException("Read past max limit");
				}
				int b = stream.ReadByte();
				if (b == -1)
					throw new EndOfStreamException();
				
				switch (b)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)b, stream);
						switch (key.Field) {
							case 0: throw new IOException("Invalid field id: 0, something went wrong in the stream");
						}
						
						ProtocolParser.SkipKey(stream, key);
						continue;
					case 8: { instance.Slot = ProtocolParser.ReadUInt32(stream); instance.hasSlot = true; continue; }
					case 16: { instance.PlayerId = ProtocolParser.ReadUInt32(stream); instance.hasPlayerId = true; continue; }
					case 26: { instance.Name = ProtocolParser.ReadString(stream); instance.hasName = true; continue; }
					case 32: { instance.Gold = ProtocolParser.ReadUInt32(stream); instance.hasGold = true; continue; }
				}
			}
			
			return instance;
		}
	
		/// <summary>
		/// Scalars are written even when zero, and Name only when non-null; the has flags play no
		/// part.
		/// </summary>
		public static void Serialize(Stream stream, ConRank instance)
		{
			
			stream.WriteByte(8);
			ProtocolParser.WriteUInt32(stream, instance.Slot);
		
			stream.WriteByte(16);
			ProtocolParser.WriteUInt32(stream, instance.PlayerId);
			if(instance.Name != null)
			{
				stream.WriteByte(26);
				ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Name));
			}
			
			stream.WriteByte(32);
			ProtocolParser.WriteUInt32(stream, instance.Gold);
		}
		
		public static byte[] SerializeToBytes(ConRank instance)
		{
			using(var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
	
	public class ActConRank
	{
	
		public ActConRank()
		{
		}
		
		/// <summary>
		/// Holds the entries in wire order; a read appends to any list already present.
		/// </summary>
		public List<ConRank> Data { get; set; }

	
		public bool hasData;
	
		public const int DataFieldID = 1;
		
		public static ActConRank Deserialize(Stream stream)
		{
			ActConRank instance = new ActConRank();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static ActConRank DeserializeLengthDelimited(Stream stream)
		{
			ActConRank instance = new ActConRank();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static ActConRank Deserialize(byte[] buffer)
		{
			ActConRank instance = new ActConRank();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ActConRank Deserialize(byte[] buffer, ActConRank instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ActConRank Deserialize(Stream stream, ActConRank instance)
		{
			// Created before reading so a message with no entries yields an empty list rather than
			// null.
			if(instance.Data == null)
				instance.Data = new List<ConRank>();
			while (true)
			{
				int b = stream.ReadByte();
				if (b == -1)
					break;
				
				switch (b)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)b, stream);
						switch (key.Field) {
							case 0: throw new IOException("Invalid field id: 0, something went wrong in the stream");
						}
						
						ProtocolParser.SkipKey(stream, key);
						continue;
					// Key 10 is field 1, length-delimited; each entry arrives under its own key,
					// so the list grows by one per occurrence.
					case 10: { instance.Data.Add(ConRank.DeserializeLengthDelimited(stream)); instance.hasData = true; continue; }
				}
			}
			
			return instance;
		}
	
		public static ActConRank DeserializeLengthDelimited(Stream stream, ActConRank instance)
		{
			if(instance.Data == null)
				instance.Data = new List<ConRank>();
			// The limit bounds this whole list message, while each nested ConRank read applies its
			// own inner limit from its own prefix.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new InvalidOperationException("Read past max limit");
				}
				int b = stream.ReadByte();
				if (b == -1)
					throw new EndOfStreamException();
				
				switch (b)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)b, stream);
						switch (key.Field) {
							case 0: throw new IOException("Invalid field id: 0, something went wrong in the stream");
						}
						
						ProtocolParser.SkipKey(stream, key);
						continue;
					case 10: { instance.Data.Add(ConRank.DeserializeLengthDelimited(stream)); instance.hasData = true; continue; }
				}
			}
			
			return instance;
		}
	
		/// <summary>
		/// A null or empty Data writes no bytes at all, and reading zero bytes back gives an empty
		/// list with hasData false.
		/// </summary>
		public static void Serialize(Stream stream, ActConRank instance)
		{
			if(instance.Data != null)
			{
				foreach(var i in instance.Data)
				{
					
					stream.WriteByte(10);
					// The entry is serialized to a scratch stream so its byte length is known
					// before writing; GetBuffer may be longer than the data, so only length bytes
					// are copied.
					using(var ms = new MemoryStream())
					{
					    ConRank.Serialize(ms, i);
					    uint length = (uint)ms.Length;
					    ProtocolParser.WriteUInt32(stream, length);
					    stream.Write(ms.GetBuffer(), 0, (int)length);
					}
					
				}
			}
		}
		
		public static byte[] SerializeToBytes(ActConRank instance)
		{
			using(var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
	
}
