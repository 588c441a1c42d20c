/*
 * Converts a page of room listings between objects and protocol buffers bytes. The page holds
 * three numeric header fields, a repeated list of HallRoom entries and a Type number. Each reader
 * first makes sure Rooms is a list, then overwrites scalars on their keys and appends one
 * length-delimited HallRoom per 0x22 key. Serialize writes Num, Cpage and Tpage, then every room
 * as key, length and body, then Type. HallRoom.Serialize and HallRoom.DeserializeLengthDelimited
 * must therefore agree on one format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
    public class RoomsData
    {
        #region Fields

        /// <summary>
        /// The key bytes are (field number &lt;&lt; 3) | wire type. The varint fields 1, 2, 3 and 5
        /// give 0x8, 0x10, 0x18 and 0x28, and the length-delimited field 4 gives 0x22.
        /// </summary>
        public const int NumFieldID = 1;

        public const int CpageFieldID = 2;

        public const int TpageFieldID = 3;

        public const int RoomsFieldID = 4;

        public const int TypeFieldID = 5;

        public uint Num { get; set; }

        public uint Cpage { get; set; }

        public uint Tpage { get; set; }

        /// <summary>
        /// Null until a reader or caller fills it. After any read it is a list, which is empty if
        /// the data had no rooms.
        /// </summary>
        public global::System.Collections.Generic.List<HallRoom> Rooms { get; set; }

        public uint Type { get; set; }

        public bool hasNum;

        public bool hasCpage;

        public bool hasTpage;

        /// <summary>
        /// Becomes true at the first room read. An empty page leaves it false while Rooms is an
        /// empty list.
        /// </summary>
        public bool hasRooms;

        public bool hasType;

        #endregion

        public RoomsData()
        {
        }

        public static RoomsData Deserialize(global::System.IO.Stream stream)
        {
            var instance = new RoomsData();
            Deserialize(stream, instance);
            return instance;
        }

        public static RoomsData DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            var instance = new RoomsData();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static RoomsData Deserialize(byte[] buffer)
        {
            var instance = new RoomsData();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Merges into the given instance. New rooms are appended after any already in Rooms, and
        /// scalars present in the buffer overwrite.
        /// </summary>
        public static RoomsData Deserialize(byte[] buffer, RoomsData instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static RoomsData Deserialize(global::System.IO.Stream stream, RoomsData instance)
        {
            // An existing list is kept, so reusing an instance accumulates rooms across reads.
            if (instance.Rooms == null)
                instance.Rooms = new global::System.Collections.Generic.List<HallRoom>();
            while (true)
            {
                // Only end of stream ends this loop. Each break below leaves the switch alone.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                var field = keyByte;
                switch (field)
                {
                    default:
                        // Unrecognised first bytes are decoded as a full key, which may span
                        // several bytes, and then skipped. Field number 0 marks corrupt data.
                        global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        break;
                    case 0x8:
                        instance.Num = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        break;
                    case 0x10:
                        instance.Cpage = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCpage = true;
                        break;
                    case 0x18:
                        instance.Tpage = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTpage = true;
                        break;
                    case 0x22:
                        // Each 0x22 key is one room with its own length prefix, and HallRoom's
                        // reader stops at that room's end. Rooms therefore keeps the order in
                        // which they were sent.
                        instance.Rooms.Add(HallRoom.DeserializeLengthDelimited(stream));
                        instance.hasRooms = true;
                        break;
                    case 0x28:
                        instance.Type = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        break;
                }
            }

            return instance;
        }

        public static RoomsData DeserializeLengthDelimited(global::System.IO.Stream stream, RoomsData instance)
        {
            if (instance.Rooms == null)
                instance.Rooms = new global::System.Collections.Generic.List<HallRoom>();
            // The prefix is made absolute. For example, a prefix of 120 read with Position then at
            // 8 gives a limit of 128.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // A stream that ends before the limit means a truncated message, so it throws.
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();
                var field = keyByte;
                switch (field)
                {
                    default:
                        global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                    case 0x8:
                        instance.Num = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        continue;
                    case 0x10:
                        instance.Cpage = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCpage = true;
                        continue;
                    case 0x18:
                        instance.Tpage = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTpage = true;
                        continue;
                    case 0x22:
                        // A nested room that runs past this message's limit is caught by the
                        // Position check after the loop.
                        instance.Rooms.Add(HallRoom.DeserializeLengthDelimited(stream));
                        instance.hasRooms = true;
                        continue;
                    case 0x28:
                        instance.Type = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                }
            }

            // A value that crossed the boundary leaves Position beyond the limit. Only an exact
            // stop is accepted.
            if (stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");
            return instance;
        }
        
        public static void Serialize(global::System.IO.Stream stream, RoomsData instance)
        {
            // Num, Cpage and Tpage are written every time, even when zero, regardless of the has
            // flags.
            stream.WriteByte(0x8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Num);
            stream.WriteByte(0x10);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Cpage);
            stream.WriteByte(0x18);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Tpage);
            // Null and empty lists both write no room entries. A reader rebuilds either one as an
            // empty list.
            if (instance.Rooms != null)
            {
                foreach (var instanceItem in instance.Rooms)
                {
                    stream.WriteByte(0x22);
                    // A scratch stream measures each room so its length can precede its bytes. The
                    // 0x22 key is already written at this point.
                    using (var msInstanceItem = new global::System.IO.MemoryStream())
                    {
                        HallRoom.Serialize(msInstanceItem, instanceItem);
                        uint sizeInstanceItem = (uint)msInstanceItem.Length;
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, sizeInstanceItem);
                        // Only the measured length is copied, because GetBuffer may return spare
                        // capacity past the data.
                        stream.Write(msInstanceItem.GetBuffer(), 0, (int)sizeInstanceItem);
                    }
                }
            }

            // Type comes last in the output, but readers accept fields in any order.
            stream.WriteByte(0x28);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Type);
        }

        public static byte[] SerializeToBytes(RoomsData instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}
