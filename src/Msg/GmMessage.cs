/*
 * Encodes and decodes three small messages in the Protocol Buffers wire format, using
 * SilentOrbit's ProtocolParser for varints, strings and unknown keys. Each class holds its field
 * values and a has flag per field, and nothing is shared between the classes. Every Deserialize
 * overload creates or takes an instance and passes it to Deserialize(Stream, instance), which
 * reads to end of stream. DeserializeLengthDelimited instead first reads a byte-length prefix and
 * stops at that boundary. Serialize writes each field as a key byte followed by its value, and
 * SerializeToBytes wraps it in a MemoryStream without adding a length prefix.
 */
using System;
using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;
namespace Msg
{
public class ChangePassword
{
  public const int PassFieldID = 1;
  public const int ResultFieldID = 2;

  public ChangePassword() {}

  //optional string pass = 1
  public string Pass { get; set; }

  //required uint32 result = 2
  public uint Result { get; set; }
  /// <summary>
  /// Only the decoders set these flags, and nothing here resets them. Serialize never reads them
  /// and decides what to write from the values alone.
  /// </summary>
  public bool hasPass = false;
  public bool hasResult = false;

  public static ChangePassword Deserialize(Stream stream)
  {
    ChangePassword instance = new ChangePassword();
    Deserialize(stream, instance);
    return instance;
  }

  public static ChangePassword DeserializeLengthDelimited(Stream stream)
  {
    ChangePassword instance = new ChangePassword();
    ChangePassword.DeserializeLengthDelimited(stream, instance);
    return instance;
  }

  /// <summary>
  /// The whole buffer is treated as one message with no length prefix, which is the form
  /// SerializeToBytes produces.
  /// </summary>
  public static ChangePassword Deserialize(byte[] buffer)
  {
    ChangePassword instance = new ChangePassword();
    using (var ms = new MemoryStream(buffer))
      Deserialize(ms, instance);
    return instance;
  }

  /// <summary>
  /// Fields missing from the buffer keep the values and has flags already in the instance, so a
  /// reused instance can end up mixing old and new data.
  /// </summary>
  public static ChangePassword Deserialize(byte[] buffer, ChangePassword instance)
  {
    using (var ms = new MemoryStream(buffer))
      Deserialize(ms, instance);
    return instance;
  }

  public static ChangePassword Deserialize(Stream stream, ChangePassword instance)
  {
    // A -1 from ReadByte where a key is expected is the only normal exit. The stream must
    // therefore hold this message and nothing after it.
    while (true)
    {
      int key = stream.ReadByte();
      if (key == -1)
        break;
      // Keys are matched as one byte holding (field << 3) | wire type. 10 is field 1 as a
      // length-delimited string, and 16 is field 2 as a varint. If a field appears twice, the
      // later value replaces the earlier one.
      switch (key)
      {
        case 10:
          instance.Pass = ProtocolParser.ReadString(stream);
          instance.hasPass = true;
          continue;
        case 16:
          instance.Result = ProtocolParser.ReadUInt32(stream);
          instance.hasResult = true;
          continue;
        default:
          {
            // Any other byte is taken as the first byte of an unknown key. ReadKey finishes
            // decoding it, and SkipKey consumes its value by wire type so the next read starts on
            // a key.
            Key k = ProtocolParser.ReadKey((byte)key, stream);
            uint field = k.Field;
            // Field number 0 is never valid in the wire format. This usually means the reader is
            // out of step with the data, so it fails instead of skipping.
            if(field == 0)
              throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, k);
            continue;
          }
      }
    }
    
    return instance;
  }

  public static ChangePassword DeserializeLengthDelimited(Stream stream, ChangePassword instance)
  {
    // The prefix is the body length in bytes, and adding the position after the prefix turns it
    // into an absolute end offset. For example, a prefix of 4 read at position 0 leaves Position
    // at 1, so the limit is 5. The stream must support Position.
    long limit = ProtocolParser.ReadUInt32(stream);
    limit += stream.Position;
    while (true)
    {
      // Landing exactly on the limit is success. Overshooting means a value ran past the length
      // the prefix declared, so it throws rather than return a partly read message.
      if (stream.Position >= limit)
      {
        if(stream.Position == limit)
          break;
        
        throw new System.InvalidOperationException("Read past max limit");
      }
      int key = stream.ReadByte();
      // Bytes inside the declared length must exist, so end of stream here is an error instead of
      // the normal finish.
      if (key == -1)
        throw new global::System.IO.EndOfStreamException();
      switch (key)
      {
        case 10:
          instance.Pass = ProtocolParser.ReadString(stream);
          instance.hasPass = true;
          continue;
        case 16:
          instance.Result = ProtocolParser.ReadUInt32(stream);
          instance.hasResult = true;
          continue;
        default:
          {
            Key k = ProtocolParser.ReadKey((byte)key, stream);
            uint field = k.Field;
            if(field == 0)
              throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, k);
            continue;
          }
      }
    }
    
