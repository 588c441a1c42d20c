/*
 * Encodes and decodes a message holding Slot (field 1) and ItemId (field 2) as unsigned varints in
 * protocol buffer wire format. The array and stream overloads funnel into two stream loops, one
 * bounded by the end of the stream and one by a leading varint length. Both loops set has flags
 * for the fields they read. Serialize always emits both fields, zero values included, and
 * SerializeToBytes collects that output in a memory stream.
 */
using System;
using System.IO;
using SilentOrbit.ProtocolBuffers;
namespace Msg
{	
	public class HeroEquipt
	{
		public const int SlotFieldID = 1;
		public const int ItemIdFieldID = 2;
		
		public bool hasSlot;
		public bool hasItemId;
		
		public HeroEquipt()
		{
		}
		
		public static HeroEquipt Deserialize(Stream stream)
		{
			HeroEquipt instance = new HeroEquipt();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static HeroEquipt DeserializeLengthDelimited(Stream stream)
		{
			HeroEquipt instance = new HeroEquipt();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static HeroEquipt Deserialize(byte[] buffer)
		{
			HeroEquipt instance = new HeroEquipt();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Decodes into an existing instance: values and has flags for fields not in the buffer
		/// stay as they were.
		/// </summary>
		public static HeroEquipt Deserialize(byte[] buffer, HeroEquipt instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static HeroEquipt Deserialize(Stream stream, HeroEquipt instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					// 0x08 is field 1 with varint wire type (1 << 3 | 0), and 0x10 is field 2. Any
					// other key byte goes through ReadKey, where field 0 throws and every other
					// field is skipped.
					case 0x8:
						instance.Slot = ProtocolParser.ReadUInt32(stream);
						instance.hasSlot = true;
						continue;
					case 0x10:
						instance.ItemId = ProtocolParser.ReadUInt32(stream);
						instance.hasItemId = true;
						continue;
				}
				
				Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				switch (key.Field)
				{
					case 0:
						throw new IOException("Invalid field id: 0, something went wrong in the stream");
				}

				ProtocolParser.SkipKey(stream, key);
			}
			
			
			return instance;
		}
		
		public static HeroEquipt DeserializeLengthDelimited(Stream stream, HeroEquipt instance)
		{
			// With a prefix of 5 and Position 2 afterwards, the limit is 7. Reading must land
			// exactly on 7: overshooting throws InvalidOperationException, and hitting end of
			// stream earlier throws EndOfStreamException.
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
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				
				switch (keyByte)
				{
					case 0x8:
						instance.Slot = ProtocolParser.ReadUInt32(stream);
						instance.hasSlot = true;
						continue;
					case 0x10:
						instance.ItemId = ProtocolParser.ReadUInt32(stream);
						instance.hasItemId = true;
						continue;
				}
				
				Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				switch (key.Field)
				{
					case 0:
						throw new IOException("Invalid field id: 0, something went wrong in the stream");
				}

				ProtocolParser.SkipKey(stream, key);
			}
			
			
			return instance;
		}
		
		public static void Serialize(Stream stream, HeroEquipt instance)
		{
			// Slot 1 and ItemId 300 encode as 08 01 10 AC 02.
			stream.WriteByte(0x8);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Slot);
			
			stream.WriteByte(0x10);
			ProtocolParser.WriteUInt32(stream, (uint)instance.ItemId);
		}
		
		public static byte[] SerializeToBytes(HeroEquipt instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public uint Slot { get; set; }
				
		public uint ItemId { get; set; }
		
	}
	
}
