/*
 * Maps a message of seventeen numbered fields to and from the protocol buffer wire format, using
 * ProtocolParser for varints, strings and keys. The stream and byte-array Deserialize overloads
 * all funnel into Deserialize(Stream, Email), which reads keys until the stream ends.
 * DeserializeLengthDelimited differs only in that it first reads a varint byte count and stops
 * exactly there. Each recognized field stores its value and sets the matching has flag, and the
 * repeated fields Items and Value are appended to. Serialize writes fields in field-number order,
 * always emitting the numeric ones and skipping null strings and lists, and SerializeToBytes wraps
 * it in a MemoryStream.
 */
using System;
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;

namespace Msg
{
  public class Email
  {
    
    public string _Id { get; set; }
    
    public uint Sid { get; set; }
    
    public uint EmailId { get; set; }
    
    public uint Fid { get; set; }
    
    public string Name { get; set; }
    
    public string Rname { get; set; }
    
    public uint Rid { get; set; }
    
    public string Title { get; set; }
    
    public string Content { get; set; }
    
    /// <summary>
    /// Repeated field 10. Each element travels as its own length-prefixed ItemList record, and
    /// deserializing appends to the list rather than replacing it.
    /// </summary>
    public List<ItemList> Items { get; set; }
    
    public uint State { get; set; }
    
    public uint Delaytime { get; set; }
    
    public uint Readtime { get; set; }
    
    public uint Createtime { get; set; }
    
    public uint Lifetime { get; set; }
    
    /// <summary>
    /// Repeated string field 16. Its key needs two varint bytes, so the readers handle it after the
    /// one-byte fast path.
    /// </summary>
    public List<string> Value { get; set; }
    
    public uint Way { get; set; }
    
    /// <summary>
    /// Set to true when the matching field is read. Deserialization never resets them to false and
    /// Serialize does not consult them, so they only report what some decode saw.
    /// </summary>
    public bool has_Id;
    public bool hasSid;
    public bool hasEmailId;
    public bool hasFid;
    public bool hasName;
    public bool hasRname;
    public bool hasRid;
    public bool hasTitle;
    public bool hasContent;
    public bool hasItems;
    public bool hasState;
    public bool hasDelaytime;
    public bool hasReadtime;
    public bool hasCreatetime;
    public bool hasLifetime;
    public bool hasValue;
    public bool hasWay;
    #region Standard object boilerplate
    /// <summary>
    /// Standard deserialization constructor
    /// </summary>
    public Email()
    {
    }
    
    /// <summary>
    /// Standard StreamSerializer method
    /// </summary>
    public static Email Deserialize(Stream stream)
    {
      Email instance = new Email();
      Deserialize(stream, instance);
      return instance;
    }
    
