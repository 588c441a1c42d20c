/*
 * Defines four message types that read and write the Protocol Buffers wire format through
 * SilentOrbit's ProtocolParser. GoForward and AttackPoint carry unsigned integers, HeroBlood pairs
 * an integer with a 32-bit float, and AttackPointResult holds integers plus repeated embedded
 * HeroBlood and ItemList messages. Every byte[] and stream overload of a type ends up in one of
 * two loops. Deserialize reads keys until the stream ends, while DeserializeLengthDelimited first
 * reads a varint byte count and must stop exactly on that boundary. Serialize writes every scalar
 * field regardless of the has flags, which only deserialization sets, and writes embedded messages
 * into a scratch MemoryStream so their length can be emitted before their bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SilentOrbit.ProtocolBuffers;
namespace Msg
{
    /// <summary>
    /// Message with two varint fields: Id is field 1 (key byte 8) and Num is field 2 (key byte 16).
    /// </summary>
    public class GoForward
    {
        /// <summary>
        /// These are schema field numbers. The key bytes matched below are the field number shifted
        /// left three bits with the wire type in the low three bits, so field 1 as a varint is (1
        /// &lt;&lt; 3) | 0 = 8 and field 2 is 16.
        /// </summary>
        public const int IdFieldID = 1;
        public const int NumFieldID = 2;

        /// <summary>
        /// Set to true when the matching field is read. Nothing here resets it, so reusing an
        /// instance keeps true from earlier data, and Serialize never consults it.
        /// </summary>
        public bool hasId;
        public bool hasNum;

        /// <summary>
        /// Reads fields until the stream reports end, so the stream must hold this message and
        /// nothing after it. Use DeserializeLengthDelimited for a message that sits among others.
        /// </summary>
        public static GoForward Deserialize(Stream stream)
        {
            GoForward result = new GoForward();
            Deserialize(stream, result);
            return result;
        }

        public static GoForward DeserializeLengthDelimited(Stream stream)
        {
            GoForward result = new GoForward();
            DeserializeLengthDelimited(stream, result);
            return result;
        }

        public static GoForward Deserialize(byte[] buffer)
        {
            GoForward result = new GoForward();
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize(memory, result);
            }
            return result;
        }

        /// <summary>
        /// Fills the caller's instance instead of a new one. Fields absent from buffer keep their
        /// previous values and has flags.
        /// </summary>
        public static GoForward Deserialize(byte[] buffer, GoForward instance)
        {
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize(memory, instance);
            }
            return instance;
        }

        public static GoForward Deserialize(Stream stream, GoForward instance)
        {
            while (true)
            {
                // Keys for field numbers up to 15 fit in one byte, so the switch compares the raw
                // byte and decodes known fields without building a full key.
                int keyByte = stream.ReadByte();
                // A -1 here falls at a key boundary, so it is the normal end of the message rather
                // than an error.
                if (keyByte == -1)
                {
                    break;
                }
                switch (keyByte)
                {
                    case 8:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 16:
                        instance.Num = ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        continue;
                }
                // Any other byte begins a key that is unknown, multi-byte, or a known field in an
                // unexpected wire type. ReadKey finishes decoding it, starting from this first
                // byte.
                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                // Field number 0 is not valid in the protobuf format, so it signals a corrupt or
                // misaligned stream rather than a field to skip.
                if (key.Field == 0)
                {
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");
                }
                // Unknown fields are skipped according to their wire type, so input carrying extra
                // fields still parses.
                ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        public static GoForward DeserializeLengthDelimited(Stream stream, GoForward instance)
        {
            // The varint prefix gives the body length, and adding the position after the prefix
            // turns it into an absolute end offset. For example, if the position is 11 after a
            // prefix of 4, the limit is 15. This needs a stream that reports Position.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    // Landing exactly on the limit means the body was consumed cleanly. Being past
                    // it means a field value ran over the declared length.
                    if (stream.Position == limit)
                    {
                        break;
                    }
                    throw new InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                // Unlike in Deserialize, end of stream here is an error, because the declared
                // length promised more bytes.
                if (keyByte == -1)
                {
                    throw new EndOfStreamException();
                }
                switch (keyByte)
                {
                    case 8:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 16:
                        instance.Num = ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        continue;
                }
                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                if (key.Field == 0)
                {
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");
                }
                ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        /// <summary>
        /// Writes both fields even when they are zero or were never set, so Id 0 and Num 5 produce
        /// 08 00 10 05.
        /// </summary>
        public static void Serialize(Stream stream, GoForward instance)
        {
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Id);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.Num);
        }

        /// <summary>
        /// ToArray returns only the written bytes, unlike GetBuffer.
        /// </summary>
        public static byte[] SerializeToBytes(GoForward instance)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        public uint Id
        {
            get;
            set;
        }

        public uint Num
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Message with a single varint field, Point, as field 1 (key byte 8).
    /// </summary>
    public class AttackPoint
    {
        public const int PointFieldID = 1;

        public bool hasPoint;

        public static AttackPoint Deserialize(Stream stream)
        {
            AttackPoint result = new AttackPoint();
            Deserialize(stream, result);
            return result;
        }

        public static AttackPoint DeserializeLengthDelimited(Stream stream)
        {
            AttackPoint result = new AttackPoint();
            DeserializeLengthDelimited(stream, result);
            return result;
        }

        public static AttackPoint Deserialize(byte[] buffer)
        {
            AttackPoint result = new AttackPoint();
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize(memory, result);
            }
            return result;
        }

        public static AttackPoint Deserialize(byte[] buffer, AttackPoint instance)
        {
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize(memory, instance);
            }
            return instance;
        }

        public static AttackPoint Deserialize(Stream stream, AttackPoint instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                // With only one known key, an if takes the place of the switch used by the
                // multi-field types.
                if (keyByte == 8)
                {
                    instance.Point = ProtocolParser.ReadUInt32(stream);
                    instance.hasPoint = true;
                    continue;
                }
                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                if (key.Field == 0)
                {
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");
                }
                ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        public static AttackPoint DeserializeLengthDelimited(Stream stream, AttackPoint instance)
        {
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }
                    throw new InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    throw new EndOfStreamException();
                }
                if (keyByte == 8)
                {
                    instance.Point = ProtocolParser.ReadUInt32(stream);
                    instance.hasPoint = true;
                    continue;
                }
                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                if (key.Field == 0)
                {
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");
                }
                ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        public static void Serialize(Stream stream, AttackPoint instance)
        {
            // Always writes two or more bytes: the tag 08 followed by the varint, even when Point
            // is 0.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Point);
        }

        public static byte[] SerializeToBytes(AttackPoint instance)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        public uint Point
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Pairs a varint Id (field 1) with a float Cur stored as field 2 in fixed32 wire type, so its
    /// key byte is (2 &lt;&lt; 3) | 5 = 21.
    /// </summary>
    public class HeroBlood
    {
        public const int IdFieldID = 1;
        public const int CurFieldID = 2;

        public bool hasId;
        public bool hasCur;

        public static HeroBlood Deserialize(Stream stream)
        {
            HeroBlood result = new HeroBlood();
            Deserialize(stream, result);
            return result;
        }

        public static HeroBlood DeserializeLengthDelimited(Stream stream)
        {
            HeroBlood result = new HeroBlood();
            DeserializeLengthDelimited(stream, result);
            return result;
        }

        public static HeroBlood Deserialize(byte[] buffer)
        {
            HeroBlood result = new HeroBlood();
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize(memory, result);
            }
            return result;
        }

        public static HeroBlood Deserialize(byte[] buffer, HeroBlood instance)
        {
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize(memory, instance);
            }
            return instance;
        }

        public static HeroBlood Deserialize(Stream stream, HeroBlood instance)
        {
            // The BinaryReader decodes the four-byte little-endian float that follows key 21, on
            // the same stream the ProtocolParser calls read from. It is not disposed, because
            // disposing a BinaryReader also closes the underlying stream.
            BinaryReader reader = new BinaryReader(stream);
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                switch (keyByte)
                {
                    case 8:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    // Only the fixed32 form of field 2 is read here. If Cur arrived in another
                    // wire type, its key byte would differ and the value would be skipped, leaving
                    // hasCur false.
                    case 21:
                        instance.Cur = reader.ReadSingle();
                        instance.hasCur = true;
                        continue;
                }
                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                if (key.Field == 0)
                {
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");
                }
                ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        public static HeroBlood DeserializeLengthDelimited(Stream stream, HeroBlood instance)
        {
            // Created before the length prefix is read. Only ReadSingle uses it, so the prefix
            // itself is still read through ProtocolParser.
            BinaryReader reader = new BinaryReader(stream);
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }
                    throw new InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    throw new EndOfStreamException();
                }
                switch (keyByte)
                {
                    case 8:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 21:
                        instance.Cur = reader.ReadSingle();
                        instance.hasCur = true;
                        continue;
                }
                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                if (key.Field == 0)
                {
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");
                }
                ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        public static void Serialize(Stream stream, HeroBlood instance)
        {
            // The writer is left undisposed so the caller's stream stays open. Its Write(float)
            // emits the four little-endian bytes that ReadSingle expects.
            BinaryWriter writer = new BinaryWriter(stream);
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Id);
            // For Id 3 the full output is 08 03 15 followed by four float bytes, seven bytes in
            // all.
            stream.WriteByte(21);
            writer.Write(instance.Cur);
        }

        public static byte[] SerializeToBytes(HeroBlood instance)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        public uint Id
        {
            get;
            set;
        }

        public float Cur
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Message with varint fields Result, Section, Point and State (fields 1, 3, 4, 5) and two
    /// repeated embedded messages: Blood (field 2, HeroBlood) and Items (field 6, ItemList).
    /// </summary>
    public class AttackPointResult
    {
        public const int ResultFieldID = 1;
        public const int BloodFieldID = 2;
        public const int SectionFieldID = 3;
        public const int PointFieldID = 4;
        public const int StateFieldID = 5;
        public const int ItemsFieldID = 6;

        public bool hasResult;
        public bool hasBlood;
        public bool hasSection;
        public bool hasPoint;
        public bool hasState;
        public bool hasItems;

        public static AttackPointResult Deserialize(Stream stream)
        {
            AttackPointResult result = new AttackPointResult();
            Deserialize(stream, result);
            return result;
        }

        public static AttackPointResult DeserializeLengthDelimited(Stream stream)
        {
            AttackPointResult result = new AttackPointResult();
            DeserializeLengthDelimited(stream, result);
            return result;
        }

        public static AttackPointResult Deserialize(byte[] buffer)
        {
            AttackPointResult result = new AttackPointResult();
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize(memory, result);
            }
            return result;
        }

        public static AttackPointResult Deserialize(byte[] buffer, AttackPointResult instance)
        {
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize(memory, instance);
            }
            return instance;
        }

        public static AttackPointResult Deserialize(Stream stream, AttackPointResult instance)
        {
            // Lists are created only when null, so deserializing into a reused instance appends to
            // the entries it already holds instead of replacing them.
            if (instance.Blood == null)
            {
                instance.Blood = new List<HeroBlood>();
            }
            if (instance.Items == null)
            {
                instance.Items = new List<ItemList>();
            }
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                switch (keyByte)
                {
                    case 8:
                        instance.Result = ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                    // Key 18 is field 2 in length-delimited form. Each occurrence is one HeroBlood
                    // whose length prefix is read by HeroBlood.DeserializeLengthDelimited, so
                    // repeated keys add list entries in wire order.
                    case 18:
                        instance.Blood.Add(HeroBlood.DeserializeLengthDelimited(stream));
                        instance.hasBlood = true;
                        continue;
                    case 24:
                        instance.Section = ProtocolParser.ReadUInt32(stream);
                        instance.hasSection = true;
                        continue;
                    case 32:
                        instance.Point = ProtocolParser.ReadUInt32(stream);
                        instance.hasPoint = true;
                        continue;
                    case 40:
                        instance.State = ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        continue;
                    // Key 50 is field 6 in length-delimited form, read the same way with one
                    // ItemList per occurrence.
                    case 50:
                        instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
                        instance.hasItems = true;
                        continue;
                }
                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                if (key.Field == 0)
                {
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");
                }
                ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        public static AttackPointResult DeserializeLengthDelimited(Stream stream, AttackPointResult instance)
        {
            if (instance.Blood == null)
            {
                instance.Blood = new List<HeroBlood>();
            }
            if (instance.Items == null)
            {
                instance.Items = new List<ItemList>();
            }
            // The outer limit is set after the lists are prepared. Each nested
            // DeserializeLengthDelimited call sets and checks its own inner limit, and must end on
            // it before this loop compares against the outer one.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }
                    throw new InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    throw new EndOfStreamException();
                }
                switch (keyByte)
                {
                    case 8:
                        instance.Result = ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                    case 18:
                        instance.Blood.Add(HeroBlood.DeserializeLengthDelimited(stream));
                        instance.hasBlood = true;
                        continue;
                    case 24:
                        instance.Section = ProtocolParser.ReadUInt32(stream);
                        instance.hasSection = true;
                        continue;
                    case 32:
                        instance.Point = ProtocolParser.ReadUInt32(stream);
                        instance.hasPoint = true;
                        continue;
                    case 40:
                        instance.State = ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        continue;
                    case 50:
                        instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
                        instance.hasItems = true;
                        continue;
                }
                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                if (key.Field == 0)
                {
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");
                }
                ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        public static void Serialize(Stream stream, AttackPointResult instance)
        {
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Result);
            // A null list and an empty list both write nothing, so either one reads back as an
            // empty list with hasBlood false.
            if (instance.Blood != null)
            {
                foreach (HeroBlood blood in instance.Blood)
                {
                    stream.WriteByte(18);
                    // Each element is serialized into its own scratch stream first, because its
                    // length prefix must come before its bytes. A HeroBlood with Id 3 has a
                    // seven-byte body, so the output is 12 07 followed by those seven bytes.
                    using (MemoryStream nested = new MemoryStream())
                    {
                        HeroBlood.Serialize(nested, blood);
                        uint length = (uint)nested.Length;
                        ProtocolParser.WriteUInt32(stream, length);
                        // GetBuffer returns the internal array, which can be longer than the data,
                        // so the write is bounded by length.
                        stream.Write(nested.GetBuffer(), 0, (int)length);
                    }
                }
            }
            // Scalars are written even when zero. The reader accepts fields in any order, so the
            // interleaving with the repeated fields does not matter.
            stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.Section);
            stream.WriteByte(32);
            ProtocolParser.WriteUInt32(stream, instance.Point);
            stream.WriteByte(40);
            ProtocolParser.WriteUInt32(stream, instance.State);
            if (instance.Items != null)
            {
                foreach (ItemList item in instance.Items)
                {
                    // Same length-prefixed pattern as Blood, using key 50 and ItemList.Serialize
                    // for each element.
                    stream.WriteByte(50);
                    using (MemoryStream nested = new MemoryStream())
                    {
                        ItemList.Serialize(nested, item);
                        uint length = (uint)nested.Length;
                        ProtocolParser.WriteUInt32(stream, length);
                        stream.Write(nested.GetBuffer(), 0, (int)length);
                    }
                }
            }
        }

        public static byte[] SerializeToBytes(AttackPointResult instance)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        public uint Result
        {
            get;
            set;
        }

        public List<HeroBlood> Blood
        {
            get;
            set;
        }

        public uint Section
        {
            get;
            set;
        }

        public uint Point
        {
            get;
            set;
        }

        public uint State
        {
            get;
            set;
        }

        public List<ItemList> Items
        {
            get;
            set;
        }
    }
}
