/*
 * Defines five message classes that convert between objects and the protocol buffers wire format,
 * using the SilentOrbit ProtocolParser for varints, strings and keys. Each class has stream-based
 * Deserialize and DeserializeLengthDelimited methods that loop over key bytes and fill properties
 * and their has flags, with byte-array and fresh-instance overloads that wrap them. Each class
 * also has Serialize, which writes fields in field-number order, and SerializeToBytes, which runs
 * Serialize into a MemoryStream. ItemData and ItemChange carry repeated Item entries: they call
 * Item.DeserializeLengthDelimited to read each entry and Item.Serialize to write each one behind a
 * length prefix. No state is shared between classes or calls beyond the instance being filled.
 */
namespace Msg{
  /// <summary>
  /// Four fields numbered 1 to 4: three unsigned varints and one UTF-8 string at field 2. The
  /// FieldID constants match the field numbers packed into the key bytes used below.
  /// </summary>
  public class CreatePlayer
  {
    public const int AccidFieldID = 1;
    public const int NameFieldID = 2;
    public const int FactionFieldID = 3;
    public const int FlagFieldID = 4;
    /// <summary>
    /// The has flags are set only by the Deserialize methods when a field appears on the wire.
    /// Serialize never reads them, and assigning a property directly leaves its flag false.
    /// </summary>
    public bool hasAccid;
    public bool hasName;
    public bool hasFaction;
    public bool hasFlag;
    public CreatePlayer() {
    }
    
    /// <summary>
    /// Reads into a new instance from the current position until the stream ends, so the stream
    /// must hold exactly one message and nothing after it.
    /// </summary>
    public static CreatePlayer Deserialize(System.IO.Stream stream)
    {
      CreatePlayer instance = new CreatePlayer();
      CreatePlayer.Deserialize(stream, instance);
      return instance;
    }
    
    /// <summary>
    /// Reads a varint length prefix first and stops at that boundary, so several messages can
    /// follow one another in one stream.
    /// </summary>
    public static CreatePlayer DeserializeLengthDelimited(System.IO.Stream stream)
    {
      CreatePlayer instance = new CreatePlayer();
      CreatePlayer.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static CreatePlayer Deserialize(byte[] buffer)
    {
      CreatePlayer instance = new CreatePlayer();
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Merges into an existing instance: fields present in the buffer overwrite properties and set
    /// flags, and absent fields keep their current values and flags.
    /// </summary>
    public static CreatePlayer Deserialize(byte[] buffer, CreatePlayer instance)
    {
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static CreatePlayer Deserialize(System.IO.Stream stream, CreatePlayer instance)
    {
      // The loop ends only when ReadByte returns -1 at end of stream. There is no length bound, so
      // any trailing bytes are parsed as more fields of this message.
      while (true){
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        // Fast path where each case is a complete one-byte key, (field number << 3) | wire type.
        // For example 8 = (1 << 3) | 0 is field 1 as a varint, and 18 = (2 << 3) | 2 is field 2 as
        // length-delimited bytes.
        switch (keyByte){
          case 8:
            // ReadUInt32 decodes a varint, 7 bits per byte with the low group first. For example,
            // bytes AC 02 give 0x2C + (0x02 << 7) = 300.
            instance.Accid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasAccid=true;
            // continue skips the generic key handling below, which only unrecognized key bytes
            // reach.
            continue;
          case 18:
            // ReadString reads a varint byte count and then decodes that many bytes as UTF-8.
            instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            instance.hasName=true;
            continue;
          case 24:
            instance.Faction = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasFaction=true;
            continue;
          case 32:
            instance.Flag = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasFlag=true;
            continue;
        }
        // Any other byte starts a key that ReadKey completes from the stream; it may span more
        // bytes for field numbers above 15. A known field with an unexpected wire type also lands
        // here, such as 10 for field 1 as bytes, and is skipped rather than parsed.
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        // Field number 0 is not valid in the protocol buffers format, so a zero here means the
        // reader is out of step with the data.
        if (field == 0)
          throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
        // Unknown fields are skipped according to their wire type, so data that carries extra
        // fields still parses into the four known ones.
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static CreatePlayer DeserializeLengthDelimited(System.IO.Stream stream, CreatePlayer instance)
    {
      // limit becomes an absolute position: the prefix value plus the position just after the
      // prefix. For example, reading a prefix of 0x0A at position 5 leaves Position at 6 and gives
      // a limit of 16. The stream must support Position.
      long limit = (long) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit){
        int keyByte = stream.ReadByte();
        // Inside the bounded region, end of stream means the prefix promised more bytes than
        // exist, so it is an error here rather than a normal stop.
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte){
          case 8:
            instance.Accid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasAccid=true;
            continue;
          case 18:
            instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            instance.hasName=true;
            continue;
          case 24:
            instance.Faction = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasFaction=true;
            continue;
          case 32:
            instance.Flag = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasFlag=true;
            continue;
        }
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        if (field == 0)
          throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      // A value that straddles the limit leaves Position past it. This check turns that case into
      // an exception instead of silently consuming the start of the next message.
      if (stream.Position != limit)
        throw new System.InvalidOperationException("Read past max limit");
      return instance;
    }

    /// <summary>
    /// Accid, Faction and Flag are written on every call, even when zero and whatever the has flags
    /// hold, so reading the result back sets all three flags. Name is written only when non-null.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, CreatePlayer instance)
    {
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Accid);
      if (instance.Name != null) {
        stream.WriteByte(18);
        // WriteBytes writes the byte count as a varint and then the bytes. The count is the UTF-8
        // byte length, not the character count; for example, "é" takes two bytes.
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Name));
      }
      stream.WriteByte(24);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Faction);
      stream.WriteByte(32);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Flag);
    }

