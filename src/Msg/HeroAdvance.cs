/*
 * Encodes a single unsigned number, Netid, as protocol buffer varint field 1 and decodes it back.
 * Deserialize reads keys until the stream ends, and DeserializeLengthDelimited reads only as many
 * bytes as its leading varint size says; both skip any other field. Serialize always writes Netid,
 * so an encoded message is never empty: Netid 300 becomes 08 AC 02.
 */
using System;
using SilentOrbit.ProtocolBuffers;
using System.IO;

namespace Msg
{
  public class HeroAdvance
  {
    
    public uint Netid { get; set; }
    
    /// <summary>
    /// True once field 1 has been read; it is never reset here.
    /// </summary>
    public bool hasNetid;
    #region Standard object boilerplate
    /// <summary>
    /// Standard deserialization constructor
    /// </summary>
    public HeroAdvance()
    {
    }
    
    /// <summary>
    /// Standard StreamSerializer method
    /// </summary>
    public static HeroAdvance Deserialize(Stream stream)
    {
      HeroAdvance instance = new HeroAdvance();
      Deserialize(stream, instance);
      return instance;
    }
    
    public static HeroAdvance DeserializeLengthDelimited(Stream stream)
    {
      HeroAdvance instance = new HeroAdvance();
      HeroAdvance.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Standard StreamSerializer method
    /// </summary>
    public static HeroAdvance Deserialize(byte[] buffer)
    {
      HeroAdvance instance = new HeroAdvance();
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Reusing an instance leaves Netid unchanged if the buffer lacks field 1.
    /// </summary>
    public static HeroAdvance Deserialize(byte[] buffer, HeroAdvance instance)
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
    public static HeroAdvance Deserialize(Stream stream, HeroAdvance instance)
    {
      while(true)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
        switch(keyByte)
        {
          // 8 = 1*8+0, which is field 1 as a varint.
          case 8:
            instance.Netid = ProtocolParser.ReadUInt32(stream);
            instance.hasNetid = true;
            continue;
        }
        // For other keys, field 0 means a broken stream and the rest are skipped by wire type.
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        uint fieldId = key.Field;
        if(fieldId == 0)
          throw new IOException("Invalid field id: 0, something went wrong in the stream");
        ProtocolParser.SkipKey(stream, key);
      }
      
      return instance;
    }
    public static HeroAdvance DeserializeLengthDelimited(Stream stream, HeroAdvance instance)
    {
      // The leading varint gives the message length, and adding Position makes it an absolute end
      // offset. The stream must report Position.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(true)
      {
        // Ending exactly on the limit means success. Overshooting it means the data is corrupt.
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
            instance.Netid = ProtocolParser.ReadUInt32(stream);
            instance.hasNetid = true;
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
    

    public static void Serialize(Stream stream, HeroAdvance instance)
    {
      stream.WriteByte(0x8);
      ProtocolParser.WriteUInt32(stream, instance.Netid);
    }
    
    public static byte[] SerializeToBytes(HeroAdvance instance)
    {
      using(MemoryStream ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    #endregion
    
    /// <summary>
    /// Netid's field number; key 8 above is this value shifted left three bits.
    /// </summary>
    public const int NetidFieldID = 1;
  }
  
}
