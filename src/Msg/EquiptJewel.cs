/*
 * Encodes three unsigned numbers as protocol buffer varint fields 1 to 3 and decodes them back.
 * Deserialize reads one-byte keys until the stream ends, while DeserializeLengthDelimited first
 * reads a varint size and stops exactly at that many bytes. Each field found overwrites its
 * property and sets its has flag, and any other field is skipped. Serialize always writes all
 * three fields, zeros included.
 */
using System;
using SilentOrbit.ProtocolBuffers;
using System.IO;

namespace Msg
{
  public class EquiptJewel
  {
    
    public uint TeamId { get; set; }
    
    public uint JewelId { get; set; }
    
    public uint SlotId { get; set; }
    
    /// <summary>
    /// Set by the deserializers when the field appears. Nothing here clears them, and Serialize
    /// ignores them.
    /// </summary>
    public bool hasTeamId;
    public bool hasJewelId;
    public bool hasSlotId;
    #region Standard object boilerplate
    /// <summary>
    /// Standard deserialization constructor
    /// </summary>
    public EquiptJewel()
    {
    }
    
    /// <summary>
    /// Standard StreamSerializer method
    /// </summary>
    public static EquiptJewel Deserialize(Stream stream)
    {
      EquiptJewel instance = new EquiptJewel();
      Deserialize(stream, instance);
      return instance;
    }
    
    public static EquiptJewel DeserializeLengthDelimited(Stream stream)
    {
      EquiptJewel instance = new EquiptJewel();
      EquiptJewel.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Standard StreamSerializer method
    /// </summary>
    public static EquiptJewel Deserialize(byte[] buffer)
    {
      EquiptJewel instance = new EquiptJewel();
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Decodes into an existing instance, so fields absent from the buffer keep their earlier
    /// values.
    /// </summary>
    public static EquiptJewel Deserialize(byte[] buffer, EquiptJewel instance)
    {
      using (MemoryStream ms = new MemoryStream(buffer))
      {
        Deserialize(ms, instance);
      }
      return instance;
    }

    /// <summary>
    /// Standard StreamSerializer method
    /// </summary>
    public static EquiptJewel Deserialize(Stream stream, EquiptJewel instance)
    {
      while(true)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
        // Keys 8, 16 and 24 are field numbers 1, 2 and 3 times 8, with wire type 0 (varint).
        switch(keyByte)
        {
          case 8:
            instance.TeamId = ProtocolParser.ReadUInt32(stream);
            instance.hasTeamId = true;
            continue;
          case 16:
            instance.JewelId = ProtocolParser.ReadUInt32(stream);
            instance.hasJewelId = true;
            continue;
          case 24:
            instance.SlotId = ProtocolParser.ReadUInt32(stream);
            instance.hasSlotId = true;
            continue;
        }
        // Any other byte is decoded as a full key. Field 0 cannot occur in a valid message, and
        // other fields are skipped by wire type.
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        uint fieldId = key.Field;
        if(fieldId == 0)
          throw new IOException("Invalid field id: 0, something went wrong in the stream");
        ProtocolParser.SkipKey(stream, key);
      }
      
      return instance;
    }
    public static EquiptJewel DeserializeLengthDelimited(Stream stream, EquiptJewel instance)
    {
      // The varint prefix counts the bytes of this message, and adding the current Position turns
      // it into an absolute end offset. For example, prefix 6 read ending at Position 4 gives
      // limit 10.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(true)
      {
        // Stopping exactly at the limit ends the message. Passing it means a value ran over the
        // boundary.
        if(stream.Position >= limit)
        {
          if(stream.Position == limit)
            break;
          else
            throw new System.InvalidOperationException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch(keyByte)
        {
          case 8:
            instance.TeamId = ProtocolParser.ReadUInt32(stream);
            instance.hasTeamId = true;
            continue;
          case 16:
            instance.JewelId = ProtocolParser.ReadUInt32(stream);
            instance.hasJewelId = true;
            continue;
          case 24:
            instance.SlotId = ProtocolParser.ReadUInt32(stream);
            instance.hasSlotId = true;
            continue;
        }
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        uint fieldId = key.Field;
        if(fieldId == 0)
          throw new IOException("Invalid field id: 0, something went wrong in the stream");
        ProtocolParser.SkipKey(stream, key);
      }
      
      return instance;
    }
    

    /// <summary>
    /// All three fields are written even when 0, so decoding the output always sets every has flag.
    /// TeamId 1, JewelId 2 and SlotId 3 produce 08 01 10 02 18 03.
    /// </summary>
    public static void Serialize(Stream stream, EquiptJewel instance)
    {
      stream.WriteByte(0x8);
      ProtocolParser.WriteUInt32(stream, instance.TeamId);
      stream.WriteByte(0x10);
      ProtocolParser.WriteUInt32(stream, instance.JewelId);
      stream.WriteByte(0x18);
      ProtocolParser.WriteUInt32(stream, instance.SlotId);
    }
    
    public static byte[] SerializeToBytes(EquiptJewel instance)
    {
      using(MemoryStream ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    #endregion
    
    /// <summary>
    /// Field numbers behind the key bytes above, where key = number*8 + 0.
    /// </summary>
    public const int TeamIdFieldID = 1;
    public const int JewelIdFieldID = 2;
    public const int SlotIdFieldID = 3;
  }
  
}
