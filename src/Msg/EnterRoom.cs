/*
 * Converts a message holding a single numeric Id to and from protocol buffers bytes. Both readers
 * match key 0x8 (field 1, varint), store the value, set hasId and skip any other field.
 * Deserialize reads to the end of the stream, while DeserializeLengthDelimited stops at a boundary
 * given by a varint length prefix. Serialize always writes the Id, even when it is zero or hasId
 * is false.
 */
using System;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
    public class EnterRoom
    {
        #region Fields

        public const int IdFieldID = 1;

        public uint Id { get; set; }

        /// <summary>
        /// Set only by the readers and never cleared, so an instance reused for another read keeps
        /// true from an earlier message.
        /// </summary>
        public bool hasId;

        #endregion

        public EnterRoom()
        {
        }

        public static EnterRoom Deserialize(global::System.IO.Stream stream)
        {
            var instance = new EnterRoom();
            Deserialize(stream, instance);
            return instance;
        }

        public static EnterRoom DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            var instance = new EnterRoom();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static EnterRoom Deserialize(byte[] buffer)
        {
            var instance = new EnterRoom();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads into the given instance. If the buffer lacks field 1, Id and hasId keep whatever
        /// they held before.
        /// </summary>
        public static EnterRoom Deserialize(byte[] buffer, EnterRoom instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static EnterRoom Deserialize(global::System.IO.Stream stream, EnterRoom instance)
        {
            // The break statements below leave only the switch. The loop stops only when ReadByte
            // returns -1.
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                var field = keyByte;
                switch (field)
                {
                    default:
                        // A key byte other than 0x8 may start a multi-byte key, and ReadKey reads
                        // the rest of it. A field number of 0 cannot occur in valid data.
                        global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        break;
                    case 0x8:
                        // If key 0x8 repeats, the last value read is the one kept.
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        break;
                }
            }

            return instance;
        }

        public static EnterRoom DeserializeLengthDelimited(global::System.IO.Stream stream, EnterRoom instance)
        {
            // The end position is the length prefix plus the position after the prefix. For
            // example, a prefix of 2 with Position 1 gives a limit of 3, which fits key 0x8 plus a
            // one-byte varint.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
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
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                }
            }

            // A field whose value crossed the limit leaves Position past it, and that is rejected
            // here.
            if (stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");
            return instance;
        }
        
        public static void Serialize(global::System.IO.Stream stream, EnterRoom instance)
        {
            // The output is always the key 0x8 followed by the Id as a varint, so an Id of 0
            // produces the two bytes 0x08 0x00.
            stream.WriteByte(0x8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
        }

        public static byte[] SerializeToBytes(EnterRoom instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}
