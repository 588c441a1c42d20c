/*
 * Represents a message with two optional unsigned integers, Id and Slot, encoded in protocol
 * buffers form by SilentOrbit's ProtocolParser. The reading overloads all end in either an
 * open-ended loop that stops at end of stream or a loop bounded by a leading varint length. In
 * both, matched fields set their has flag and unmatched fields are skipped. Serialize writes Id
 * and then Slot unconditionally.
 */
using System;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
    public class HeroFight
    {
        public const int IdFieldID = 1;
        public const int SlotFieldID = 2;

        /// <summary>
        /// Marks that field 1 was present in the last read input; it is never cleared here.
        /// </summary>
        public bool hasId;
        private uint _Id;
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public bool hasSlot;
        private uint _Slot;
        public uint Slot
        {
            get { return _Slot; }
            set { _Slot = value; }
        }

        public HeroFight()
        {
        }

        public static HeroFight Deserialize(Stream stream)
        {
            HeroFight instance = new HeroFight();
            Deserialize(stream, instance);
            return instance;
        }

        public static HeroFight DeserializeLengthDelimited(Stream stream)
        {
            HeroFight instance = new HeroFight();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static HeroFight Deserialize(byte[] buffer)
        {
            HeroFight instance = new HeroFight();
            using (MemoryStream ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Decodes into an existing instance without resetting it first, so stale values survive
        /// for fields the buffer omits.
        /// </summary>
        public static HeroFight Deserialize(byte[] buffer, HeroFight instance)
        {
            using (MemoryStream ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Byte 8 is field 1 (Id) and byte 16 is field 2 (Slot), both varints. For example, the
        /// bytes 08 2A give Id 42 with hasSlot still false.
        /// </summary>
        public static HeroFight Deserialize(Stream stream, HeroFight instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    return instance;
                switch (keyByte)
                {
                    case 8:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        break;
                    case 16:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        break;
                    default:
                        // Keys not listed above are decoded in full here so that their values can
                        // be skipped. Field 0 is not a valid key and stops the read with an
                        // exception.
                        SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0U)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
        }

        public static HeroFight DeserializeLengthDelimited(Stream stream, HeroFight instance)
        {
            // Reads the byte count and turns it into an end position. For example, a prefix of 2
            // ending at Position 10 gives a limit of 12. The stream must support Position.
            long limit = (long)ProtocolParser.ReadUInt32(stream) + stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // The stream ended before the declared length was consumed.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        break;
                    case 16:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        break;
                    default:
                        SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0U)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
            // Rejects a message whose last field extended beyond the declared length.
            if (stream.Position != limit)
                throw new System.InvalidOperationException("Read past max limit");
            return instance;
        }

        public static void Serialize(Stream stream, HeroFight instance)
        {
            // Both fields are written even when their has flags are false, so a default instance
            // still serializes as 08 00 10 00.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Id);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.Slot);
        }

        public static byte[] SerializeToBytes(HeroFight instance)
        {
            // Returns a fresh array sized to the written bytes.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                HeroFight.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }
    }
}
