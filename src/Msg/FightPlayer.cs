/*
 * Encodes one player entry as a protobuf message with eleven unsigned varint fields and one UTF-8
 * string field, Name, numbered 1 to 12. The readers match each single-byte key, store the value
 * and set the matching has flag, and skip any other field. The length-delimited reader is the form
 * CampFightRank uses for each embedded entry. Serialize writes every numeric field, even a zero,
 * and writes Name only when it is not null. A round trip therefore sets every has flag except,
 * possibly, hasName.
 */
using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
  public class FightPlayer
  {
    /// <summary>
    /// Key bytes are field * 8 + wire type; the numeric fields use type 0 and Name uses type 2, so
    /// field 1 becomes 8, Name's field 2 becomes 18 and field 12 becomes 96.
    /// </summary>
    public const int PlayerIdFieldID = 1;

    public const int NameFieldID = 2;

    public const int CampFieldID = 3;

    public const int LvFieldID = 4;

    public const int ScoreFieldID = 5;

    public const int SilverFieldID = 6;

    public const int ReputationFieldID = 7;

    public const int WinFieldID = 8;

    public const int LostFieldID = 9;

    public const int MaxWinningFieldID = 10;

    public const int WinningFieldID = 11;

    public const int HeadFieldID = 12;

    public static FightPlayer Deserialize(Stream stream)
    {
      FightPlayer fightPlayer = new FightPlayer();
      FightPlayer.Deserialize(stream, fightPlayer);
      return fightPlayer;
    }

    public static FightPlayer DeserializeLengthDelimited(Stream stream)
    {
      FightPlayer fightPlayer = new FightPlayer();
      FightPlayer.DeserializeLengthDelimited(stream, fightPlayer);
      return fightPlayer;
    }

    public static FightPlayer Deserialize(byte[] buffer)
    {
      FightPlayer fightPlayer = new FightPlayer();
      using (MemoryStream stream = new MemoryStream(buffer))
        FightPlayer.Deserialize(stream, fightPlayer);
      return fightPlayer;
    }

    public static FightPlayer Deserialize(byte[] buffer, FightPlayer instance)
    {
      using (MemoryStream stream = new MemoryStream(buffer))
        return FightPlayer.Deserialize(stream, instance);
    }

    /// <summary>
    /// Reads until ReadByte returns -1, so it consumes the rest of the stream. A repeated field
    /// overwrites the earlier value, and has flags are only set, never cleared, so several buffers
    /// can be merged into one instance.
    /// </summary>
    public static FightPlayer Deserialize(Stream stream, FightPlayer instance)
    {
      while (true)
      {
        int num = stream.ReadByte();
        if (num == -1)
          break;
        switch (num)
        {
          case 8:
            instance.PlayerId = ProtocolParser.ReadUInt32(stream);
            instance.hasPlayerId = true;
            continue;
          case 18:
            instance.Name = ProtocolParser.ReadString(stream);
            instance.hasName = true;
            continue;
          case 24:
            instance.Camp = ProtocolParser.ReadUInt32(stream);
            instance.hasCamp = true;
            continue;
          case 32:
            instance.Lv = ProtocolParser.ReadUInt32(stream);
            instance.hasLv = true;
            continue;
          case 40:
            instance.Score = ProtocolParser.ReadUInt32(stream);
            instance.hasScore = true;
            continue;
          case 48:
            instance.Silver = ProtocolParser.ReadUInt32(stream);
            instance.hasSilver = true;
            continue;
          case 56:
            instance.Reputation = ProtocolParser.ReadUInt32(stream);
            instance.hasReputation = true;
            continue;
          case 64:
            instance.Win = ProtocolParser.ReadUInt32(stream);
            instance.hasWin = true;
            continue;
          case 72:
            instance.Lost = ProtocolParser.ReadUInt32(stream);
            instance.hasLost = true;
            continue;
          case 80:
            instance.MaxWinning = ProtocolParser.ReadUInt32(stream);
            instance.hasMaxWinning = true;
            continue;
          case 88:
            instance.Winning = ProtocolParser.ReadUInt32(stream);
            instance.hasWinning = true;
            continue;
          case 96:
            instance.Head = ProtocolParser.ReadUInt32(stream);
            instance.hasHead = true;
            continue;
          default:
            // A known field sent with an unexpected wire type, such as byte 10 for field 1, lands
            // here too and is skipped rather than read.
            SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte) num, stream);
            if (key.Field == 0U)
              throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }

    public static FightPlayer DeserializeLengthDelimited(Stream stream, FightPlayer instance)
    {
      // The stream must report Position, so it has to support seeking. The end offset is fixed
      // once from the length prefix and is not moved by the fields read afterwards.
      long num1 = ProtocolParser.ReadUInt32(stream) + stream.Position;
      while (true)
      {
        if (stream.Position < num1)
        {
          int num2 = stream.ReadByte();
          switch (num2)
          {
            // Reaching the end of the stream before the announced length means the data was cut
            // short, unlike the unbounded reader, where -1 is the normal finish.
            case -1:
              throw new EndOfStreamException();
            case 8:
              instance.PlayerId = ProtocolParser.ReadUInt32(stream);
              instance.hasPlayerId = true;
              continue;
            case 18:
              instance.Name = ProtocolParser.ReadString(stream);
              instance.hasName = true;
              continue;
            case 24:
              instance.Camp = ProtocolParser.ReadUInt32(stream);
              instance.hasCamp = true;
              continue;
            case 32:
              instance.Lv = ProtocolParser.ReadUInt32(stream);
              instance.hasLv = true;
              continue;
            case 40:
              instance.Score = ProtocolParser.ReadUInt32(stream);
              instance.hasScore = true;
              continue;
            case 48:
              instance.Silver = ProtocolParser.ReadUInt32(stream);
              instance.hasSilver = true;
              continue;
            case 56:
              instance.Reputation = ProtocolParser.ReadUInt32(stream);
              instance.hasReputation = true;
              continue;
            case 64:
              instance.Win = ProtocolParser.ReadUInt32(stream);
              instance.hasWin = true;
              continue;
            case 72:
              instance.Lost = ProtocolParser.ReadUInt32(stream);
              instance.hasLost = true;
              continue;
            case 80:
              instance.MaxWinning = ProtocolParser.ReadUInt32(stream);
              instance.hasMaxWinning = true;
              continue;
            case 88:
              instance.Winning = ProtocolParser.ReadUInt32(stream);
              instance.hasWinning = true;
              continue;
            case 96:
              instance.Head = ProtocolParser.ReadUInt32(stream);
              instance.hasHead = true;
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
      // A field whose value runs past the end offset leaves Position beyond it, which the loop
      // test alone would accept, so this check rejects such overruns.
      if (stream.Position != num1)
        throw new System.InvalidOperationException("Read past max limit");
      return instance;
    }

    public static void Serialize(Stream stream, FightPlayer instance)
    {
      // PlayerId and the other numbers are written whatever their has flags say, so an unset value
      // goes out as 0 and a reader will report it as present.
      stream.WriteByte((byte) 8);
      ProtocolParser.WriteUInt32(stream, instance.PlayerId);
      if (instance.Name != null)
      {
        stream.WriteByte((byte) 18);
        // The prefix written before the text counts UTF-8 bytes, not characters, so "Ab" goes out
        // as 12 02 41 62 and a non-ASCII character adds more than one byte.
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Name));
      }
      stream.WriteByte((byte) 24);
      ProtocolParser.WriteUInt32(stream, instance.Camp);
      stream.WriteByte((byte) 32);
      ProtocolParser.WriteUInt32(stream, instance.Lv);
      stream.WriteByte((byte) 40);
      ProtocolParser.WriteUInt32(stream, instance.Score);
      stream.WriteByte((byte) 48);
      ProtocolParser.WriteUInt32(stream, instance.Silver);
      stream.WriteByte((byte) 56);
      ProtocolParser.WriteUInt32(stream, instance.Reputation);
      stream.WriteByte((byte) 64);
      ProtocolParser.WriteUInt32(stream, instance.Win);
      stream.WriteByte((byte) 72);
      ProtocolParser.WriteUInt32(stream, instance.Lost);
      stream.WriteByte((byte) 80);
      ProtocolParser.WriteUInt32(stream, instance.MaxWinning);
      stream.WriteByte((byte) 88);
      ProtocolParser.WriteUInt32(stream, instance.Winning);
      stream.WriteByte((byte) 96);
      ProtocolParser.WriteUInt32(stream, instance.Head);
    }

    /// <summary>
    /// ToArray returns only the bytes written, without the unused capacity that GetBuffer would
    /// expose.
    /// </summary>
    public static byte[] SerializeToBytes(FightPlayer instance)
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        FightPlayer.Serialize(memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    public uint PlayerId { get; set; }

    public string Name { get; set; }

    public uint Camp { get; set; }

    public uint Lv { get; set; }

    public uint Score { get; set; }

    public uint Silver { get; set; }

    public uint Reputation { get; set; }

    public uint Win { get; set; }

    public uint Lost { get; set; }

    public uint MaxWinning { get; set; }

    public uint Winning { get; set; }

    public uint Head { get; set; }

    /// <summary>
    /// These flags are set only by the readers and are never consulted by Serialize; on a freshly
    /// constructed player they are all false.
    /// </summary>
    public bool hasPlayerId;

    public bool hasName;

    public bool hasCamp;

    public bool hasLv;

    public bool hasScore;

    public bool hasSilver;

    public bool hasReputation;

    public bool hasWin;

    public bool hasLost;

    public bool hasMaxWinning;

    public bool hasWinning;

    public bool hasHead;
  }
}
