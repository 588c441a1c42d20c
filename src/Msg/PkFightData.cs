/*
 * A protobuf message with an embedded FightData in field 1 plus two unsigned varint fields, Slot
 * (field 2) and Type (field 3). The readers dispatch on the single-byte keys 10, 16 and 24, hand
 * the embedded body to FightData's length-delimited reader and skip any other field. Serialize
 * writes Data as key, byte length and body only when it is not null, then writes Slot and Type
 * whatever their values.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
  public class PkFightData
  {
    /// <summary>
    /// Data uses wire type 2, giving key byte 10; Slot and Type are varints, giving 16 and 24.
    /// </summary>
    public const int DataFieldID = 1;

    public const int SlotFieldID = 2;

    public const int TypeFieldID = 3;

    public static PkFightData Deserialize(Stream stream)
    {
      PkFightData pkFightData = new PkFightData();
      PkFightData.Deserialize(stream, pkFightData);
      return pkFightData;
    }

    public static PkFightData DeserializeLengthDelimited(Stream stream)
    {
      PkFightData pkFightData = new PkFightData();
      PkFightData.DeserializeLengthDelimited(stream, pkFightData);
      return pkFightData;
    }

    public static PkFightData Deserialize(byte[] buffer)
    {
      PkFightData pkFightData = new PkFightData();
      using (MemoryStream stream = new MemoryStream(buffer))
        PkFightData.Deserialize(stream, pkFightData);
      return pkFightData;
    }

    public static PkFightData Deserialize(byte[] buffer, PkFightData instance)
    {
      using (MemoryStream stream = new MemoryStream(buffer))
        return PkFightData.Deserialize(stream, instance);
    }

    public static PkFightData Deserialize(Stream stream, PkFightData instance)
    {
      while (true)
      {
        int num = stream.ReadByte();
        if (num == -1)
          break;
        switch (num)
        {
          case 10:
            // When Data already exists, the new body is read into that same object, so a second
            // occurrence of field 1, or a call with a preloaded instance, updates the existing
            // FightData instead of replacing it.
            if (instance.Data == null)
              instance.Data = FightData.DeserializeLengthDelimited(stream);
            else
              FightData.DeserializeLengthDelimited(stream, instance.Data);
            instance.hasData = true;
            continue;
          case 16:
            instance.Slot = ProtocolParser.ReadUInt32(stream);
            instance.hasSlot = true;
            continue;
          case 24:
            instance.Type = ProtocolParser.ReadUInt32(stream);
            instance.hasType = true;
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte) num, stream);
            if (key.Field == 0U)
              throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }

    public static PkFightData DeserializeLengthDelimited(Stream stream, PkFightData instance)
    {
      // The nested FightData reader consumes its own length prefix and body, so after it returns
      // this loop resumes at the first byte after that body and still checks against its own end
      // offset.
      long num1 = ProtocolParser.ReadUInt32(stream) + stream.Position;
      while (true)
      {
        if (stream.Position < num1)
        {
          int num2 = stream.ReadByte();
          switch (num2)
          {
            // Running out of bytes before the announced length means a truncated message, not a
            // normal finish.
            case -1:
              throw new EndOfStreamException();
            case 10:
              if (instance.Data == null)
                instance.Data = FightData.DeserializeLengthDelimited(stream);
              else
                FightData.DeserializeLengthDelimited(stream, instance.Data);
              instance.hasData = true;
              continue;
            case 16:
              instance.Slot = ProtocolParser.ReadUInt32(stream);
              instance.hasSlot = true;
              continue;
            case 24:
              instance.Type = ProtocolParser.ReadUInt32(stream);
              instance.hasType = true;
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
      // A field that ran past the end offset leaves Position beyond it, which the loop test would
      // accept, so the overrun is rejected here.
      if (stream.Position != num1)
        throw new System.InvalidOperationException("Read past max limit");
      return instance;
    }

    public static void Serialize(Stream stream, PkFightData instance)
    {
      if (instance.Data != null)
      {
        stream.WriteByte((byte) 10);
        // The body goes into a temporary stream first because its byte count has to be written
        // before it; a 7-byte FightData, for example, goes out as 0A 07 followed by those 7 bytes.
        using (MemoryStream memoryStream = new MemoryStream())
        {
          FightData.Serialize(memoryStream, instance.Data);
          uint count = (uint) memoryStream.Length;
          ProtocolParser.WriteUInt32(stream, count);
          // Only count bytes are copied, because GetBuffer can return an array longer than the
          // written data.
          stream.Write(memoryStream.GetBuffer(), 0, (int) count);
        }
      }
      // Slot and Type are written even when zero or never set, so a reader will mark them present.
      stream.WriteByte((byte) 16);
      ProtocolParser.WriteUInt32(stream, instance.Slot);
      stream.WriteByte((byte) 24);
      ProtocolParser.WriteUInt32(stream, instance.Type);
    }

    public static byte[] SerializeToBytes(PkFightData instance)
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        PkFightData.Serialize(memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    public FightData Data { get; set; }

    public uint Slot { get; set; }

    public uint Type { get; set; }

    public bool hasData;

    public bool hasSlot;

    public bool hasType;
  }
}