    return instance;
  }

  public static void Serialize(Stream stream, ChangePassword instance)
  {
    // When Pass is null it is left off the wire, so decoding the result leaves Pass null and
    // hasPass false. For example, Pass "ab" with Result 3 encodes as 10, 2, 'a', 'b', 16, 3, where
    // 2 is the UTF-8 byte length written by WriteBytes.
    if (instance.Pass != null)
    {
      stream.WriteByte(10);
      ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Pass));
    }
    // Result is written every time, even when it is 0 and was never set.
    stream.WriteByte(16);
    ProtocolParser.WriteUInt32(stream, instance.Result);
  }

  /// <summary>
  /// The result has no length prefix, so it pairs with Deserialize(byte[]) and not with
  /// DeserializeLengthDelimited.
  /// </summary>
  public static byte[] SerializeToBytes(ChangePassword instance)
  {
    using (var ms = new MemoryStream())
    {
      Serialize(ms, instance);
      return ms.ToArray();
    }
  }
}
}
namespace Msg
{
public class AddPlayerExp
{
  public const int LvFieldID = 1;
  public const int ExpFieldID = 2;

  public AddPlayerExp() {}

  //optional uint32 lv = 1
  public uint Lv { get; set; }

  //optional uint32 exp = 2
  public uint Exp { get; set; }
  /// <summary>
  /// These flags record only what a decoder saw. Serialize ignores them and always writes both
  /// values.
  /// </summary>
  public bool hasLv = false;
  public bool hasExp = false;

  public static AddPlayerExp Deserialize(Stream stream)
  {
    AddPlayerExp instance = new AddPlayerExp();
    Deserialize(stream, instance);
    return instance;
  }

  public static AddPlayerExp DeserializeLengthDelimited(Stream stream)
  {
    AddPlayerExp instance = new AddPlayerExp();
    AddPlayerExp.DeserializeLengthDelimited(stream, instance);
    return instance;
  }

  public static AddPlayerExp Deserialize(byte[] buffer)
  {
    AddPlayerExp instance = new AddPlayerExp();
    using (var ms = new MemoryStream(buffer))
      Deserialize(ms, instance);
    return instance;
  }

  public static AddPlayerExp Deserialize(byte[] buffer, AddPlayerExp instance)
  {
    using (var ms = new MemoryStream(buffer))
      Deserialize(ms, instance);
    return instance;
  }

  public static AddPlayerExp Deserialize(Stream stream, AddPlayerExp instance)
  {
    while (true)
    {
      int key = stream.ReadByte();
      if (key == -1)
        break;
      switch (key)
      {
        // Both fields are varints. Key 8 is field 1 (Lv) and key 16 is field 2 (Exp).
        case 8:
          instance.Lv = ProtocolParser.ReadUInt32(stream);
          instance.hasLv = true;
          continue;
        case 16:
          instance.Exp = ProtocolParser.ReadUInt32(stream);
          instance.hasExp = true;
          continue;
        default:
          {
            Key k = ProtocolParser.ReadKey((byte)key, stream);
            uint field = k.Field;
            if(field == 0)
              throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, k);
            continue;
          }
      }
    }
    
    return instance;
  }

  public static AddPlayerExp DeserializeLengthDelimited(Stream stream, AddPlayerExp instance)
  {
    // The limit is computed the same way as in ChangePassword. If the prefix is 0, the loop exits
    // at once with nothing read.
    long limit = ProtocolParser.ReadUInt32(stream);
    limit += stream.Position;
    while (true)
    {
      if (stream.Position >= limit)
      {
        if(stream.Position == limit)
          break;
        
        // Reaching this line means a varint or skipped value crossed the declared end.
        throw new System.InvalidOperationException("Read past max limit");
      }
      int key = stream.ReadByte();
      if (key == -1)
        throw new global::System.IO.EndOfStreamException();
      switch (key)
      {
        case 8:
          instance.Lv = ProtocolParser.ReadUInt32(stream);
          instance.hasLv = true;
          continue;
        case 16:
          instance.Exp = ProtocolParser.ReadUInt32(stream);
          instance.hasExp = true;
          continue;
        default:
          {
            Key k = ProtocolParser.ReadKey((byte)key, stream);
            uint field = k.Field;
            if(field == 0)
              throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, k);
            continue;
          }
      }
    }
    
