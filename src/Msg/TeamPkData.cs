/*
 * Encodes and decodes a message made of two repeated embedded-message fields: Lplayers as field 1
 * and Rplayers as field 2, each element a FightData. Each element travels as its own record: the
 * key byte, a varint size, then the FightData bytes. The readers hand the stream to
 * FightData.DeserializeLengthDelimited positioned at that size. Both readers make sure the two
 * lists exist before parsing and then append to them, so reading into a reused instance adds to
 * what is already there. Serialize writes every Lplayers element before any Rplayers element.
 */
using System.Collections.Generic;
namespace Msg
{
    public class TeamPkData
    {
        /// <summary>
        /// True only after at least one Lplayers element was read. A list left empty after decoding
        /// leaves this false.
        /// </summary>
        public bool hasLplayers = false;
        /// <summary>
        /// May be null on an object built in code. The readers replace null with an empty list, and
        /// Serialize skips a null list.
        /// </summary>
        public List<FightData> Lplayers { get; set; }
        public bool hasRplayers = false;
        public List<FightData> Rplayers { get; set; }
        public TeamPkData()
        {
        }
        public static TeamPkData Deserialize(System.IO.Stream stream)
        {
            TeamPkData instance = new TeamPkData();
            Deserialize(stream, instance);
            return instance;
        }
        public static TeamPkData DeserializeLengthDelimited(System.IO.Stream stream)
        {
            TeamPkData instance = new TeamPkData();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        public static TeamPkData Deserialize(byte[] buffer)
        {
            TeamPkData instance = new TeamPkData();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static TeamPkData Deserialize(byte[] buffer, TeamPkData instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static TeamPkData Deserialize(System.IO.Stream stream, TeamPkData instance)
        {
            // Creating the lists first means both lists are non-null after any successful read,
            // even for empty input.
            if (instance.Lplayers == null)
                instance.Lplayers = new List<FightData>();
            if (instance.Rplayers == null)
                instance.Rplayers = new List<FightData>();
            while (true)
            {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num)
                {
                    // Key byte 10 is field 1 with the length-delimited wire type, (1 << 3) | 2.
                    // Each occurrence appends one more element, in input order.
                    case 10:
                        {
                            instance.Lplayers.Add(FightData.DeserializeLengthDelimited(stream));
                            instance.hasLplayers = true;
                            continue;
                        }

                    // Byte 18 is (2 << 3) | 2, meaning field 2. Lplayers and Rplayers keys may be
                    // interleaved, and each list keeps its own order.
                    case 18:
                        {
                            instance.Rplayers.Add(FightData.DeserializeLengthDelimited(stream));
                            instance.hasRplayers = true;
                            continue;
                        }
                }
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                switch (key.Field)
                {
                    case 0:
                        throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");

                    default:
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
            return instance;
        }
        public static TeamPkData DeserializeLengthDelimited(System.IO.Stream stream, TeamPkData instance)
        {
            if (instance.Lplayers == null)
                instance.Lplayers = new List<FightData>();
            if (instance.Rplayers == null)
                instance.Rplayers = new List<FightData>();
            // The outer limit spans all nested elements. Each nested read advances Position, so an
            // element whose bytes end beyond the outer limit makes the next check throw.
            long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new System.InvalidOperationException("Read past max limit");
                }
                int num = stream.ReadByte();
                if (num == -1)
                    throw new System.IO.EndOfStreamException();
                switch (num)
                {
                    case 10:
                        {
                            instance.Lplayers.Add(FightData.DeserializeLengthDelimited(stream));
                            instance.hasLplayers = true;
                            continue;
                        }

                    case 18:
                        {
                            instance.Rplayers.Add(FightData.DeserializeLengthDelimited(stream));
                            instance.hasRplayers = true;
                            continue;
                        }
                }
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                switch (key.Field)
                {
                    case 0:
                        throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");

                    default:
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
            return instance;
        }

        public static void Serialize(System.IO.Stream stream, TeamPkData instance)
        {
            if (instance.Lplayers != null)
            {
                foreach (var elem in instance.Lplayers)
                {

                    // Each element is written as key 10, then its byte size as a varint, then its
                    // bytes. An empty list writes nothing at all.
                    stream.WriteByte(10);
                    // The element is first serialized into a scratch MemoryStream, because its
                    // size has to be written before its bytes.
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                    {
                        FightData.Serialize(ms, elem);
                        uint size = (uint)ms.Length;
                        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, size);
                        // GetBuffer returns the stream's backing array, which can be longer than
                        // the data, so only the first size bytes are copied.
                        stream.Write(ms.GetBuffer(), 0, (int)size);
                    }
                }
            }
            if (instance.Rplayers != null)
            {
                foreach (var elem in instance.Rplayers)
                {

                    // Uses the same layout under key 18 for field 2. For two Lplayers and one
                    // Rplayers, the output is two records with key 10 followed by one with key 18.
                    stream.WriteByte(18);
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                    {
                        FightData.Serialize(ms, elem);
                        uint size = (uint)ms.Length;
                        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, size);
                        stream.Write(ms.GetBuffer(), 0, (int)size);
                    }
                }
            }
        }

        public static byte[] SerializeToBytes(TeamPkData instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// These field numbers match the keys used above: with wire type 2, field 1 gives byte 10
        /// and field 2 gives byte 18.
        /// </summary>
        public const int LplayersFieldID = 1;
        public const int RplayersFieldID = 2;

    }

}
