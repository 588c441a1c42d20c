/*
 * Moves one unsigned Team value, protocol buffer field 1, between an object and its wire form.
 * Stream input can be read to its end or bounded by a leading varint length. Byte-array input is
 * wrapped in a MemoryStream and read to its end. An instance can either be created fresh or
 * reused. Key 8 stores Team and sets hasTeam, other keys are skipped, and field 0 throws, while
 * output is always key 8 followed by the Team varint.
 */
namespace Msg
{
    //发送队伍
    public class TeamPkStart
    {
        /// <summary>
        /// Stays false when the input never carried field 1, which lets a reader tell an absent
        /// Team from an explicit Team of 0.
        /// </summary>
        public bool hasTeam = false;
        public uint Team { get; set; }
        public TeamPkStart()
        {
        }
        public static TeamPkStart Deserialize(System.IO.Stream stream)
        {
            TeamPkStart instance = new TeamPkStart();
            Deserialize(stream, instance);
            return instance;
        }
        /// <summary>
        /// Use this when the message is preceded by its varint byte count. The read stops at that
        /// count and leaves any later bytes in the stream unread.
        /// </summary>
        public static TeamPkStart DeserializeLengthDelimited(System.IO.Stream stream)
        {
            TeamPkStart instance = new TeamPkStart();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        public static TeamPkStart Deserialize(byte[] buffer)
        {
            TeamPkStart instance = new TeamPkStart();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static TeamPkStart Deserialize(byte[] buffer, TeamPkStart instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static TeamPkStart Deserialize(System.IO.Stream stream, TeamPkStart instance)
        {
            while (true)
            {
                // Reaching end of stream is the only normal exit from this loop. Otherwise it ends
                // through an exception, either for field 0 or from the parser.
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num)
                {
                    // A repeated key 8 overwrites Team, so the last one in the stream is kept.
                    case 8:
                        instance.Team = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTeam = true;
                        continue;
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
        public static TeamPkStart DeserializeLengthDelimited(System.IO.Stream stream, TeamPkStart instance)
        {
            // For a prefix of 3 at position 0, limit is 1 + 3 = 4. The bytes 8, 0xAC, 0x02 then
            // set Team to 300 and end at Position 4.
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
                // A stream that ends before the limit is truncated data, and it is reported as
                // EndOfStreamException.
                if (num == -1)
                    throw new System.IO.EndOfStreamException();
                switch (num)
                {
                    case 8:
                        instance.Team = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTeam = true;
                        continue;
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

        public static void Serialize(System.IO.Stream stream, TeamPkStart instance)
        {

            // hasTeam is not consulted, so Team is always written, even when it is 0.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Team);
        }

        public static byte[] SerializeToBytes(TeamPkStart instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Field number 1 with the varint wire type yields the key byte 8 written by Serialize.
        /// </summary>
        public const int TeamFieldID = 1;

    }

}