    public static Email DeserializeLengthDelimited(Stream stream)
    {
      Email instance = new Email();
      // Expects a varint byte count before the fields; the two-argument overload below uses it to
      // know where this message ends.
      Email.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Standard StreamSerializer method
    /// </summary>
    public static Email Deserialize(byte[] buffer)
    {
      Email instance = new Email();
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Fills a caller-supplied instance, so scalar fields are overwritten and list fields keep
    /// their existing entries and gain new ones. Has flags that are already true stay true.
    /// </summary>
    public static Email Deserialize(byte[] buffer, Email instance)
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
    public static Email Deserialize(Stream stream, Email instance)
    {
      // The lists are created here so the repeated-field cases below can call Add without null
      // checks. An instance passed in with filled lists keeps those entries.
      if(instance.Items==null)
        instance.Items = new List<ItemList>();
      if (instance.Value == null)
        instance.Value = new List<string> ();
      while(true)
      {
        // End of stream is the only normal exit, so the stream must hold exactly this one message.
        // A stream that ends between fields just yields a partially filled instance.
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
        // Fast path: each case is a complete one-byte key, field number times 8 plus wire type.
        // For example 42 = 5*8+2 is Name as length-delimited, and 56 = 7*8+0 is Rid as a varint.
        switch(keyByte)
        {
          case 10:
            instance._Id = ProtocolParser.ReadString(stream);
            instance.has_Id = true;
            continue;
          case 16:
            instance.Sid = ProtocolParser.ReadUInt32(stream);
            instance.hasSid = true;
            continue;
          case 24:
            instance.EmailId = ProtocolParser.ReadUInt32(stream);
            instance.hasEmailId = true;
            continue;
          case 32:
            instance.Fid = ProtocolParser.ReadUInt32(stream);
            instance.hasFid = true;
            continue;
          case 42:
            instance.Name = ProtocolParser.ReadString(stream);
            instance.hasName = true;
            continue;
          case 50:
            instance.Rname = ProtocolParser.ReadString(stream);
            instance.hasRname = true;
            continue;
          case 56:
            instance.Rid = ProtocolParser.ReadUInt32(stream);
            instance.hasRid = true;
            continue;
          case 66:
            instance.Title = ProtocolParser.ReadString(stream);
            instance.hasTitle = true;
            continue;
          case 74:
            instance.Content = ProtocolParser.ReadString(stream);
            instance.hasContent = true;
            continue;
          // Key 82 = 10*8+2. The nested ItemList carries its own varint length, which its
          // DeserializeLengthDelimited uses as its stop point.
          case 82:
            instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
            instance.hasItems = true;
            continue;
          case 88:
            instance.State = ProtocolParser.ReadUInt32(stream);
            instance.hasState = true;
            continue;
          case 96:
            instance.Delaytime = ProtocolParser.ReadUInt32(stream);
            instance.hasDelaytime = true;
            continue;
          case 104:
            instance.Readtime = ProtocolParser.ReadUInt32(stream);
            instance.hasReadtime = true;
            continue;
          case 112:
            instance.Createtime = ProtocolParser.ReadUInt32(stream);
            instance.hasCreatetime = true;
            continue;
          case 120:
            instance.Lifetime = ProtocolParser.ReadUInt32(stream);
            instance.hasLifetime = true;
            continue;
        }
        // Bytes not matched above are either multi-byte keys or known fields with an unexpected
        // wire type. ReadKey decodes the full key, starting from the byte already consumed.
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        switch(key.Field)
        {
          // Field number 0 never occurs in a valid protocol buffer, so seeing it means the reader
          // has lost its place in the stream.
          case 0:
            throw new IOException("Invalid field id: 0, something went wrong in the stream");
          // Field 16 only arrives here because its key, 16*8+2 = 130, needs two varint bytes (0x82
          // 0x01).
          case 16:
            if(key.WireType == Wire.LengthDelimited)
            {
              instance.Value.Add(ProtocolParser.ReadString(stream));
              instance.hasValue = true;
              continue;
            }
            break;
          case 17:
            if(key.WireType == Wire.Varint)
            {
              instance.Way = ProtocolParser.ReadUInt32(stream);
              instance.hasWay = true;
              continue;
            }
            break;
          // Unknown field numbers are skipped according to their wire type, so messages carrying
          // extra fields still decode.
          default:
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      
      return instance;
    }
    /// <summary>
    /// Reads a varint byte count, then reads fields until Position reaches that count. For example,
    /// a prefix of 5 read with Position ending at 10 sets limit 15. The stream must report
    /// Position.
    /// </summary>
    public static Email DeserializeLengthDelimited(Stream stream, Email instance)
    {
      if(instance.Items==null)
        instance.Items = new List<ItemList>();
      if (instance.Value == null)
        instance.Value = new List<string> ();
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(true)
      {
        // Landing exactly on the limit ends the message. Overshooting means a field value crossed
        // the boundary, which is treated as corrupt data.
        if(stream.Position >= limit)
        {
          if(stream.Position == limit)
            break;
          else
            throw new System.InvalidOperationException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        // Unlike the unbounded reader, running out of bytes before the limit is an error here.
        if(keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch(keyByte)
        {
          case 10:
            instance._Id = ProtocolParser.ReadString(stream);
            instance.has_Id = true;
            continue;
          case 16:
            instance.Sid = ProtocolParser.ReadUInt32(stream);
            instance.hasSid = true;
            continue;
          case 24:
            instance.EmailId = ProtocolParser.ReadUInt32(stream);
            instance.hasEmailId = true;
            continue;
          case 32:
            instance.Fid = ProtocolParser.ReadUInt32(stream);
            instance.hasFid = true;
            continue;
          case 42:
            instance.Name = ProtocolParser.ReadString(stream);
            instance.hasName = true;
            continue;
          case 50:
            instance.Rname = ProtocolParser.ReadString(stream);
            instance.hasRname = true;
            continue;
          case 56:
            instance.Rid = ProtocolParser.ReadUInt32(stream);
            instance.hasRid = true;
            continue;
          case 66:
            instance.Title = ProtocolParser.ReadString(stream);
            instance.hasTitle = true;
            continue;
          case 74:
            instance.Content = ProtocolParser.ReadString(stream);
            instance.hasContent = true;
            continue;
          case 82:
            instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
            instance.hasItems = true;
            continue;
          case 88:
            instance.State = ProtocolParser.ReadUInt32(stream);
            instance.hasState = true;
            continue;
          case 96:
            instance.Delaytime = ProtocolParser.ReadUInt32(stream);
            instance.hasDelaytime = true;
            continue;
          case 104:
            instance.Readtime = ProtocolParser.ReadUInt32(stream);
            instance.hasReadtime = true;
            continue;
          case 112:
            instance.Createtime = ProtocolParser.ReadUInt32(stream);
            instance.hasCreatetime = true;
            continue;
          case 120:
            instance.Lifetime = ProtocolParser.ReadUInt32(stream);
            instance.hasLifetime = true;
            continue;
        }
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        switch(key.Field)
        {
          case 0:
            throw new IOException("Invalid field id: 0, something went wrong in the stream");
          case 16:
            if(key.WireType == Wire.LengthDelimited)
            {
              instance.Value.Add(ProtocolParser.ReadString(stream));
              instance.hasValue = true;
              continue;
            }
            break;
          case 17:
            if(key.WireType == Wire.Varint)
            {
              instance.Way = ProtocolParser.ReadUInt32(stream);
              instance.hasWay = true;
              continue;
            }
            break;
          default:
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      
      return instance;
    }
    

    /// <summary>
    /// Writes fields in ascending field number. Strings and lists are omitted when null, but every
    /// uint field is written even when 0, so decoding the output sets every numeric has flag.
    /// </summary>
    public static void Serialize(Stream stream, Email instance)
    {
      if(instance._Id != null)
      {
        stream.WriteByte(0xa);
        // Strings are encoded to UTF-8 before being handed to WriteBytes; ReadString in the
        // deserializers reads the same field back.
        ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance._Id));
      }
      stream.WriteByte(0x10);
      ProtocolParser.WriteUInt32(stream, instance.Sid);
      stream.WriteByte(0x18);
      ProtocolParser.WriteUInt32(stream, instance.EmailId);
      stream.WriteByte(0x20);
      ProtocolParser.WriteUInt32(stream, instance.Fid);
      if(instance.Name != null)
      {
        stream.WriteByte(0x2a);
        ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Name));
      }
      if(instance.Rname != null)
      {
        stream.WriteByte(0x32);
        ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Rname));
      }
      stream.WriteByte(0x38);
      ProtocolParser.WriteUInt32(stream, instance.Rid);
      if(instance.Title != null)
      {
        stream.WriteByte(0x42);
        ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Title));
      }
      if(instance.Content != null)
      {
        stream.WriteByte(0x4a);
        ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Content));
      }
      if(instance.Items!=null)
      {
        foreach(ItemList itemsItem in instance.Items)
        {
          stream.WriteByte(82);
          // Each ItemList is first serialized into a scratch stream because its byte length must
          // be written before its contents.
          using(MemoryStream msItemsItem = new MemoryStream())
          {
            ItemList.Serialize(msItemsItem, itemsItem);
            uint sizeItemsItem = (uint)msItemsItem.Length;
            ProtocolParser.WriteUInt32(stream, sizeItemsItem);
            // GetBuffer returns the whole backing array, which can be longer than the data, so
            // only sizeItemsItem bytes are copied.
            stream.Write(msItemsItem.GetBuffer(), 0, (int)sizeItemsItem);
          }
        }
      }
      stream.WriteByte(0x58);
      ProtocolParser.WriteUInt32(stream, instance.State);
      stream.WriteByte(0x60);
      ProtocolParser.WriteUInt32(stream, instance.Delaytime);
      stream.WriteByte(0x68);
      ProtocolParser.WriteUInt32(stream, instance.Readtime);
      stream.WriteByte(0x70);
      ProtocolParser.WriteUInt32(stream, instance.Createtime);
      stream.WriteByte(0x78);
      ProtocolParser.WriteUInt32(stream, instance.Lifetime);
      if (instance.Value != null) {
        foreach (string valueItem in instance.Value) {
          // 0x82 0x01 is the varint for 130 = 16*8+2. The first byte holds the low seven bits 0x02
          // with the continuation bit set, and the second byte adds 1*128.
          stream.Write(new byte[] {
            0x82,
            0x1
          }, 0, 2);
          ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(valueItem));
        }
      }
      // 0x88 0x01 is the varint for 136 = 17*8+0, the key for Way as a varint. Way is written even
      // when 0.
      stream.Write(new byte[] {
        0x88,
        0x1
      }, 0, 2);
      ProtocolParser.WriteUInt32(stream, instance.Way);
    }
    
    /// <summary>
    /// Returns a fresh array holding exactly the bytes Serialize wrote.
    /// </summary>
    public static byte[] SerializeToBytes(Email instance)
    {
      using(MemoryStream ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    #endregion
    
    /// <summary>
    /// Field numbers used on the wire, matching the key bytes in the switch statements. For
    /// example, ItemsFieldID 10 gives key 10*8+2 = 82, so changing a number also means changing
    /// those byte constants.
    /// </summary>
    public const int _IdFieldID = 1;
    public const int SidFieldID = 2;
    public const int EmailIdFieldID = 3;
    public const int FidFieldID = 4;
    public const int NameFieldID = 5;
    public const int RnameFieldID = 6;
    public const int RidFieldID = 7;
    public const int TitleFieldID = 8;
    public const int ContentFieldID = 9;
    public const int ItemsFieldID = 10;
    public const int StateFieldID = 11;
    public const int DelaytimeFieldID = 12;
    public const int ReadtimeFieldID = 13;
    public const int CreatetimeFieldID = 14;
    public const int LifetimeFieldID = 15;
    public const int ValueFieldID = 16;
    public const int WayFieldID = 17;
  }
  
}