    return instance;
  }

  public static void Serialize(Stream stream, AddPlayerExp instance)
  {
    // Both fields are always written, so a new instance serializes to 8, 0, 16, 0 and decodes back
    // with both has flags true. Lv 300 would be written as 8, 0xAC, 0x02, since a varint carries 7
    // bits per byte.
    stream.WriteByte(8);
    ProtocolParser.WriteUInt32(stream, instance.Lv);
    stream.WriteByte(16);
    ProtocolParser.WriteUInt32(stream, instance.Exp);
  }

  /// <summary>
  /// The output has no length prefix, so it should be read back with Deserialize(byte[]).
  /// </summary>
  public static byte[] SerializeToBytes(AddPlayerExp instance)
  {
    using (var ms = new MemoryStream())
    {
      Serialize(ms, instance);
      return ms.ToArray();
    }
  }
}
}
namespace Msg
{
public class AddHeroExp
{
  public const int IdFieldID = 1;
  public const int ItemIdFieldID = 2;

  public AddHeroExp() {}

  //optional uint32 id = 1
  public uint Id { get; set; }

  //optional uint32 itemId = 2
  public uint ItemId { get; set; }
  /// <summary>
  /// Like the other messages, these flags are set only by the decoders and are never cleared on
  /// reuse.
  /// </summary>
  public bool hasId = false;
  public bool hasItemId = false;

  public static AddHeroExp Deserialize(Stream stream)
  {
    AddHeroExp instance = new AddHeroExp();
    Deserialize(stream, instance);
    return instance;
  }

  public static AddHeroExp DeserializeLengthDelimited(Stream stream)
  {
    AddHeroExp instance = new AddHeroExp();
    AddHeroExp.DeserializeLengthDelimited(stream, instance);
    return instance;
  }

  public static AddHeroExp Deserialize(byte[] buffer)
  {
    AddHeroExp instance = new AddHeroExp();
    using (var ms = new MemoryStream(buffer))
      Deserialize(ms, instance);
    return instance;
  }

  public static AddHeroExp Deserialize(byte[] buffer, AddHeroExp instance)
  {
    using (var ms = new MemoryStream(buffer))
      Deserialize(ms, instance);
    return instance;
  }

  public static AddHeroExp Deserialize(Stream stream, AddHeroExp instance)
  {
    while (true)
    {
      int key = stream.ReadByte();
      if (key == -1)
        break;
      switch (key)
      {
        // This uses the same single-byte key layout. Key 8 is the Id varint and key 16 is the
        // ItemId varint.
        case 8:
          instance.Id = ProtocolParser.ReadUInt32(stream);
          instance.hasId = true;
          continue;
        case 16:
          instance.ItemId = ProtocolParser.ReadUInt32(stream);
          instance.hasItemId = true;
          continue;
        default:
          {
            // Unknown or multi-byte keys are finished and skipped here, so fields this class does
            // not know do not stop decoding.
            Key k = ProtocolParser.ReadKey((byte)key, stream);
            uint field = k.Field;
            if(field == 0)
              throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, k);
            continue;
          }
      }
    }
    
    return instance;
  }

  public static AddHeroExp DeserializeLengthDelimited(Stream stream, AddHeroExp instance)
  {
    // This reads a length prefix and turns it into an absolute end offset, the same as the other
    // DeserializeLengthDelimited methods.
    long limit = ProtocolParser.ReadUInt32(stream);
    limit += stream.Position;
    while (true)
    {
      if (stream.Position >= limit)
      {
        if(stream.Position == limit)
          break;
        
        throw new System.InvalidOperationException("Read past max limit");
      }
      int key = stream.ReadByte();
      // End of stream before the limit means the body is shorter than its prefix claimed.
      if (key == -1)
        throw new global::System.IO.EndOfStreamException();
      switch (key)
      {
        case 8:
          instance.Id = ProtocolParser.ReadUInt32(stream);
          instance.hasId = true;
          continue;
        case 16:
          instance.ItemId = ProtocolParser.ReadUInt32(stream);
          instance.hasItemId = true;
          continue;
        default:
          {
            Key k = ProtocolParser.ReadKey((byte)key, stream);
            uint field = k.Field;
            if(field == 0)
              throw new IOException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, k);
            continue;
          }
      }
    }
    
    return instance;
  }

  public static void Serialize(Stream stream, AddHeroExp instance)
  {
    // Id and ItemId are always written, including zeros, so the encoded size is 4 to 12 bytes
    // depending on the varint lengths.
    stream.WriteByte(8);
    ProtocolParser.WriteUInt32(stream, instance.Id);
    stream.WriteByte(16);
    ProtocolParser.WriteUInt32(stream, instance.ItemId);
  }

  /// <summary>
  /// Each call allocates a fresh MemoryStream and returns a copy of its contents.
  /// </summary>
  public static byte[] SerializeToBytes(AddHeroExp instance)
  {
    using (var ms = new MemoryStream())
    {
      Serialize(ms, instance);
      return ms.ToArray();
    }
  }
}
}
