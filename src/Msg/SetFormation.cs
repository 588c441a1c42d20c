/*
 * Carries two optional unsigned integers, Sslot and Tslot, as varint fields 1 and 2 of a protocol
 * buffers message, coded through SilentOrbit's ProtocolParser. Every public entry point ends in
 * one of two loops. One runs until the stream ends. The other reads a length prefix, runs until
 * that position, and fails on a shortfall or an overrun. Reading sets a has flag per field, while
 * writing always emits both fields.
 */
using System;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
    public class SetFormation
    {
        public const int SslotFieldID = 1;
        public const int TslotFieldID = 2;

        /// <summary>
        /// True once field 1 has been read; later reads into the same instance never set it back to
        /// false.
        /// </summary>
        public bool hasSslot;
        private uint _Sslot;
        public uint Sslot
        {
            get { return _Sslot; }
            set { _Sslot = value; }
        }

        public bool hasTslot;
        private uint _Tslot;
        public uint Tslot
        {
            get { return _Tslot; }
            set { _Tslot = value; }
        }

        public SetFormation()
        {
        }

        public static SetFormation Deserialize(Stream stream)
        {
            SetFormation instance = new SetFormation();
            Deserialize(stream, instance);
            return instance;
        }

        public static SetFormation DeserializeLengthDelimited(Stream stream)
        {
            SetFormation instance = new SetFormation();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static SetFormation Deserialize(byte[] buffer)
        {
            SetFormation instance = new SetFormation();
            using (MemoryStream ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Writes into the supplied instance, so values absent from this buffer are left as they
        /// were.
        /// </summary>
        public static SetFormation Deserialize(byte[] buffer, SetFormation instance)
        {
            using (MemoryStream ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Matches key byte 8 to Sslot and 16 to Tslot. For example, the input 10 04 08 01 gives
        /// Tslot 4 and Sslot 1, because field order does not matter.
        /// </summary>
        public static SetFormation Deserialize(Stream stream, SetFormation instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    return instance;
                switch (keyByte)
                {
                    case 8:
                        instance.Sslot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSslot = true;
                        break;
                    case 16:
                        instance.Tslot = ProtocolParser.ReadUInt32(stream);
                        instance.hasTslot = true;
                        break;
                    default:
                        // Any key not matched above is decoded and its value skipped. Field number
                        // 0 cannot occur in valid input, so it raises an error.
                        SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0U)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
        }

        public static SetFormation DeserializeLengthDelimited(Stream stream, SetFormation instance)
        {
            // The limit is the prefix plus the position just after the prefix. For example, a
            // prefix of 4 read at Position 0 gives limit 5, enough for 08 01 10 04. Position must
            // be readable on the stream.
            long limit = (long)ProtocolParser.ReadUInt32(stream) + stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Input stopped short of the declared length.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Sslot = ProtocolParser.ReadUInt32(stream);
                        instance.hasSslot = true;
                        break;
                    case 16:
                        instance.Tslot = ProtocolParser.ReadUInt32(stream);
                        instance.hasTslot = true;
                        break;
                    default:
                        SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0U)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
            // A value that ran past the limit ends up here as an error.
            if (stream.Position != limit)
                throw new System.InvalidOperationException("Read past max limit");
            return instance;
        }

        public static void Serialize(Stream stream, SetFormation instance)
        {
            // Sslot is written before Tslot regardless of the has flags. For example, both at 0
            // give 08 00 10 00.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Sslot);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.Tslot);
        }

        public static byte[] SerializeToBytes(SetFormation instance)
        {
            // The returned array holds just the serialized bytes.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                SetFormation.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }
    }
}
