/*
 * Carries a repeated list of FormatSlot messages stored as field 1 with the length-delimited wire
 * type, read and written through SilentOrbit's ProtocolParser. Both readers create the list if it
 * is null and then append one element per key byte 10, handing each element's bytes to
 * FormatSlot.DeserializeLengthDelimited. Serialize writes each element as key 10, a varint length
 * and the element's bytes. The byte-array overloads wrap the buffer in a MemoryStream and
 * delegate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
    public class SetAllFormation
    {
        public const int FormatFieldID = 1;

        /// <summary>
        /// Set when at least one element has been read; an input with no elements leaves it false
        /// with an empty list.
        /// </summary>
        public bool hasFormat;
        /// <summary>
        /// Null until a reader runs or a caller assigns a list.
        /// </summary>
        private List<FormatSlot> _Format;
        public List<FormatSlot> Format
        {
            get { return _Format; }
            set { _Format = value; }
        }

        public SetAllFormation()
        {
        }

        public static SetAllFormation Deserialize(Stream stream)
        {
            SetAllFormation instance = new SetAllFormation();
            Deserialize(stream, instance);
            return instance;
        }

        public static SetAllFormation DeserializeLengthDelimited(Stream stream)
        {
            SetAllFormation instance = new SetAllFormation();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static SetAllFormation Deserialize(byte[] buffer)
        {
            SetAllFormation instance = new SetAllFormation();
            using (MemoryStream ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Because the readers append, passing an instance that already holds elements adds the
        /// decoded ones after them rather than replacing them.
        /// </summary>
        public static SetAllFormation Deserialize(byte[] buffer, SetAllFormation instance)
        {
            using (MemoryStream ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static SetAllFormation Deserialize(Stream stream, SetAllFormation instance)
        {
            // Created here so that an input with no elements still leaves a non-null, empty list.
            if (instance.Format == null)
                instance.Format = new List<FormatSlot>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    return instance;
                // 10 is field 1 with wire type 2 (length-delimited). The element reader consumes
                // its own length prefix, and each occurrence adds one more element.
                if (keyByte == 10)
                {
                    instance.Format.Add(FormatSlot.DeserializeLengthDelimited(stream));
                    instance.hasFormat = true;
                }
                else
                {
                    // Unrecognised keys are skipped, while field 0 aborts the read.
                    SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    if (key.Field == 0U)
                        throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                    ProtocolParser.SkipKey(stream, key);
                }
            }
        }

        public static SetAllFormation DeserializeLengthDelimited(Stream stream, SetAllFormation instance)
        {
            if (instance.Format == null)
                instance.Format = new List<FormatSlot>();
            // For example, an outer prefix of 4 read at Position 0 gives limit 5, which fits one
            // element encoded as 0A 02 followed by its two bytes.
            long limit = (long)ProtocolParser.ReadUInt32(stream) + stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                if (keyByte == 10)
                {
                    instance.Format.Add(FormatSlot.DeserializeLengthDelimited(stream));
                    instance.hasFormat = true;
                }
                else
                {
                    SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    if (key.Field == 0U)
                        throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                    ProtocolParser.SkipKey(stream, key);
                }
            }
            // Catches an element whose declared length extended past the outer limit.
            if (stream.Position != limit)
                throw new System.InvalidOperationException("Read past max limit");
            return instance;
        }

        public static void Serialize(Stream stream, SetAllFormation instance)
        {
            // A null or empty list writes nothing, which a reader turns back into an empty list.
            if (instance.Format != null)
            {
                foreach (FormatSlot slot in instance.Format)
                {
                    stream.WriteByte(10);
                    // Each element is written to a scratch stream first because its length must
                    // come before its bytes.
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        FormatSlot.Serialize(memoryStream, slot);
                        uint length = (uint)memoryStream.Length;
                        ProtocolParser.WriteUInt32(stream, length);
                        // GetBuffer may return more bytes than were written, so only length bytes
                        // are copied.
                        stream.Write(memoryStream.GetBuffer(), 0, (int)length);
                    }
                }
            }
        }

        public static byte[] SerializeToBytes(SetAllFormation instance)
        {
            // ToArray trims the result to the bytes actually written.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                SetAllFormation.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }
    }
}