    /// <summary>
    /// ToArray returns a copy sized to the written data, exactly the serialized length.
    /// </summary>
    public static byte[] SerializeToBytes(CreatePlayer instance)
    {
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    public uint Accid { get; set; }

    public string Name { get; set; }

    public uint Faction { get; set; }

    public uint Flag { get; set; }
  }

}

namespace Msg{
  /// <summary>
  /// Four varint fields numbered 1 to 4 with keys 8, 16, 24 and 32. Every key has wire type 0, so
  /// each value on the wire is a single varint.
  /// </summary>
  public class Refine
  {
    public const int SlotFieldID = 1;
    public const int TypeFieldID = 2;
    public const int ValueFieldID = 3;
    public const int NumFieldID = 4;
    public bool hasSlot;
    public bool hasType;
    public bool hasValue;
    public bool hasNum;
    public Refine() {
    }
    
    public static Refine Deserialize(System.IO.Stream stream)
    {
      Refine instance = new Refine();
      Refine.Deserialize(stream, instance);
      return instance;
    }
    
    public static Refine DeserializeLengthDelimited(System.IO.Stream stream)
    {
      Refine instance = new Refine();
      Refine.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static Refine Deserialize(byte[] buffer)
    {
      Refine instance = new Refine();
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static Refine Deserialize(byte[] buffer, Refine instance)
    {
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Reads until end of stream. A repeated key overwrites the earlier value, so the last
    /// occurrence of a field wins.
    /// </summary>
    public static Refine Deserialize(System.IO.Stream stream, Refine instance)
    {
      while (true){
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte){
          case 8:
            instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasSlot=true;
            continue;
          case 16:
            instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasType=true;
            continue;
          case 24:
            instance.Value = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasValue=true;
            continue;
          case 32:
            instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasNum=true;
            continue;
        }
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        if (field == 0)
          throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    /// <summary>
    /// Same bounded read as the other classes: varint length prefix, absolute limit, and an
    /// exception if parsing ends anywhere but exactly on the limit.
    /// </summary>
    public static Refine DeserializeLengthDelimited(System.IO.Stream stream, Refine instance)
    {
      long limit = (long) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit){
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte){
          case 8:
            instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasSlot=true;
            continue;
          case 16:
            instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasType=true;
            continue;
          case 24:
            instance.Value = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasValue=true;
            continue;
          case 32:
            instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasNum=true;
            continue;
        }
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        if (field == 0)
          throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      if (stream.Position != limit)
        throw new System.InvalidOperationException("Read past max limit");
      return instance;
    }

    /// <summary>
    /// All four fields are written on every call. Traced: Slot 1, Type 300, Value 0 and Num 2 give
    /// 08 01 10 AC 02 18 00 20 02, nine bytes.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, Refine instance)
    {
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Slot);
      stream.WriteByte(16);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Type);
      stream.WriteByte(24);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Value);
      stream.WriteByte(32);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Num);
    }

