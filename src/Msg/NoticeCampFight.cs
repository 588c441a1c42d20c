/*
 * Carries a single unsigned number, Time in field 1, as a protobuf message. Both readers match key
 * byte 8 (field 1, varint) and skip everything else. The plain reader runs to the end of the
 * stream, while the length-delimited reader stops at the offset given by a leading varint length.
 * Serialize writes the key and value even when Time is zero, as the two bytes 08 00.
 */
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
  public class NoticeCampFight
  {
    /// <summary>
    /// Key byte 8 is (1 &lt;&lt; 3) | 0, field 1 with varint wire type.
    /// </summary>
    public const int TimeFieldID = 1;

    public static NoticeCampFight Deserialize(System.IO.Stream stream)
    {
      Msg.NoticeCampFight NoticeCampFight = new Msg.NoticeCampFight();
      Msg.NoticeCampFight.Deserialize(stream, NoticeCampFight);
      return NoticeCampFight;
    }

    public static NoticeCampFight DeserializeLengthDelimited(System.IO.Stream stream)
    {
      Msg.NoticeCampFight NoticeCampFight = new Msg.NoticeCampFight();
      Msg.NoticeCampFight.DeserializeLengthDelimited(stream, NoticeCampFight);
      return NoticeCampFight;
    }

    public static NoticeCampFight Deserialize(byte[] buffer)
    {
      Msg.NoticeCampFight NoticeCampFight = new Msg.NoticeCampFight();
      using (System.IO.MemoryStream stream = new System.IO.MemoryStream(buffer))
        Msg.NoticeCampFight.Deserialize(stream, NoticeCampFight);
      return NoticeCampFight;
    }

    public static NoticeCampFight Deserialize(byte[] buffer, Msg.NoticeCampFight instance)
    {
      using (System.IO.MemoryStream stream = new System.IO.MemoryStream(buffer))
        return Msg.NoticeCampFight.Deserialize(stream, instance);
    }

    /// <summary>
    /// If field 1 appears more than once, the last value read is left in Time.
    /// </summary>
    public static Msg.NoticeCampFight Deserialize(System.IO.Stream stream, Msg.NoticeCampFight instance)
    {
      while (true)
      {
        int num = stream.ReadByte();
        if (num == -1)
          break;
        if (num == 8)
        {
          instance.Time = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
          instance.hasTime = true;
          continue;
        }
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num, stream);
        if (key.Field == 0U)
          throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static Msg.NoticeCampFight DeserializeLengthDelimited(System.IO.Stream stream, Msg.NoticeCampFight instance)
    {
      // The prefix is read before Position, so a prefix of 2 read at position 0 leaves Position at
      // 1 and puts the end at 3, which is exactly enough room for 08 and a one-byte Time.
      long num1 = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream) + stream.Position;
      while (true)
      {
        if (stream.Position < num1)
        {
          int num2 = stream.ReadByte();
          if (num2 == -1)
            throw new System.IO.EndOfStreamException();
          if (num2 == 8)
          {
            instance.Time = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasTime = true;
            continue;
          }
          SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num2, stream);
          if (key.Field == 0U)
            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
          SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
        }
        else
          break;
      }
      // A value that overran the announced length leaves Position past the end, which the loop
      // condition does not catch, so it is rejected here.
      if (stream.Position != num1)
        throw new System.InvalidOperationException("Read past max limit");
      return instance;
    }

    public static void Serialize(System.IO.Stream stream, Msg.NoticeCampFight instance)
    {
      stream.WriteByte((byte) 8);
      // Time is written as a varint: values up to 127 take one byte after the key, and 300 becomes
      // 08 AC 02.
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Time);
    }

    public static byte[] SerializeToBytes(Msg.NoticeCampFight instance)
    {
      using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
      {
        Msg.NoticeCampFight.Serialize(memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    public uint Time { get; set; }

    /// <summary>
    /// Set only by the readers; Serialize writes Time whether or not this flag is true.
    /// </summary>
    public bool hasTime;
  }
}
