/*
 * Reads and writes a message with an unsigned integer Type as field 1 and a repeated list of
 * nested ItemList messages as field 2, in the protocol buffers wire format through the SilentOrbit
 * parser. Every byte-array Deserialize overload ends in the stream form, which reads until the end
 * of the stream. DeserializeLengthDelimited reads a varint size first and stops after that many
 * bytes. Each field seen on input sets its has flag. Serialize writes Type first and then each
 * ItemList as a length-prefixed nested message, and SerializeToBytes collects that output into an
 * array.
 */
using System.Collections.Generic;
namespace Msg
{
  public class BuyGentryShop
  {
    public const int TypeFieldID = 1;
    public const int ItemsFieldID = 2;
    /// <summary>
    /// Only reports that field 1 appeared on input; Serialize does not consult it.
    /// </summary>
    public bool hasType = false;
    public uint Type { get; set; }
    public bool hasItems = false;
    public System.Collections.Generic.List<Msg.ItemList> Items { get; set; }
    public static BuyGentryShop Deserialize(System.IO.Stream stream)
    {
      BuyGentryShop instance = new BuyGentryShop();
      Deserialize(stream, instance);
      return instance;
    }

    public static BuyGentryShop DeserializeLengthDelimited(System.IO.Stream stream)
    {
      BuyGentryShop instance = new BuyGentryShop();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static BuyGentryShop Deserialize(byte[] buffer)
    {
      var instance = new BuyGentryShop();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static BuyGentryShop Deserialize(byte[] buffer, BuyGentryShop instance)
    {
      using(var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Reuses the given instance: Items is appended to, while Type is overwritten by each
    /// occurrence, so the last value read wins.
    /// </summary>
    public static BuyGentryShop Deserialize(System.IO.Stream stream, BuyGentryShop instance)
    {
      if(instance.Items == null)
        instance.Items = new System.Collections.Generic.List<Msg.ItemList>();
      while(true)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
        switch(keyByte)
        {
          // Key 8 is field 1 encoded as a varint (1 << 3 | 0).
          case 8:
            instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasType = true;
            continue;
          // Key 18 is field 2 with wire type 2 (2 << 3 | 2); the nested ItemList reader consumes
          // its own length prefix.
          case 18:
            instance.Items.Add(Msg.ItemList.DeserializeLengthDelimited(stream));
            instance.hasItems = true;
            continue;
          default:
            // Unknown keys are decoded and their values skipped by wire type; field number 0 is
            // rejected because no valid key uses it.
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
        }
      }

      return instance;
    }

    public static BuyGentryShop DeserializeLengthDelimited(System.IO.Stream stream, BuyGentryShop instance)
    {
      if(instance.Items == null)
        instance.Items = new System.Collections.Generic.List<Msg.ItemList>();
      // The prefix becomes an absolute end position, and the loop runs while Position is below it,
      // so a size of 0 reads nothing and returns an instance with an empty Items list.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch(keyByte)
        {
          case 8:
            instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasType = true;
            continue;
          case 18:
            instance.Items.Add(Msg.ItemList.DeserializeLengthDelimited(stream));
            instance.hasItems = true;
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      // Reached when a nested message or a skipped field runs past the prefixed size.
      if (stream.Position != limit)
        throw new System.InvalidOperationException("Read past max limit");
      return instance;
    }

    public static void Serialize(System.IO.Stream stream, BuyGentryShop instance)
    {
      // Type is always written, even when hasType is false, so a default of 0 goes out as the
      // bytes 08 00.
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Type);
      if(instance.Items != null)
        foreach(var element in instance.Items)
        {
          stream.WriteByte(18);
          // The nested message is serialized into a scratch stream to learn its size before the
          // length prefix is written; only ms.Length bytes of the array from GetBuffer are copied.
          using(var ms = new System.IO.MemoryStream())
          {
            Msg.ItemList.Serialize(ms, element);
            uint serSize = unchecked((uint)ms.Length);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, serSize);
            stream.Write(ms.GetBuffer(), 0, (int)serSize);
          }
        }
    }

    /// <summary>
    /// Returns a new array holding exactly the written bytes, since ToArray copies only the used
    /// length of the memory stream.
    /// </summary>
    public static byte[] SerializeToBytes(BuyGentryShop instance)
    {
      using(var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

  }

}
