/*
 * Wraps a single optional unsigned integer, Slot, as field 1 of a protocol buffers message read
 * and written with SilentOrbit's ProtocolParser. Deserialize consumes the whole stream.
 * DeserializeLengthDelimited reads a varint size first and must finish exactly at that size. The
 * remaining overloads only supply a new instance or a MemoryStream. Serialize always writes the
 * field, so the output is never empty.
 */
using System;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
    public class HeroLeader
    {
        public const int SlotFieldID = 1;

        /// <summary>
        /// Becomes true only when field 1 is read; the setter on Slot does not touch it.
        /// </summary>
        public bool hasSlot;
        private uint _Slot;
        public uint Slot
        {
            get { return _Slot; }
            set { _Slot = value; }
        }

        public HeroLeader()
        {
        }

        public static HeroLeader Deserialize(Stream stream)
        {
            HeroLeader instance = new HeroLeader();
            Deserialize(stream, instance);
            return instance;
        }

        public static HeroLeader DeserializeLengthDelimited(Stream stream)
        {
            HeroLeader instance = new HeroLeader();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static HeroLeader Deserialize(byte[] buffer)
        {
            HeroLeader instance = new HeroLeader();
            using (MemoryStream ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Existing state in the instance is kept, so Slot holds its old value when the buffer
        /// lacks field 1.
        /// </summary>
        public static HeroLeader Deserialize(byte[] buffer, HeroLeader instance)
        {
            using (MemoryStream ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Only key byte 8 (field 1, varint) is recognised directly. If Slot appears more than
        /// once, the last copy wins.
        /// </summary>
        public static HeroLeader Deserialize(Stream stream, HeroLeader instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    return instance;
                switch (keyByte)
                {
                    case 8:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        break;
                    default:
                        // Other keys, even ones encoded in several bytes, are decoded and skipped.
                        // A field number of 0 is treated as corrupt input.
                        SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0U)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
        }

        public static HeroLeader DeserializeLengthDelimited(Stream stream, HeroLeader instance)
        {
            // For example, the input 02 08 05 gives a prefix of 2 with Position 1, so the limit is
            // 3, and reading stops after Slot 5.
            long limit = (long)ProtocolParser.ReadUInt32(stream) + stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Fewer bytes remain than the prefix declared.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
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
            // A value that runs past the declared length is rejected here.
            if (stream.Position != limit)
                throw new System.InvalidOperationException("Read past max limit");
            return instance;
        }

        public static void Serialize(Stream stream, HeroLeader instance)
        {
            // For example, Slot 7 serializes as 08 07, and Slot 0 as 08 00.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Slot);
        }

        public static byte[] SerializeToBytes(HeroLeader instance)
        {
            // Gives back only the written bytes as a new array.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                HeroLeader.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }
    }
}
