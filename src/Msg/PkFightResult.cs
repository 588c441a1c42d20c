/*
 * A protobuf message with two unsigned varint fields, Type (field 1) and Result (field 2), and a
 * repeated list of embedded ItemList messages in field 3. The readers first make sure Items is a
 * list, then dispatch on key bytes 8, 16 and 26. Each ItemList is decoded by ItemList's
 * length-delimited reader and appended, and unknown fields are skipped. Serialize writes Type and
 * Result whatever their values, then one key, length and body group per list element, in list
 * order.
 */
using System.Collections.Generic;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
  public class PkFightResult
  {
    /// <summary>
    /// Key bytes follow field * 8 + wire type: Type is 8, Result is 16, and Items, as wire type 2,
    /// is 26.
    /// </summary>
    public const int TypeFieldID = 1;

    public const int ResultFieldID = 2;

    public const int ItemsFieldID = 3;

    public PkFightResult()
    {
    }

    public static PkFightResult Deserialize(Stream stream)
    {
      PkFightResult pkFightResult = new PkFightResult();
      PkFightResult.Deserialize(stream, pkFightResult);
      return pkFightResult;
    }

    public static PkFightResult DeserializeLengthDelimited(Stream stream)
    {
      PkFightResult pkFightResult = new PkFightResult();
      PkFightResult.DeserializeLengthDelimited(stream, pkFightResult);
      return pkFightResult;
    }

    public static PkFightResult Deserialize(byte[] buffer)
    {
      PkFightResult pkFightResult = new PkFightResult();
      using (MemoryStream stream = new MemoryStream(buffer))
        PkFightResult.Deserialize(stream, pkFightResult);
      return pkFightResult;
    }

    public static PkFightResult Deserialize(byte[] buffer, PkFightResult instance)
    {
      using (MemoryStream stream = new MemoryStream(buffer))
        return PkFightResult.Deserialize(stream, instance);
    }

    public static PkFightResult Deserialize(Stream stream, PkFightResult instance)
    {
      // Items is created only when null, so after any read it is non-null, and an instance passed
      // in keeps its earlier entries with new ones appended.
      if (instance.Items == null)
        instance.Items = new List<ItemList>();
      while (true)
      {
        int num = stream.ReadByte();
        if (num == -1)
          break;
        switch (num)
        {
          case 8:
            instance.Type = ProtocolParser.ReadUInt32(stream);
            instance.hasType = true;
            continue;
          case 16:
            instance.Result = ProtocolParser.ReadUInt32(stream);
            instance.hasResult = true;
            continue;
          case 26:
            // Each occurrence of key 26 adds one element, so list order follows stream order;
            // hasItems turns true at the first one.
            instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
            instance.hasItems = true;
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

    public static PkFightResult DeserializeLengthDelimited(Stream stream, PkFightResult instance)
    {
      if (instance.Items == null)
        instance.Items = new List<ItemList>();
      // The end offset is taken after the prefix has been read: a prefix of 10 read at position 4
      // leaves Position at 5, so the body ends at 15.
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
            case 8:
              instance.Type = ProtocolParser.ReadUInt32(stream);
              instance.hasType = true;
              continue;
            case 16:
              instance.Result = ProtocolParser.ReadUInt32(stream);
              instance.hasResult = true;
              continue;
            case 26:
              instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
              instance.hasItems = true;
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
      // An element or value that overran the end offset leaves Position past it, which the loop
      // condition does not catch, so it is rejected here.
      if (stream.Position != num1)
        throw new System.InvalidOperationException("Read past max limit");
      return instance;
    }

    public static void Serialize(Stream stream, PkFightResult instance)
    {
      // Type and Result are written even when zero or unset, so a reader marks both present.
      stream.WriteByte((byte) 8);
      ProtocolParser.WriteUInt32(stream, instance.Type);
      stream.WriteByte((byte) 16);
      ProtocolParser.WriteUInt32(stream, instance.Result);
      if (instance.Items != null)
      {
        // A null or empty Items writes nothing for field 3, so reading it back gives an empty list
        // with hasItems false.
        foreach (ItemList serializedMessageObj in instance.Items)
        {
          stream.WriteByte((byte) 26);
          using (MemoryStream memoryStream = new MemoryStream())
          {
            ItemList.Serialize(memoryStream, serializedMessageObj);
            uint count = (uint) memoryStream.Length;
            ProtocolParser.WriteUInt32(stream, count);
            // GetBuffer can return an array longer than the data written, so the copy is limited
            // to count bytes.
            stream.Write(memoryStream.GetBuffer(), 0, (int) count);
          }
        }
      }
    }

    public static byte[] SerializeToBytes(PkFightResult instance)
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        PkFightResult.Serialize(memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    public uint Type { get; set; }

    public uint Result { get; set; }

    public List<ItemList> Items { get; set; }

    public bool hasType;

    public bool hasResult;

    /// <summary>
    /// Becomes true only after at least one ItemList has been read; Serialize does not consult it.
    /// </summary>
    public bool hasItems;
  }
}
