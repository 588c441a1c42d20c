/*
 * Converts a record of three unsigned numbers and a repeated list of ItemList entries to and from
 * protocol buffer bytes. The stream and byte-array Deserialize overloads end up in
 * Deserialize(Stream, FinishDungeon), which reads until end of stream. DeserializeLengthDelimited
 * bounds reading by a leading varint size. Items gains one entry per occurrence of field 3, each
 * decoded by ItemList's own length-delimited reader. Serialize writes Section, Result, every item
 * and then Score, in field-number order.
 */
using System;
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;

namespace Msg
{
  public class FinishDungeon
  {
    
    public uint Section { get; set; }
    
    public uint Result { get; set; }
    
    /// <summary>
    /// Repeated field 3, written as one wire record per element.
    /// </summary>
    public List<ItemList> Items { get; set; }
    
    public uint Score { get; set; }
    
    public bool hasSection;
    public bool hasResult;
    public bool hasItems;
    public bool hasScore;
    #region Standard object boilerplate
    /// <summary>
    /// Standard deserialization constructor
    /// </summary>
    public FinishDungeon()
    {
    }
    
    /// <summary>
    /// Standard StreamSerializer method
    /// </summary>
    public static FinishDungeon Deserialize(Stream stream)
    {
      FinishDungeon instance = new FinishDungeon();
      Deserialize(stream, instance);
      return instance;
    }
    
    public static FinishDungeon DeserializeLengthDelimited(Stream stream)
    {
      FinishDungeon instance = new FinishDungeon();
      FinishDungeon.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Standard StreamSerializer method
    /// </summary>
    public static FinishDungeon Deserialize(byte[] buffer)
    {
      FinishDungeon instance = new FinishDungeon();
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Decodes into the given instance. Items is appended to, not cleared, so reusing an instance
    /// accumulates entries.
    /// </summary>
    public static FinishDungeon Deserialize(byte[] buffer, FinishDungeon instance)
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
    public static FinishDungeon Deserialize(Stream stream, FinishDungeon instance)
    {
      // Created up front so the Items case can call Add directly.
      if(instance.Items==null)
        instance.Items = new List<ItemList>();
      while(true)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
        switch(keyByte)
        {
          case 8:
            instance.Section = ProtocolParser.ReadUInt32(stream);
            instance.hasSection = true;
            continue;
          case 16:
            instance.Result = ProtocolParser.ReadUInt32(stream);
            instance.hasResult = true;
            continue;
          // 26 = 3*8+2, which is field 3 as length-delimited. The nested ItemList reads its own
          // size prefix.
          case 26:
            instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
            instance.hasItems = true;
            continue;
          case 32:
            instance.Score = ProtocolParser.ReadUInt32(stream);
            instance.hasScore = true;
            continue;
        }
        // For unmatched bytes, field 0 signals corrupt data and anything else is skipped by wire
        // type.
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        uint fieldId = key.Field;
        if(fieldId == 0)
          throw new IOException("Invalid field id: 0, something went wrong in the stream");
        ProtocolParser.SkipKey(stream, key);
      }
      
      return instance;
    }
    public static FinishDungeon DeserializeLengthDelimited(Stream stream, FinishDungeon instance)
    {
      if(instance.Items==null)
        instance.Items = new List<ItemList>();
      // The varint byte count is turned into an absolute stop offset; for example, count 9 read
      // ending at Position 2 gives limit 11. The stream must report Position.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(true)
      {
        // Arriving exactly at the limit ends the message. Overshooting means a nested value
        // crossed the boundary.
        if(stream.Position >= limit)
        {
          if(stream.Position == limit)
            break;
          else
            throw new System.InvalidOperationException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        // Running out of bytes before the limit is an error here, unlike in the unbounded reader.
        if(keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch(keyByte)
        {
          case 8:
            instance.Section = ProtocolParser.ReadUInt32(stream);
            instance.hasSection = true;
            continue;
          case 16:
            instance.Result = ProtocolParser.ReadUInt32(stream);
            instance.hasResult = true;
            continue;
          case 26:
            instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
            instance.hasItems = true;
            continue;
          case 32:
            instance.Score = ProtocolParser.ReadUInt32(stream);
            instance.hasScore = true;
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
    /// Numeric fields are written even when 0. A null Items list writes no item records.
    /// </summary>
    public static void Serialize(Stream stream, FinishDungeon instance)
    {
      stream.WriteByte(0x8);
      ProtocolParser.WriteUInt32(stream, instance.Section);
      stream.WriteByte(0x10);
      ProtocolParser.WriteUInt32(stream, instance.Result);
      if(instance.Items!=null)
      {
        foreach(ItemList itemsItem in instance.Items)
        {
          stream.WriteByte(26);
          // Each item is sized in a scratch stream first, since its length prefix comes before its
          // bytes. Only Length bytes of GetBuffer's backing array are copied.
          using(MemoryStream msItemsItem = new MemoryStream())
          {
            ItemList.Serialize(msItemsItem, itemsItem);
            uint sizeItemsItem = (uint)msItemsItem.Length;
            ProtocolParser.WriteUInt32(stream, sizeItemsItem);
            stream.Write(msItemsItem.GetBuffer(), 0, (int)sizeItemsItem);
          }
        }
      }
      stream.WriteByte(0x20);
      ProtocolParser.WriteUInt32(stream, instance.Score);
    }
    
    public static byte[] SerializeToBytes(FinishDungeon instance)
    {
      using(MemoryStream ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    #endregion
    
    /// <summary>
    /// Field numbers behind the key bytes; for example, Items 3 gives 3*8+2 = 26.
    /// </summary>
    public const int SectionFieldID = 1;
    public const int ResultFieldID = 2;
    public const int ItemsFieldID = 3;
    public const int ScoreFieldID = 4;
  }
  
}
