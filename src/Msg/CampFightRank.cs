/*
 * Reads and writes a protobuf message whose only field, number 1, is a repeated list of
 * FightPlayer entries, each stored as a length-prefixed embedded message. The Deserialize
 * overloads read keys until the stream ends. DeserializeLengthDelimited first reads a varint byte
 * count and stops at that boundary. Both hand each entry to FightPlayer.DeserializeLengthDelimited
 * and skip unknown fields. Reading into an existing instance appends to its Rank list instead of
 * replacing it, and Serialize writes one key, length and body group per list element.
 */
using System.Collections.Generic;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
  public class CampFightRank
  {
    /// <summary>
    /// Field 1 with wire type 2 (length-delimited) gives the key byte (1 &lt;&lt; 3) | 2 = 10 that
    /// the readers match and Serialize writes.
    /// </summary>
    public const int RankFieldID = 1;

    public static CampFightRank Deserialize(Stream stream)
    {
      CampFightRank campFightRank = new CampFightRank();
      CampFightRank.Deserialize(stream, campFightRank);
      return campFightRank;
    }

    public static CampFightRank DeserializeLengthDelimited(Stream stream)
    {
      CampFightRank campFightRank = new CampFightRank();
      CampFightRank.DeserializeLengthDelimited(stream, campFightRank);
      return campFightRank;
    }

    public static CampFightRank Deserialize(byte[] buffer)
    {
      CampFightRank campFightRank = new CampFightRank();
      using (MemoryStream stream = new MemoryStream(buffer))
        CampFightRank.Deserialize(stream, campFightRank);
      return campFightRank;
    }

    public static CampFightRank Deserialize(byte[] buffer, CampFightRank instance)
    {
      using (MemoryStream stream = new MemoryStream(buffer))
        return CampFightRank.Deserialize(stream, instance);
    }

    public static CampFightRank Deserialize(Stream stream, CampFightRank instance)
    {
      // The list is created only when null, so an instance passed in keeps its earlier entries and
      // newly read players are appended after them.
      if (instance.Rank == null)
        instance.Rank = new List<FightPlayer>();
      while (true)
      {
        int num = stream.ReadByte();
        if (num == -1)
          break;
        switch (num)
        {
          case 10:
            instance.Rank.Add(FightPlayer.DeserializeLengthDelimited(stream));
            instance.hasRank = true;
            continue;
          default:
            // Any other byte, including the first byte of a multi-byte key, is decoded as a full
            // key so that its value can be skipped; field number 0 is never valid in protobuf, so
            // it signals a misaligned stream.
            SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte) num, stream);
            if (key.Field == 0U)
              throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }

    public static CampFightRank DeserializeLengthDelimited(Stream stream, CampFightRank instance)
    {
      if (instance.Rank == null)
        instance.Rank = new List<FightPlayer>();
      // The prefix is read before Position is taken, so the end is measured from just after the
      // prefix: a prefix of 5 read at position 10 leaves Position at 11 and sets the end at 16.
      long num1 = ProtocolParser.ReadUInt32(stream) + stream.Position;
      while (true)
      {
        if (stream.Position < num1)
        {
          int num2 = stream.ReadByte();
          switch (num2)
          {
            case -1:
              throw new EndOfStreamException();
            case 10:
              instance.Rank.Add(FightPlayer.DeserializeLengthDelimited(stream));
              instance.hasRank = true;
              continue;
            default:
              SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte) num2, stream);
              if (key.Field == 0U)
                throw new IOException("Invalid field id: 0, something went wrong in the stream");
              ProtocolParser.SkipKey(stream, key);
              continue;
          }
        }
        else
          break;
      }
      if (stream.Position != num1)
        throw new System.InvalidOperationException("Read past max limit");
      return instance;
    }

    public static void Serialize(Stream stream, CampFightRank instance)
    {
      if (instance.Rank != null)
      {
        // An empty or null Rank writes nothing at all, so reading that back gives an empty list
        // with hasRank still false.
        foreach (FightPlayer serializedMessageObj in instance.Rank)
        {
          stream.WriteByte((byte) 10);
          using (MemoryStream memoryStream = new MemoryStream())
          {
            FightPlayer.Serialize(memoryStream, serializedMessageObj);
            uint count = (uint) memoryStream.Length;
            ProtocolParser.WriteUInt32(stream, count);
            // GetBuffer returns the backing array, which can be longer than the data written, so
            // only count bytes are copied.
            stream.Write(memoryStream.GetBuffer(), 0, (int) count);
          }
        }
      }
    }

    public static byte[] SerializeToBytes(CampFightRank instance)
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        CampFightRank.Serialize(memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    public List<FightPlayer> Rank { get; set; }

    public bool hasRank;
  }
}
