/*
 * Converts a message holding a Team number and a Slot number between objects and protocol buffers
 * bytes. The readers recognise key 0x8 for Team and key 0x10 for Slot, both varints, and skip any
 * other field. One reader consumes the whole stream, and the other stops at a boundary given by a
 * varint length prefix. Serialize always writes both numbers, including zero values.
 */
using System;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
    public class RoomSlot
    {
        #region Fields

        /// <summary>
        /// 0x8 is (1 &lt;&lt; 3) | 0 and 0x10 is (2 &lt;&lt; 3) | 0, which ties the key bytes to
        /// these two field numbers.
        /// </summary>
        public const int TeamFieldID = 1;

        public const int SlotFieldID = 2;

        public uint Team { get; set; }

        public uint Slot { get; set; }

        /// <summary>
        /// Set by the readers only when their key appears. They tell an absent value apart from a
        /// real 0, but Serialize does not consult them.
        /// </summary>
        public bool hasTeam;

        public bool hasSlot;

        #endregion

        public RoomSlot()
        {
        }

        public static RoomSlot Deserialize(global::System.IO.Stream stream)
        {
            var instance = new RoomSlot();
            Deserialize(stream, instance);
            return instance;
        }

        public static RoomSlot DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            var instance = new RoomSlot();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static RoomSlot Deserialize(byte[] buffer)
        {
            var instance = new RoomSlot();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads into an existing instance. A field missing from the buffer leaves the previous
        /// value and flag in place.
        /// </summary>
        public static RoomSlot Deserialize(byte[] buffer, RoomSlot instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static RoomSlot Deserialize(global::System.IO.Stream stream, RoomSlot instance)
        {
            // Only end of stream ends this loop. The break statements exit the switch, not the
            // while.
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                var field = keyByte;
                switch (field)
                {
                    default:
                        // A key byte other than the two known ones is decoded in full here, so
                        // longer keys and unknown fields are skipped without being misread. Field
                        // number 0 is never valid.
                        global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        break;
                    case 0x8:
                        // Repeated keys overwrite, so the last Team value in the data wins.
                        instance.Team = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTeam = true;
                        break;
                    case 0x10:
                        instance.Slot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        break;
                }
            }

            return instance;
        }

        public static RoomSlot DeserializeLengthDelimited(global::System.IO.Stream stream, RoomSlot instance)
        {
            // Length prefix plus current position gives the end. For example, a prefix of 4 read
            // with Position then at 1 gives a limit of 5, enough for both keys with one-byte
            // values.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // If the data ends before the limit, the message was truncated, so it throws
                // instead of returning a partial slot.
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
                        instance.Team = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTeam = true;
                        continue;
                    case 0x10:
                        instance.Slot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;
                }
            }

            // If a value overran the declared length, Position ends past the limit and is
            // rejected.
            if (stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");
            return instance;
        }
        
        public static void Serialize(global::System.IO.Stream stream, RoomSlot instance)
        {
            // Both fields are written unconditionally, so Team 0 and Slot 0 produce the four bytes
            // 0x08 0x00 0x10 0x00.
            stream.WriteByte(0x8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Team);
            stream.WriteByte(0x10);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Slot);
        }

        public static byte[] SerializeToBytes(RoomSlot instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}
