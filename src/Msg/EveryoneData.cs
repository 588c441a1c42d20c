/*
 * Encodes and decodes two small messages in the Protocol Buffers wire format, using SilentOrbit's
 * ProtocolParser for varints, keys and skipping. Each class holds unsigned 32-bit fields, each
 * with a has-flag. The stream, byte-array and length-delimited entry points all end in one of two
 * loops that read key bytes and fill the instance. The plain loop stops at end of stream, while
 * the length-delimited loop first reads a varint byte count and stops exactly at that offset.
 * Serialize writes every field whatever its flag, and SerializeToBytes runs it into a
 * MemoryStream.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;
using System;

namespace Msg
{
    public class ArenaInfo 
    {
        /// <summary>
        /// The readers switch on the key byte for this field, (1 &lt;&lt; 3) | 0 = 8, where wire
        /// type 0 means a varint.
        /// </summary>
        public const int SlotFieldID = 1;

        public ArenaInfo() 
	    {
	    }
	    
        public uint Slot { get; set; }
        /// <summary>
        /// Set to true only when a Slot key is read. Serialize never looks at it, and decoding into
        /// a reused instance never clears it.
        /// </summary>
        public bool hasSlot;

        public static ArenaInfo Deserialize(Stream stream)
        { 
            var instance = new ArenaInfo();
            Deserialize(stream, instance);
            return instance;
        }

        public static ArenaInfo DeserializeLengthDelimited(Stream stream)
        {
            var instance = new ArenaInfo();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static ArenaInfo Deserialize(byte[] buffer)
        {
            var instance = new ArenaInfo();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

		/// <summary>
		/// Fills the given instance rather than a new one, so fields absent from buffer keep their
		/// earlier values and has-flags.
		/// </summary>
		public static ArenaInfo Deserialize(byte[] buffer, ArenaInfo instance)
        {
            using(var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads to end of stream, so the stream must hold this message alone. Fields not named
        /// here are skipped by their wire type, and a repeated key overwrites the earlier value.
        /// </summary>
        public static ArenaInfo Deserialize(Stream stream, ArenaInfo instance)
        {            
            while (true) 
            { 
                int keyByte = stream.ReadByte(); 
                if (keyByte == -1) 
                    break; 
                switch (keyByte)  
                {
                    case 8:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;
                    default:
                        // Any byte that is not a known one-byte key goes through ReadKey, which
                        // may read more varint bytes for larger field numbers. Field 0 is never
                        // valid in the format, so it marks corrupt input.
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                } 
            } 
            return instance;
        }

        public static ArenaInfo DeserializeLengthDelimited(Stream stream, ArenaInfo instance)
        {
            // The prefix is the message size in bytes, and adding the current position gives the
            // end offset. Example: prefix byte 2 read ending at position 11 gives end 13, room for
            // key 8 plus a one-byte Slot. Reading Position needs a stream that supports it.
            long length = ProtocolParser.ReadUInt32(stream);
            length += stream.Position;
            while (true) 
            { 
                // Landing exactly on the end offset finishes the message. Going past it means a
                // field crossed the declared boundary, which is reported as an error.
                if (stream.Position >= length)
                {
                    if (stream.Position == length)
                        break;
                    throw new InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte(); 
                // Unlike the plain loop, end of stream here is an error, because the prefix
                // promised more bytes.
                if (keyByte == -1) 
                    throw new EndOfStreamException(); 
                switch (keyByte)  
                {
                    case 8:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                } 
            } 
            return instance;
        }


        /// <summary>
        /// Always emits the field, even when hasSlot is false, so Slot 0 goes out as bytes 8, 0.
        /// Slot 300 becomes 8, 0xAC, 0x02: the low seven bits (44) with the continuation bit set,
        /// then 2.
        /// </summary>
        public static void Serialize(Stream stream, ArenaInfo instance)
        {
            {
                stream.WriteByte(8);
                ProtocolParser.WriteUInt32(stream, (uint)instance.Slot);
            }
        }
		
        public static byte[] SerializeToBytes(ArenaInfo instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}


namespace Msg
{
    public class CancelJewel 
    {
        public const int SlotFieldID = 1;
        /// <summary>
        /// Field 2 as a varint gives key byte (2 &lt;&lt; 3) | 0 = 16.
        /// </summary>
        public const int JewelSlotFieldID = 2;

        public CancelJewel() 
	    {
	    }
	    
        public uint Slot { get; set; }
        public bool hasSlot;
        public uint JewelSlot { get; set; }
        public bool hasJewelSlot;

        public static CancelJewel Deserialize(Stream stream)
        { 
            var instance = new CancelJewel();
            Deserialize(stream, instance);
            return instance;
        }

        public static CancelJewel DeserializeLengthDelimited(Stream stream)
        {
            var instance = new CancelJewel();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static CancelJewel Deserialize(byte[] buffer)
        {
            var instance = new CancelJewel();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

		public static CancelJewel Deserialize(byte[] buffer, CancelJewel instance)
        {
            using(var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static CancelJewel Deserialize(Stream stream, CancelJewel instance)
        {            
            while (true) 
            { 
                int keyByte = stream.ReadByte(); 
                if (keyByte == -1) 
                    break; 
                switch (keyByte)  
                {
                    case 8:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;
                    case 16:
                        instance.JewelSlot = ProtocolParser.ReadUInt32(stream);
                        instance.hasJewelSlot = true;
                        continue;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                } 
            } 
            return instance;
        }

        public static CancelJewel DeserializeLengthDelimited(Stream stream, CancelJewel instance)
        {
            long length = ProtocolParser.ReadUInt32(stream);
            length += stream.Position;
            while (true) 
            { 
                if (stream.Position >= length)
                {
                    if (stream.Position == length)
                        break;
                    throw new InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte(); 
                if (keyByte == -1) 
                    throw new EndOfStreamException(); 
                switch (keyByte)  
                {
                    case 8:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;
                    case 16:
                        instance.JewelSlot = ProtocolParser.ReadUInt32(stream);
                        instance.hasJewelSlot = true;
                        continue;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                } 
            } 
            return instance;
        }


        /// <summary>
        /// Writes Slot then JewelSlot unconditionally. The readers accept them in any order,
        /// because each key byte is dispatched on its own.
        /// </summary>
        public static void Serialize(Stream stream, CancelJewel instance)
        {
            {
                stream.WriteByte(8);
                ProtocolParser.WriteUInt32(stream, (uint)instance.Slot);
            }
            {
                stream.WriteByte(16);
                ProtocolParser.WriteUInt32(stream, (uint)instance.JewelSlot);
            }
        }
		
        public static byte[] SerializeToBytes(CancelJewel instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}
