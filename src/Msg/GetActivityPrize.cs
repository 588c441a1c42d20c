/*
 * Converts a two-field request, Type and Slot, both unsigned varints, to and from the protocol
 * buffer wire format. Both readers match key bytes 8 and 16 directly and skip any other field
 * after rejecting field 0. They differ only in where they stop: one at the end of the stream, the
 * other at a leading varint length. Serialize always writes both fields, even when they are zero.
 */
using System;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
	public class GetActivityPrize
	{
	
		public GetActivityPrize()
		{
		}
		
		public uint Type { get; set; }
		public uint Slot { get; set; }

	
		/// <summary>
		/// Set only by the readers; Serialize writes both fields whether or not these are true.
		/// </summary>
		public bool hasType;
		public bool hasSlot;
	
		public const int TypeFieldID = 1;
		public const int SlotFieldID = 2;
		
		public static GetActivityPrize Deserialize(Stream stream)
		{
			GetActivityPrize instance = new GetActivityPrize();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static GetActivityPrize DeserializeLengthDelimited(Stream stream)
		{
			GetActivityPrize instance = new GetActivityPrize();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static GetActivityPrize Deserialize(byte[] buffer)
		{
			GetActivityPrize instance = new GetActivityPrize();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reuses the given instance, so a field missing from the buffer keeps its previous value.
		/// </summary>
		public static GetActivityPrize Deserialize(byte[] buffer, GetActivityPrize instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads until the stream ends, so the message must occupy the rest of the stream.
		/// </summary>
		public static GetActivityPrize Deserialize(Stream stream, GetActivityPrize instance)
		{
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
					// Key 8 is field 1 as a varint (1 << 3 | 0) and key 16 is field 2 (2 << 3 |
					// 0).
					case 8: { instance.Type = ProtocolParser.ReadUInt32(stream); instance.hasType = true; continue; }
					case 16: { instance.Slot = ProtocolParser.ReadUInt32(stream); instance.hasSlot = true; continue; }
				}
			}
			
			return instance;
		}
	
		public static GetActivityPrize DeserializeLengthDelimited(Stream stream, GetActivityPrize instance)
		{
			// Adds the prefix length to the position after the prefix, giving the absolute
			// position at which reading must stop.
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
					case 8: { instance.Type = ProtocolParser.ReadUInt32(stream); instance.hasType = true; continue; }
					case 16: { instance.Slot = ProtocolParser.ReadUInt32(stream); instance.hasSlot = true; continue; }
				}
			}
			
			return instance;
		}
	
		/// <summary>
		/// Always writes both fields, so a message of two small values takes four bytes: key 8,
		/// Type, key 16, Slot.
		/// </summary>
		public static void Serialize(Stream stream, GetActivityPrize instance)
		{
			
			stream.WriteByte(8);
			ProtocolParser.WriteUInt32(stream, instance.Type);
		
			stream.WriteByte(16);
			ProtocolParser.WriteUInt32(stream, instance.Slot);
		}
		
		public static byte[] SerializeToBytes(GetActivityPrize instance)
		{
			using(var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
	
}