    /// <summary>
    /// Wraps Serialize in a MemoryStream and returns a copy of its contents.
    /// </summary>
    public static byte[] SerializeToBytes(Refine instance)
    {
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    public uint Slot { get; set; }

    public uint Type { get; set; }

    public uint Value { get; set; }

    public uint Num { get; set; }
  }

}

namespace Msg{
  /// <summary>
  /// One string field at 1, with key 10 = (1 &lt;&lt; 3) | 2, and five varint fields numbered 2 to
  /// 6 with keys 16 to 48 in steps of 8. Item is the entry type nested inside ItemData and
  /// ItemChange.
  /// </summary>
  public class Item
  {
    public const int _IdFieldID = 1;
    public const int PlayerIdFieldID = 2;
    public const int NetIdFieldID = 3;
    public const int ItemIdFieldID = 4;
    public const int NumFieldID = 5;
    public const int SidFieldID = 6;
    public bool has_Id;
    public bool hasPlayerId;
    public bool hasNetId;
    public bool hasItemId;
    public bool hasNum;
    public bool hasSid;
    public Item() {
    }
    
    public static Item Deserialize(System.IO.Stream stream)
    {
      Item instance = new Item();
      Item.Deserialize(stream, instance);
      return instance;
    }
    
    public static Item DeserializeLengthDelimited(System.IO.Stream stream)
    {
      Item instance = new Item();
      Item.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static Item Deserialize(byte[] buffer)
    {
      Item instance = new Item();
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static Item Deserialize(byte[] buffer, Item instance)
    {
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Fills the six fields from a stream that holds only this Item, reading to end of stream.
    /// Nested entries go through DeserializeLengthDelimited instead.
    /// </summary>
    public static Item Deserialize(System.IO.Stream stream, Item instance)
    {
      while (true){
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte){
          case 10:
            // The string is length-prefixed on the wire, so it is read as a varint byte count
            // followed by UTF-8 bytes.
            instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            instance.has_Id=true;
            continue;
          case 16:
            instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPlayerId=true;
            continue;
          case 24:
            instance.NetId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasNetId=true;
            continue;
          case 32:
            instance.ItemId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasItemId=true;
            continue;
          case 40:
            instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasNum=true;
            continue;
          case 48:
            instance.Sid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasSid=true;
            continue;
        }
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        if (field == 0)
          throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    /// <summary>
    /// ItemData and ItemChange call this for each nested entry. It consumes the length prefix and
    /// exactly that many bytes, leaving the stream on the parent's next key.
    /// </summary>
    public static Item DeserializeLengthDelimited(System.IO.Stream stream, Item instance)
    {
      long limit = (long) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit){
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte){
          case 10:
            instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            instance.has_Id=true;
            continue;
          case 16:
            instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPlayerId=true;
            continue;
          case 24:
            instance.NetId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasNetId=true;
            continue;
          case 32:
            instance.ItemId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasItemId=true;
            continue;
          case 40:
            instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasNum=true;
            continue;
          case 48:
            instance.Sid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasSid=true;
            continue;
        }
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        if (field == 0)
          throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      if (stream.Position != limit)
        throw new System.InvalidOperationException("Read past max limit");
      return instance;
    }

    /// <summary>
    /// _Id is skipped when null, so reading it back leaves _Id null and has_Id false. The five
    /// numeric fields are written on every call.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, Item instance)
    {
      if (instance._Id != null) {
        stream.WriteByte(10);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance._Id));
      }
      stream.WriteByte(16);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);
      stream.WriteByte(24);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.NetId);
      stream.WriteByte(32);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.ItemId);
      stream.WriteByte(40);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Num);
      stream.WriteByte(48);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Sid);
    }

    /// <summary>
    /// Returns a copy of the serialized bytes; nested use goes through Serialize directly.
    /// </summary>
    public static byte[] SerializeToBytes(Item instance)
    {
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    public string _Id { get; set; }

    public uint PlayerId { get; set; }

    public uint NetId { get; set; }

    public uint ItemId { get; set; }

    public uint Num { get; set; }

    public uint Sid { get; set; }
  }

}

