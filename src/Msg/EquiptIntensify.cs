/*
 * Carries three optional unsigned integers, Slot, Eqslot and Num, and moves them between objects
 * and protocol buffers bytes using SilentOrbit's ProtocolParser. The public overloads only wrap a
 * byte array in a MemoryStream or create an instance, then pass it on. One reader runs to the end
 * of the stream. The other is bounded by a varint length prefix and checks that it lands exactly
 * on that boundary. Writing always emits all three fields, whatever the has flags say, so a round
 * trip sets every flag.
 */
using System;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
    public class EquiptIntensify
    {
        public const int SlotFieldID = 1;
        public const int EqslotFieldID = 2;
        public const int NumFieldID = 3;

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

        /// <summary>
        /// Only a read sets this flag; assigning Num through the property leaves it unchanged.
        /// </summary>
        public bool hasNum;
        private uint _Num;
        public uint Num
        {
            get { return _Num; }
            set { _Num = value; }
        }

        public EquiptIntensify()
        {
        }

        public static EquiptIntensify Deserialize(Stream stream)
        {
            EquiptIntensify instance = new EquiptIntensify();
            Deserialize(stream, instance);
            return instance;
        }

        public static EquiptIntensify DeserializeLengthDelimited(Stream stream)
        {
            EquiptIntensify instance = new EquiptIntensify();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static EquiptIntensify Deserialize(byte[] buffer)
        {
            EquiptIntensify instance = new EquiptIntensify();
            using (MemoryStream ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reuses the given instance, so values from an earlier read stay in place unless the
        /// buffer carries those fields again.
        /// </summary>
        public static EquiptIntensify Deserialize(byte[] buffer, EquiptIntensify instance)
        {
            using (MemoryStream ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Field keys are compared as whole bytes: 8, 16 and 24 mean fields 1, 2 and 3 with the
        /// varint wire type. The loop has no length bound and only returns when ReadByte reports
        /// end of stream.
        /// </summary>
        public static EquiptIntensify Deserialize(Stream stream, EquiptIntensify instance)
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
                    case 16:
                        instance.Eqslot = ProtocolParser.ReadUInt32(stream);
                        instance.hasEqslot = true;
                        break;
                    case 24:
                        instance.Num = ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        break;
                    default:
                        // Any key not matched above is decoded here, including keys longer than
                        // one byte, and its value is skipped so the fields after it can still be
                        // read. Field number 0 is invalid in the format and aborts the read.
                        SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0U)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
        }

        public static EquiptIntensify DeserializeLengthDelimited(Stream stream, EquiptIntensify instance)
        {
            // The prefix counts the bytes after itself. For example, a prefix of 6 read at
            // position 0 leaves Position 1, so the limit is 7, which fits 08 01 10 02 18 05 (Slot
            // 1, Eqslot 2, Num 5).
            long limit = (long)ProtocolParser.ReadUInt32(stream) + stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Bytes promised by the prefix are missing, so this is treated as a truncated
                // message.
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
                    case 24:
                        instance.Num = ProtocolParser.ReadUInt32(stream);
                        instance.hasNum = true;
                        break;
                    default:
                        SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0U)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
            // Only reachable when the last value ran over the limit, because the loop stops as
            // soon as Position reaches it.
            if (stream.Position != limit)
                throw new System.InvalidOperationException("Read past max limit");
            return instance;
        }

        public static void Serialize(Stream stream, EquiptIntensify instance)
        {
            // Keys and values are written in field order. For example, Num 300 becomes 18 AC 02,
            // because a varint value of 128 or more takes more than one byte.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Slot);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.Eqslot);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.Num);
        }

        public static byte[] SerializeToBytes(EquiptIntensify instance)
        {
            // The temporary stream is disposed after ToArray has copied out exactly its written
            // length.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                EquiptIntensify.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }
    }
}
