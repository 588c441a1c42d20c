/*
 * Holds two optional unsigned integers, Slot and Eqslot, and converts them to and from the
 * protocol buffers wire format through SilentOrbit's ProtocolParser. Each byte-array and stream
 * overload hands off to one of two readers. Deserialize reads keys until the stream runs out.
 * DeserializeLengthDelimited first reads a varint byte count and stops exactly there. Reading a
 * field sets its has flag, but Serialize writes both fields every time and ignores those flags.
 */
using System;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
    public class CancelEquipt
    {
        public const int SlotFieldID = 1;
        public const int EqslotFieldID = 2;

        /// <summary>
        /// Set to true only when a read meets field 1; nothing here resets it, so an instance that
        /// is read again keeps it true.
        /// </summary>
        public bool hasSlot;
        private uint _Slot;
        public uint Slot
        {
            get { return _Slot; }
            set { _Slot = value; }
        }

        public bool hasEqslot;
        private uint _Eqslot;
        public uint Eqslot
        {
            get { return _Eqslot; }
            set { _Eqslot = value; }
        }

        public CancelEquipt()
        {
        }

        public static CancelEquipt Deserialize(Stream stream)
        {
            CancelEquipt instance = new CancelEquipt();
            Deserialize(stream, instance);
            return instance;
        }

        public static CancelEquipt DeserializeLengthDelimited(Stream stream)
        {
            CancelEquipt instance = new CancelEquipt();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static CancelEquipt Deserialize(byte[] buffer)
        {
            CancelEquipt instance = new CancelEquipt();
            using (MemoryStream ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills the caller's instance instead of a new one, so any field missing from the buffer
        /// keeps its earlier value and has flag.
        /// </summary>
        public static CancelEquipt Deserialize(byte[] buffer, CancelEquipt instance)
        {
            using (MemoryStream ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Keys are matched as single raw bytes: 8 is field 1 and 16 is field 2, both with the
        /// varint wire type. If a field appears twice, the later value wins. Any other key,
        /// including a multi-byte one, is decoded in full by ReadKey and its value skipped, so
        /// unknown fields are passed over.
        /// </summary>
        public static CancelEquipt Deserialize(Stream stream, CancelEquipt instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                // Running out of bytes is the normal exit, so an empty stream gives an instance
                // with both has flags false.
                if (keyByte == -1)
                    return instance;
                switch (keyByte)
                {
                    case 8:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        break;
                    case 16:
                        instance.Eqslot = ProtocolParser.ReadUInt32(stream);
                        instance.hasEqslot = true;
                        break;
                    default:
                        SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0U)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
        }

        public static CancelEquipt DeserializeLengthDelimited(Stream stream, CancelEquipt instance)
        {
            // The limit is an absolute stream position. For example, if a prefix of 4 leaves
            // Position at 1, the limit is 5, and the bytes 08 03 10 07 give Slot 3 and Eqslot 7
            // and end exactly on it. The stream must report Position.
            long limit = (long)ProtocolParser.ReadUInt32(stream) + stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Unlike the unbounded reader, reaching the end of the stream before the limit is
                // an error here.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        break;
                    case 16:
                        instance.Eqslot = ProtocolParser.ReadUInt32(stream);
                        instance.hasEqslot = true;
                        break;
                    default:
                        SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0U)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
            // A field whose value crosses the limit leaves Position past it, and that case is
            // rejected here.
            if (stream.Position != limit)
                throw new System.InvalidOperationException("Read past max limit");
            return instance;
        }

        public static void Serialize(Stream stream, CancelEquipt instance)
        {
            // Each field is a key byte followed by a varint. For example, Slot 3 and Eqslot 300
            // give 08 03 10 AC 02. A value of zero is still written.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Slot);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.Eqslot);
        }

        public static byte[] SerializeToBytes(CancelEquipt instance)
        {
            // ToArray returns only the bytes that Serialize wrote.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                CancelEquipt.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }
    }
}