namespace Msg{
  /// <summary>
  /// A single repeated field 1 holding Item messages; each entry on the wire is key 10 followed by
  /// a length-prefixed Item.
  /// </summary>
  public class ItemData
  {
    public const int ItemsFieldID = 1;
    public bool hasItems;
    public ItemData() {
    }
    
    public static ItemData Deserialize(System.IO.Stream stream)
    {
      ItemData instance = new ItemData();
      ItemData.Deserialize(stream, instance);
      return instance;
    }
    
    public static ItemData DeserializeLengthDelimited(System.IO.Stream stream)
    {
      ItemData instance = new ItemData();
      ItemData.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static ItemData Deserialize(byte[] buffer)
    {
      ItemData instance = new ItemData();
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static ItemData Deserialize(byte[] buffer, ItemData instance)
    {
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static ItemData Deserialize(System.IO.Stream stream, ItemData instance)
    {
      // The list is created only when null, so merging into an instance that already has items
      // appends to it rather than replacing it.
      if(instance.Items==null)
        instance.Items = new System.Collections.Generic.List<Msg.Item>();
      while (true){
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte){
          case 10:
            // Each occurrence of key 10 adds one Item, so the list keeps wire order and can
            // contain duplicates.
            instance.Items.Add(Msg.Item.DeserializeLengthDelimited(stream));
            instance.hasItems=true;
            continue;
        }
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        if (field == 0)
          throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static ItemData DeserializeLengthDelimited(System.IO.Stream stream, ItemData instance)
    {
      // The list is set up before the length prefix is read, so an empty bounded region still
      // yields an empty list with hasItems false.
      if(instance.Items==null)
        instance.Items = new System.Collections.Generic.List<Msg.Item>();
      long limit = (long) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit){
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte){
          case 10:
            instance.Items.Add(Msg.Item.DeserializeLengthDelimited(stream));
            instance.hasItems=true;
            continue;
        }
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        if (field == 0)
          throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      if (stream.Position != limit)
        throw new System.InvalidOperationException("Read past max limit");
      return instance;
    }

    /// <summary>
    /// A null or empty list writes nothing, so such a message serializes to zero bytes. Reading
    /// zero bytes back gives an empty list, not null.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, ItemData instance)
    {
      if (instance.Items != null) {
        foreach (Msg.Item i in instance.Items) {
          stream.WriteByte(10);
          // Each Item is serialized into a temporary stream first, because its byte length must be
          // written before its bytes.
          using (System.IO.MemoryStream ms2 = new System.IO.MemoryStream())
          {
            Msg.Item.Serialize(ms2, i);
            // GetBuffer returns the internal buffer, which can be larger than the data, so only
            // Itemsmeasure bytes are copied. For example, an Item with a null _Id and all numbers
            // zero is ten bytes of five key-and-zero pairs, so the entry goes out as 0A 0A
            // followed by those ten bytes.
            uint Itemsmeasure = (uint)ms2.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, Itemsmeasure);
            stream.Write(ms2.GetBuffer(), 0, (int)Itemsmeasure);
          }
        }
      }
    }

    public static byte[] SerializeToBytes(ItemData instance)
    {
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Null on a new instance until a Deserialize call or the caller assigns it. Serialize accepts
    /// null.
    /// </summary>
    public System.Collections.Generic.List<Msg.Item> Items { get; set; }
  }

}

namespace Msg{
  /// <summary>
  /// Same wire layout as ItemData, a repeated Item at field 1, so bytes written by either class can
  /// be read by the other.
  /// </summary>
  public class ItemChange
  {
    public const int ItemsFieldID = 1;
    public bool hasItems;
    public ItemChange() {
    }
    
    public static ItemChange Deserialize(System.IO.Stream stream)
    {
      ItemChange instance = new ItemChange();
      ItemChange.Deserialize(stream, instance);
      return instance;
    }
    
    public static ItemChange DeserializeLengthDelimited(System.IO.Stream stream)
    {
      ItemChange instance = new ItemChange();
      ItemChange.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static ItemChange Deserialize(byte[] buffer)
    {
      ItemChange instance = new ItemChange();
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Merges into the given instance, so entries in the buffer are appended after any Items it
    /// already holds.
    /// </summary>
    public static ItemChange Deserialize(byte[] buffer, ItemChange instance)
    {
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Creates the list if needed, then appends one Item for every key 10 until end of stream.
    /// Unknown keys are skipped without touching the list.
    /// </summary>
    public static ItemChange Deserialize(System.IO.Stream stream, ItemChange instance)
    {
      if(instance.Items==null)
        instance.Items = new System.Collections.Generic.List<Msg.Item>();
      while (true){
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte){
          case 10:
            instance.Items.Add(Msg.Item.DeserializeLengthDelimited(stream));
            instance.hasItems=true;
            continue;
        }
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        if (field == 0)
          throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    /// <summary>
    /// The varint prefix bounds the whole ItemChange. Each nested Item carries its own prefix that
    /// Item.DeserializeLengthDelimited checks against its own limit.
    /// </summary>
    public static ItemChange DeserializeLengthDelimited(System.IO.Stream stream, ItemChange instance)
    {
      if(instance.Items==null)
        instance.Items = new System.Collections.Generic.List<Msg.Item>();
      long limit = (long) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit){
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte){
          case 10:
            instance.Items.Add(Msg.Item.DeserializeLengthDelimited(stream));
            instance.hasItems=true;
            continue;
        }
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        if (field == 0)
          throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      if (stream.Position != limit)
        throw new System.InvalidOperationException("Read past max limit");
      return instance;
    }

    /// <summary>
    /// Writes every entry as key 10, a varint length and the Item bytes. A null entry in the list
    /// is passed straight to Item.Serialize.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, ItemChange instance)
    {
      if (instance.Items != null) {
        foreach (Msg.Item i in instance.Items) {
          stream.WriteByte(10);
          using (System.IO.MemoryStream ms2 = new System.IO.MemoryStream())
          {
            Msg.Item.Serialize(ms2, i);
            uint Itemsmeasure = (uint)ms2.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, Itemsmeasure);
            // Only the measured length is copied from the temporary buffer, so spare capacity in
            // ms2 never reaches the output.
            stream.Write(ms2.GetBuffer(), 0, (int)Itemsmeasure);
          }
        }
      }
    }

    public static byte[] SerializeToBytes(ItemChange instance)
    {
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Holds the entries in wire order. Deserialize sets hasItems once the first entry is read.
    /// </summary>
    public System.Collections.Generic.List<Msg.Item> Items { get; set; }
  }

}
