/*
 * Reads and writes a message of two unsigned numbers, Id as field 1 and Num as field 2, in
 * protocol buffer wire format. Every byte-array and stream overload ends in one of two stream
 * decoders. One reads until the stream ends; the other reads a varint length prefix and stops
 * exactly at that boundary. Decoding sets a has flag for each field it meets, while Serialize
 * writes both fields whatever the flags say.
 */
using System;
using System.IO;
using SilentOrbit.ProtocolBuffers;
namespace Msg
{	
	public class CompoundItem
	{
		/// <summary>
		/// These are the field numbers behind the key bytes below: a varint key byte is field
		/// &lt;&lt; 3, so field 1 gives 0x08 and field 2 gives 0x10.
		/// </summary>
		public const int IdFieldID = 1;
		public const int NumFieldID = 2;
		
		public bool hasId;
		public bool hasNum;
		
		public CompoundItem()
		{
		}
		
		public static CompoundItem Deserialize(Stream stream)
		{
			CompoundItem instance = new CompoundItem();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static CompoundItem DeserializeLengthDelimited(Stream stream)
		{
			CompoundItem instance = new CompoundItem();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static CompoundItem Deserialize(byte[] buffer)
		{
			CompoundItem instance = new CompoundItem();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Decodes into the given instance, so fields absent from the buffer keep their earlier
		/// values, and has flags are set but never cleared.
		/// </summary>
		public static CompoundItem Deserialize(byte[] buffer, CompoundItem instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Consumes bytes until ReadByte returns -1, so the message must fill the rest of the
		/// stream, and an empty stream leaves the instance unchanged.
		/// </summary>
		public static CompoundItem Deserialize(Stream stream, CompoundItem instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					case 0x8:
						instance.Id = ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					case 0x10:
						instance.Num = ProtocolParser.ReadUInt32(stream);
						instance.hasNum = true;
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
		
		public static CompoundItem DeserializeLengthDelimited(Stream stream, CompoundItem instance)
		{
			// With a length prefix of 3 and Position 1 after reading it, the limit is 4. A zero
			// prefix ends the loop at once, and the stream must support Position.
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
						instance.Id = ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					case 0x10:
						instance.Num = ProtocolParser.ReadUInt32(stream);
						instance.hasNum = true;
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
		
		public static void Serialize(Stream stream, CompoundItem instance)
		{
			// Id 300 is written as 08 AC 02: the key byte, then 300 as a two-byte varint.
			stream.WriteByte(0x8);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Id);
			
			stream.WriteByte(0x10);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Num);
		}
		
		public static byte[] SerializeToBytes(CompoundItem instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public uint Id { get; set; }
				
		public uint Num { get; set; }
		
	}
	
}
