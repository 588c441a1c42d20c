/*
 * Converts seven message classes to and from the protocol buffers wire format, using the
 * SilentOrbit ProtocolParser helpers. Each class has public value properties, plus has-flags that
 * record which fields were seen during a read. The byte-array overloads and the one-argument
 * stream overloads create or wrap an instance and then hand off to a two-argument stream reader.
 * The unprefixed reader reads keys until the stream ends, while the length-delimited reader first
 * reads a varint length and stops exactly at that boundary. Serialize writes keys and values in
 * ascending field order, and SerializeToBytes collects that output into a byte array. Unknown
 * fields are skipped, except that a key with field number 0 raises an IOException.
 */
using System;

namespace Msg
{
  #region AddItem
  /// <summary>
  /// Message with two unsigned varint fields, Id and Num, as fields 1 and 2.
  /// </summary>
  public class AddItem
  {
    /// <summary>
    /// Field numbers from the schema. Each key byte matched below is the field number shifted left
    /// three bits plus wire type 0 for varints, so field 1 gives 8 and field 2 gives 16.
    /// </summary>
    public const int IdFieldID = 1;
    public const int NumFieldID = 2;
    /// <summary>
    /// Id
    /// </summary>
    public uint Id{ get; set; }
    /// <summary>
    /// Num
    /// </summary>
    public uint Num{ get; set; }
    /// <summary>
    /// Set to true only by the readers, when the matching key appears. Serialize ignores these
    /// flags and the readers never clear them, so a reused instance keeps flags from an earlier
    /// read.
    /// </summary>
    public bool hasId;
    public bool hasNum;
    public AddItem(){
    }
    /// <summary>
    /// Reads fields until the stream ends, so the stream must hold exactly this one message. An
    /// empty stream yields an instance with both values 0 and both flags false.
    /// </summary>
    public static AddItem Deserialize(System.IO.Stream stream)
    {
      var instance = new AddItem();
      Deserialize(stream, instance);
      return instance;
    }
    /// <summary>
    /// For streams that carry several messages: consumes a varint length prefix and then exactly
    /// that many bytes, leaving the stream positioned at the next message.
    /// </summary>
    public static AddItem DeserializeLengthDelimited(System.IO.Stream stream)
    {
      AddItem instance = new AddItem();
      AddItem.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    /// <summary>
    /// Wraps the whole array in a MemoryStream and parses it as one message; the stream is disposed
    /// once parsing finishes.
    /// </summary>
    public static AddItem Deserialize(byte[] buffer)
    {
      AddItem instance = new AddItem();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Merges the buffer into an existing instance. Properties absent from the buffer keep their
    /// current values, and the same instance is returned.
    /// </summary>
    public static AddItem Deserialize(byte[] buffer, AddItem instance)
    {
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Core reader behind the other unprefixed overloads. Each loop turn reads one key byte and
    /// either stores a known field or skips an unknown one; when a field repeats, the last value
    /// wins. Reaching end of stream between fields is the normal exit.
    /// </summary>
    public static AddItem Deserialize(System.IO.Stream stream, AddItem instance)
    {
      while (true)
      {
        // ReadByte returns -1 only at end of stream, and that is the only way this loop ends
        // without an exception.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
            // Key byte 8 is field 1 with wire type 0, so the varint that follows is the Id. For
            // example, Id 5 arrives as 08 05.
            case 8:
              instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasId = true;
              continue;
            // Key byte 16 is field 2 (2 << 3 = 16), varint. Num 300 arrives as 10 AC 02, because
            // 300 needs two varint bytes.
            case 16:
              instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasNum = true;
              continue;
          default:
            // Any other byte starts a key that may span several varint bytes. ReadKey is given the
            // byte already consumed and reads the rest to obtain the field number and wire type.
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            // Field number 0 is not valid in the protobuf format, so parsing stops here rather
            // than skipping a value of unknown size.
            if (fieldId == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            // SkipKey moves past the value according to its wire type, so input with extra fields
            // is still accepted and those fields are dropped.
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    public static AddItem DeserializeLengthDelimited(System.IO.Stream stream, AddItem instance)
    {
      // The prefix is the body size in bytes; adding the position just after the prefix gives the
      // absolute end. Example: prefix byte 04 read at position 10 leaves Position at 11, so limit
      // is 15. The stream must allow reading Position.
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // Checked before each key, so a body of length 0 returns at once without reading anything.
        if (stream.Position >= limit)
        {
          // Landing exactly on the limit is the normal end. Being past it means a value ran over
          // the declared length, and this is reported rather than consuming bytes of whatever
          // follows.
          if (stream.Position == limit)
            break;
          else
            throw new System.InvalidOperationException("Read past max limit");
        }
        // Unlike the unprefixed reader, running out of bytes before the limit is an error, because
        // the prefix promised more data.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
            case 8:
              instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasId = true;
              continue;
            case 16:
              instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasNum = true;
              continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if (fieldId == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    /// <summary>
    /// Always writes both fields, even when they are 0 or their flags are false, so the receiving
    /// side always sees hasId and hasNum as true. For example, Id 5 and Num 300 become 08 05 10 AC
    /// 02.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, AddItem instance)
    {
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
      stream.WriteByte(16);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Num);
    }
    /// <summary>
    /// Returns the encoded message without a length prefix, so the result matches
    /// Deserialize(byte[]) rather than DeserializeLengthDelimited.
    /// </summary>
    public static byte[] SerializeToBytes(AddItem instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }
  #endregion
  #region UseItem
  /// <summary>
  /// Message with three unsigned varint fields: Id, Num and Target, as fields 1, 2 and 3.
  /// </summary>
  public class UseItem
  {
    public const int IdFieldID = 1;
    public const int NumFieldID = 2;
    /// <summary>
    /// Field 3 with varint type gives key byte 24 (3 &lt;&lt; 3 | 0), which the readers and
    /// Serialize use for Target.
    /// </summary>
    public const int TargetFieldID = 3;
    /// <summary>
    /// Id
    /// </summary>
    public uint Id{ get; set; }
    /// <summary>
    /// Num
    /// </summary>
    public uint Num{ get; set; }
    /// <summary>
    /// Target
    /// </summary>
    public uint Target{ get; set; }
    public bool hasId;
    public bool hasNum;
    /// <summary>
    /// Only records that key 24 was read; on a new instance, a Target of 0 with this flag false
    /// means the field was absent.
    /// </summary>
    public bool hasTarget;
    public UseItem(){
    }
    /// <summary>
    /// Parses to end of stream into a new instance; key handling is in the two-argument reader.
    /// </summary>
    public static UseItem Deserialize(System.IO.Stream stream)
    {
      var instance = new UseItem();
      Deserialize(stream, instance);
      return instance;
    }
    /// <summary>
    /// Reads one length-prefixed UseItem and leaves any later bytes in the stream.
    /// </summary>
    public static UseItem DeserializeLengthDelimited(System.IO.Stream stream)
    {
      UseItem instance = new UseItem();
      UseItem.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    public static UseItem Deserialize(byte[] buffer)
    {
      UseItem instance = new UseItem();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Fields missing from the buffer keep whatever the given instance already held.
    /// </summary>
    public static UseItem Deserialize(byte[] buffer, UseItem instance)
    {
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Accepts keys 8, 16 and 24 in any order and any number of times. For example, bytes 0x18 0x07
    /// 0x08 0x01 set Target to 7 and Id to 1, and leave Num 0 and hasNum false on a new instance.
    /// </summary>
    public static UseItem Deserialize(System.IO.Stream stream, UseItem instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
            case 8:
              instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasId = true;
              continue;
            case 16:
              instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasNum = true;
              continue;
            // Key 24 is field 3, varint; its value is read into Target.
            case 24:
              instance.Target = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasTarget = true;
              continue;
          default:
            // Multi-byte or unrecognised keys land here; fields other than 1 to 3 are skipped by
            // wire type.
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if (fieldId == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    /// <summary>
    /// Same field handling as the unprefixed reader, but bounded by the leading length, so bytes
    /// after this message stay unread.
    /// </summary>
    public static UseItem DeserializeLengthDelimited(System.IO.Stream stream, UseItem instance)
    {
      // The prefix is read as a 32-bit unsigned varint and widened to long before Position is
      // added, so the sum does not wrap.
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new System.InvalidOperationException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        // The stream ended before the declared body length was consumed.
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
            case 8:
              instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasId = true;
              continue;
            case 16:
              instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasNum = true;
              continue;
            case 24:
              instance.Target = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasTarget = true;
              continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if (fieldId == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    /// <summary>
    /// Writes Id, Num and Target in that order, each as a key byte then a varint, regardless of the
    /// flags. A default instance encodes to the six bytes 08 00 10 00 18 00.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, UseItem instance)
    {
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
      stream.WriteByte(16);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Num);
      stream.WriteByte(24);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Target);
    }
    /// <summary>
    /// Encodes into a MemoryStream and returns a copy of its contents as a byte array.
    /// </summary>
    public static byte[] SerializeToBytes(UseItem instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }
  #endregion
  #region SaleItem
  /// <summary>
  /// Carries the same two varint fields as AddItem and encodes identically, so nothing in the bytes
  /// tells a SaleItem apart from an AddItem.
  /// </summary>
  public class SaleItem
  {
    public const int IdFieldID = 1;
    public const int NumFieldID = 2;
    /// <summary>
    /// Id
    /// </summary>
    public uint Id{ get; set; }
    /// <summary>
    /// Num
    /// </summary>
    public uint Num{ get; set; }
    public bool hasId;
    public bool hasNum;
    public SaleItem(){
    }
    /// <summary>
    /// Reads until end of stream into a fresh instance.
    /// </summary>
    public static SaleItem Deserialize(System.IO.Stream stream)
    {
      var instance = new SaleItem();
      Deserialize(stream, instance);
      return instance;
    }
    public static SaleItem DeserializeLengthDelimited(System.IO.Stream stream)
    {
      SaleItem instance = new SaleItem();
      SaleItem.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    /// <summary>
    /// Parses the entire array as one SaleItem.
    /// </summary>
    public static SaleItem Deserialize(byte[] buffer)
    {
      SaleItem instance = new SaleItem();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    public static SaleItem Deserialize(byte[] buffer, SaleItem instance)
    {
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Reads until end of stream. Unknown keys are skipped, so a UseItem payload also parses here,
    /// with its Target dropped.
    /// </summary>
    public static SaleItem Deserialize(System.IO.Stream stream, SaleItem instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
            case 8:
              instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasId = true;
              continue;
            case 16:
              instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasNum = true;
              continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if (fieldId == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    /// <summary>
    /// Bounded by the length prefix; throws if a value runs past the limit or the stream ends
    /// before it.
    /// </summary>
    public static SaleItem DeserializeLengthDelimited(System.IO.Stream stream, SaleItem instance)
    {
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new System.InvalidOperationException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
            case 8:
              instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasId = true;
              continue;
            case 16:
              instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasNum = true;
              continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if (fieldId == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    /// <summary>
    /// Both fields are written even when 0, in field order.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, SaleItem instance)
    {
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
      stream.WriteByte(16);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Num);
    }
    /// <summary>
    /// The result has no length prefix.
    /// </summary>
    public static byte[] SerializeToBytes(SaleItem instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }
  #endregion
  #region GetRandName
  /// <summary>
  /// Carries one optional string, Name, as field 1 with wire type 2 (length-delimited), which gives
  /// key byte 10.
  /// </summary>
  public class GetRandName
  {
    public const int NameFieldID = 1;
    /// <summary>
    /// Name
    /// </summary>
    public string Name{ get; set; }
    /// <summary>
    /// Set by reading key 10 even when the string is empty. This separates an empty name from an
    /// absent one, and Name stays null when absent.
    /// </summary>
    public bool hasName;
    public GetRandName(){
    }
    public static GetRandName Deserialize(System.IO.Stream stream)
    {
      var instance = new GetRandName();
      Deserialize(stream, instance);
      return instance;
    }
    public static GetRandName DeserializeLengthDelimited(System.IO.Stream stream)
    {
      GetRandName instance = new GetRandName();
      GetRandName.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    /// <summary>
    /// Parses the whole array; an empty array gives Name null and hasName false.
    /// </summary>
    public static GetRandName Deserialize(byte[] buffer)
    {
      GetRandName instance = new GetRandName();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    public static GetRandName Deserialize(byte[] buffer, GetRandName instance)
    {
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Only key 10 is stored; every other valid key is skipped, and a repeated key 10 overwrites
    /// Name.
    /// </summary>
    public static GetRandName Deserialize(System.IO.Stream stream, GetRandName instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
            // Key 10 is 1 << 3 | 2: a varint byte count followed by that many bytes, which
            // ReadString turns into Name. A two-character ASCII name arrives as 0A 02 followed by
            // its two bytes.
            case 10:
              instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
              instance.hasName = true;
              continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if (fieldId == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    /// <summary>
    /// Bounded version of the reader above; a string whose length runs past the prefix limit causes
    /// the read-past-limit exception.
    /// </summary>
    public static GetRandName DeserializeLengthDelimited(System.IO.Stream stream, GetRandName instance)
    {
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new System.InvalidOperationException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
            case 10:
              instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
              instance.hasName = true;
              continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if (fieldId == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    /// <summary>
    /// Unlike the varint messages, this writes its field only when it is set.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, GetRandName instance)
    {
      // A null Name writes nothing, giving a zero-byte message that reads back with Name null. An
      // empty string still writes key 10 and length 0, so it reads back as "" with hasName true.
      if(instance.Name != null)
      {
        stream.WriteByte(10);
        // The length written by WriteBytes is the UTF-8 byte count, not the character count. A
        // name of two characters that each take two bytes is written with length 4.
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Name));
      }
    }
    public static byte[] SerializeToBytes(GetRandName instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }
  #endregion
  #region MsgTip
  /// <summary>
  /// Pairs two varint fields, Tip (field 1) and Type (field 3), with a repeated string field Value
  /// (field 2) held as a list.
  /// </summary>
  public class MsgTip
  {
    public const int TipFieldID = 1;
    public const int ValueFieldID = 2;
    public const int TypeFieldID = 3;
    /// <summary>
    /// Tip
    /// </summary>
    public uint Tip{ get; set; }
    /// <summary>
    /// Value
    /// </summary>
    public System.Collections.Generic.List<string> Value{ get; set; }
    /// <summary>
    /// Type
    /// </summary>
    public uint Type{ get; set; }
    public bool hasTip;
    /// <summary>
    /// Becomes true once any key 18 is read; the list count tells how many strings arrived.
    /// </summary>
    public bool hasValue;
    public bool hasType;
    public MsgTip(){
    }
    public static MsgTip Deserialize(System.IO.Stream stream)
    {
      var instance = new MsgTip();
      Deserialize(stream, instance);
      return instance;
    }
    public static MsgTip DeserializeLengthDelimited(System.IO.Stream stream)
    {
      MsgTip instance = new MsgTip();
      MsgTip.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    public static MsgTip Deserialize(byte[] buffer)
    {
      MsgTip instance = new MsgTip();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    public static MsgTip Deserialize(byte[] buffer, MsgTip instance)
    {
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Every read through this overload ends with a non-null Value list, even when no string was
    /// present.
    /// </summary>
    public static MsgTip Deserialize(System.IO.Stream stream, MsgTip instance)
    {
      // The list is created only when null. An existing list is appended to, so reading into a
      // reused instance adds the new strings after the old ones instead of replacing them.
      if(instance.Value == null)
        instance.Value = new System.Collections.Generic.List<string>();
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
            case 8:
              instance.Tip = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasTip = true;
              continue;
            // Key 18 is field 2, length-delimited (2 << 3 | 2). Each occurrence adds one string in
            // wire order, so repeats accumulate, while Tip and Type are overwritten.
            case 18:
              instance.Value.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
              instance.hasValue = true;
              continue;
            case 24:
              instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasType = true;
              continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if (fieldId == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    public static MsgTip DeserializeLengthDelimited(System.IO.Stream stream, MsgTip instance)
    {
      // Same list setup as the unprefixed reader, done before the length prefix is read.
      if(instance.Value == null)
        instance.Value = new System.Collections.Generic.List<string>();
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new System.InvalidOperationException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
            case 8:
              instance.Tip = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasTip = true;
              continue;
            case 18:
              instance.Value.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
              instance.hasValue = true;
              continue;
            case 24:
              instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasType = true;
              continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if (fieldId == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    /// <summary>
    /// Writes Tip, then key 18 and one string for each list entry, then Type. Tip 1, Value
    /// ["a","b"] and Type 2 become 08 01 12 01 'a' 12 01 'b' 18 02.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, MsgTip instance)
    {
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Tip);
      // A null list and an empty list both write no Value entries, and both read back as an empty
      // list with hasValue false.
      if (instance.Value != null)
      {
        foreach(var element in instance.Value)
        {
          // Each element gets its own key byte rather than being packed into one field. A null
          // element makes Encoding.UTF8.GetBytes throw ArgumentNullException after Tip and earlier
          // elements are already on the stream.
          stream.WriteByte(18);
          SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(element));
        }
      }
      // Type is written after the strings even when 0, so the receiving side always sees hasType
      // true.
      stream.WriteByte(24);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Type);
    }
    public static byte[] SerializeToBytes(MsgTip instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }
  #endregion
  #region AddHero
  /// <summary>
  /// Carries a single unsigned varint, Id, as field 1 with key byte 8.
  /// </summary>
  public class AddHero
  {
    public const int IdFieldID = 1;
    /// <summary>
    /// Id
    /// </summary>
    public uint Id{ get; set; }
    public bool hasId;
    public AddHero(){
    }
    public static AddHero Deserialize(System.IO.Stream stream)
    {
      var instance = new AddHero();
      Deserialize(stream, instance);
      return instance;
    }
    public static AddHero DeserializeLengthDelimited(System.IO.Stream stream)
    {
      AddHero instance = new AddHero();
      AddHero.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    public static AddHero Deserialize(byte[] buffer)
    {
      AddHero instance = new AddHero();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    public static AddHero Deserialize(byte[] buffer, AddHero instance)
    {
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Reads until end of stream; a repeated key 8 overwrites Id, and other keys are skipped.
    /// </summary>
    public static AddHero Deserialize(System.IO.Stream stream, AddHero instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
            case 8:
              instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasId = true;
              continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if (fieldId == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    /// <summary>
    /// Length-bounded reader; a prefix of 0 returns the instance unchanged.
    /// </summary>
    public static AddHero DeserializeLengthDelimited(System.IO.Stream stream, AddHero instance)
    {
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new System.InvalidOperationException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
            case 8:
              instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasId = true;
              continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if (fieldId == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    /// <summary>
    /// Always writes two or more bytes: key 8 and the varint Id, so Id 0 becomes 08 00.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, AddHero instance)
    {
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
    }
    public static byte[] SerializeToBytes(AddHero instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }
  #endregion
  #region DeleteHero
  /// <summary>
  /// Has the same single-field layout as AddHero, so the encoded bytes are identical and nothing in
  /// them tells the two apart.
  /// </summary>
  public class DeleteHero
  {
    public const int IdFieldID = 1;
    /// <summary>
    /// Id
    /// </summary>
    public uint Id{ get; set; }
    public bool hasId;
    public DeleteHero(){
    }
    public static DeleteHero Deserialize(System.IO.Stream stream)
    {
      var instance = new DeleteHero();
      Deserialize(stream, instance);
      return instance;
    }
    public static DeleteHero DeserializeLengthDelimited(System.IO.Stream stream)
    {
      DeleteHero instance = new DeleteHero();
      DeleteHero.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    public static DeleteHero Deserialize(byte[] buffer)
    {
      DeleteHero instance = new DeleteHero();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    public static DeleteHero Deserialize(byte[] buffer, DeleteHero instance)
    {
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Reads until end of stream; only key 8 is stored.
    /// </summary>
    public static DeleteHero Deserialize(System.IO.Stream stream, DeleteHero instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
            case 8:
              instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasId = true;
              continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if (fieldId == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    /// <summary>
    /// Stops exactly at the prefixed length; overrunning it or reaching end of stream first throws.
    /// </summary>
    public static DeleteHero DeserializeLengthDelimited(System.IO.Stream stream, DeleteHero instance)
    {
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new System.InvalidOperationException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
            case 8:
              instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              instance.hasId = true;
              continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if (fieldId == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    /// <summary>
    /// Writes key 8 and the varint Id even when the flag is false.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, DeleteHero instance)
    {
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
    }
    /// <summary>
    /// Result carries no length prefix, so it pairs with Deserialize(byte[]).
    /// </summary>
    public static byte[] SerializeToBytes(DeleteHero instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }
  #endregion
}
