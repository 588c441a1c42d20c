/*
 * Provides Protocol Buffers message types, built on SilentOrbit's ProtocolParser, for a record
 * with one string and seven unsigned integers (BloodPool) and a container with a repeated list of
 * those records (BloodPools). Reading takes one of two paths. Deserialize consumes a stream to its
 * end, while DeserializeLengthDelimited reads a varint byte count and stops exactly there, and
 * BloodPools uses the latter for each embedded record. Serialize writes every integer field
 * unconditionally and the string only when it is non-null. BloodPools writes each record into a
 * scratch MemoryStream first so its length can precede its bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using SilentOrbit.ProtocolBuffers;
namespace Msg
{
    /// <summary>
    /// Record with _Id as a length-delimited string in field 1 and varint fields PlayerId, Sid,
    /// Slot, Id, Time, State and StartTime in fields 2 through 8. _Id and Id are separate fields
    /// with different numbers and types.
    /// </summary>
    public class BloodPool
    {
        /// <summary>
        /// Key bytes are (field &lt;&lt; 3) | wire type. The string in field 1 uses key 10, and
        /// varint fields 2 to 8 use 16, 24, 32, 40, 48, 56 and 64.
        /// </summary>
        public const int _IdFieldID = 1;
        public const int PlayerIdFieldID = 2;
        public const int SidFieldID = 3;
        public const int SlotFieldID = 4;
        public const int IdFieldID = 5;
        public const int TimeFieldID = 6;
        public const int StateFieldID = 7;
        public const int StartTimeFieldID = 8;

        /// <summary>
        /// Each flag becomes true only when its field is read. Nothing here resets the flags, and
        /// Serialize does not use them.
        /// </summary>
        public bool has_Id;
        public bool hasPlayerId;
        public bool hasSid;
        public bool hasSlot;
        public bool hasId;
        public bool hasTime;
        public bool hasState;
        public bool hasStartTime;

        public static BloodPool Deserialize(Stream stream)
        {
            BloodPool result = new BloodPool();
            Deserialize(stream, result);
            return result;
        }

        public static BloodPool DeserializeLengthDelimited(Stream stream)
        {
            BloodPool result = new BloodPool();
            DeserializeLengthDelimited(stream, result);
            return result;
        }

        public static BloodPool Deserialize(byte[] buffer)
        {
            BloodPool result = new BloodPool();
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize(memory, result);
            }
            return result;
        }

        public static BloodPool Deserialize(byte[] buffer, BloodPool instance)
        {
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize(memory, instance);
            }
            return instance;
        }

        /// <summary>
        /// Reads until end of stream, so the stream must end with this record. Unknown keys are
        /// skipped, and field number 0 throws.
        /// </summary>
        public static BloodPool Deserialize(Stream stream, BloodPool instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                switch (keyByte)
                {
                    // Field 1 is length-delimited, so ReadString consumes a varint byte count and
                    // then that many bytes.
                    case 10:
                        instance._Id = ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        continue;
                    case 16:
                        instance.PlayerId = ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
                    case 24:
                        instance.Sid = ProtocolParser.ReadUInt32(stream);
                        instance.hasSid = true;
                        continue;
                    case 32:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;
                    case 40:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 48:
                        instance.Time = ProtocolParser.ReadUInt32(stream);
                        instance.hasTime = true;
                        continue;
                    case 56:
                        instance.State = ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        continue;
                    case 64:
                        instance.StartTime = ProtocolParser.ReadUInt32(stream);
                        instance.hasStartTime = true;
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

        public static BloodPool DeserializeLengthDelimited(Stream stream, BloodPool instance)
        {
            // BloodPools calls this for each embedded record. The absolute limit stops this loop
            // before it reaches the next record's key.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Ending exactly on the limit finishes the record. Overshooting means a value
                // crossed the declared length.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }
                    throw new InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                // End of stream before the limit is an error here, because the prefix promised
                // more bytes.
                if (keyByte == -1)
                {
                    throw new EndOfStreamException();
                }
                switch (keyByte)
                {
                    case 10:
                        instance._Id = ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        continue;
                    case 16:
                        instance.PlayerId = ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
                    case 24:
                        instance.Sid = ProtocolParser.ReadUInt32(stream);
                        instance.hasSid = true;
                        continue;
                    case 32:
                        instance.Slot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;
                    case 40:
                        instance.Id = ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 48:
                        instance.Time = ProtocolParser.ReadUInt32(stream);
                        instance.hasTime = true;
                        continue;
                    case 56:
                        instance.State = ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        continue;
                    case 64:
                        instance.StartTime = ProtocolParser.ReadUInt32(stream);
                        instance.hasStartTime = true;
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

        public static void Serialize(Stream stream, BloodPool instance)
        {
            // A null _Id is left off the wire entirely, so it reads back as null with has_Id
            // false.
            if (instance._Id != null)
            {
                stream.WriteByte(10);
                // The string is encoded as UTF-8 and written with its byte count first, matching
                // what ReadString consumes. For example, "ab" becomes 0A 02 61 62.
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance._Id));
            }
            // The seven integers are written even when zero, so a default record with a null _Id
            // serializes to 14 bytes: seven tag bytes, each followed by a one-byte varint 0.
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.PlayerId);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.Sid);
            stream.WriteByte(32);
            ProtocolParser.WriteUInt32(stream, instance.Slot);
            stream.WriteByte(40);
            ProtocolParser.WriteUInt32(stream, instance.Id);
            stream.WriteByte(48);
            ProtocolParser.WriteUInt32(stream, instance.Time);
            stream.WriteByte(56);
            ProtocolParser.WriteUInt32(stream, instance.State);
            stream.WriteByte(64);
            ProtocolParser.WriteUInt32(stream, instance.StartTime);
        }

        public static byte[] SerializeToBytes(BloodPool instance)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        public string _Id
        {
            get;
            set;
        }

        public uint PlayerId
        {
            get;
            set;
        }

        public uint Sid
        {
            get;
            set;
        }

        public uint Slot
        {
            get;
            set;
        }

        public uint Id
        {
            get;
            set;
        }

        public uint Time
        {
            get;
            set;
        }

        public uint State
        {
            get;
            set;
        }

        public uint StartTime
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Container whose only field, Pool (field 1, key byte 10), repeats once per BloodPool record.
    /// </summary>
    public class BloodPools
    {
        public const int PoolFieldID = 1;

        public bool hasPool;

        public static BloodPools Deserialize(Stream stream)
        {
            BloodPools result = new BloodPools();
            Deserialize(stream, result);
            return result;
        }

        public static BloodPools DeserializeLengthDelimited(Stream stream)
        {
            BloodPools result = new BloodPools();
            DeserializeLengthDelimited(stream, result);
            return result;
        }

        public static BloodPools Deserialize(byte[] buffer)
        {
            BloodPools result = new BloodPools();
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize(memory, result);
            }
            return result;
        }

        public static BloodPools Deserialize(byte[] buffer, BloodPools instance)
        {
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize(memory, instance);
            }
            return instance;
        }

        public static BloodPools Deserialize(Stream stream, BloodPools instance)
        {
            // The list is created only when null, so reading into a reused instance appends to its
            // existing records.
            if (instance.Pool == null)
            {
                instance.Pool = new List<BloodPool>();
            }
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                // Each key 10 introduces one length-prefixed BloodPool. The nested reader consumes
                // the prefix and stops at that record's end, leaving the stream on the next key.
                if (keyByte == 10)
                {
                    instance.Pool.Add(BloodPool.DeserializeLengthDelimited(stream));
                    instance.hasPool = true;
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

        public static BloodPools DeserializeLengthDelimited(Stream stream, BloodPools instance)
        {
            if (instance.Pool == null)
            {
                instance.Pool = new List<BloodPool>();
            }
            // The outer limit covers all records together. Each nested call must end on its own
            // inner limit before this check runs.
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
                if (keyByte == 10)
                {
                    instance.Pool.Add(BloodPool.DeserializeLengthDelimited(stream));
                    instance.hasPool = true;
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
        /// A null or empty Pool writes zero bytes, which Deserialize reads back as an empty list
        /// with hasPool false.
        /// </summary>
        public static void Serialize(Stream stream, BloodPools instance)
        {
            if (instance.Pool != null)
            {
                foreach (BloodPool pool in instance.Pool)
                {
                    stream.WriteByte(10);
                    // A default BloodPool is 14 bytes, so it is emitted as 0A 0E followed by those
                    // bytes.
                    using (MemoryStream nested = new MemoryStream())
                    {
                        BloodPool.Serialize(nested, pool);
                        uint length = (uint)nested.Length;
                        ProtocolParser.WriteUInt32(stream, length);
                        // The write is bounded by length because GetBuffer can return an array
                        // larger than the serialized data.
                        stream.Write(nested.GetBuffer(), 0, (int)length);
                    }
                }
            }
        }

        /// <summary>
        /// ToArray copies only the bytes actually written, so the result can be passed straight to
        /// Deserialize(byte[]).
        /// </summary>
        public static byte[] SerializeToBytes(BloodPools instance)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        public List<BloodPool> Pool
        {
            get;
            set;
        }
    }
}
