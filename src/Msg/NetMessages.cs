/*
 * Five message classes, Altar, AltarReward, BroadCast, StarBox and Rune, convert themselves to and
 * from Protocol Buffers wire bytes using the SilentOrbit ProtocolParser helpers. In each class,
 * the byte-array and new-instance Deserialize overloads all lead into Deserialize(stream,
 * instance), which reads one tag byte at a time until the stream ends. DeserializeLengthDelimited
 * first reads a varint length and stops exactly at that boundary. Serialize writes each tag byte
 * followed by its value, and SerializeToBytes collects that output into an array. AltarReward
 * nests ItemList messages, writing each with its own length prefix and reading it back through
 * ItemList.DeserializeLengthDelimited.
 */
namespace Msg
{
  
  /// <summary>
  /// Holds one string and eleven unsigned integer fields, numbered 1 to 12 on the wire, with one
  /// has flag per field recording whether any read into this instance saw that field.
  /// </summary>
  public  class Altar
  {
    
    public Altar() {}

        /// <summary>
        /// Each constant is the field number used inside the tag bytes below. A tag byte is the
        /// field number shifted left three bits, ORed with the wire type, so field 2 with varint
        /// type 0 gives 2*8+0 = 16, and field 1 with length-delimited type 2 gives 1*8+2 = 10. The
        /// switch cases use literal tag bytes, not these constants, so changing a number here must
        /// be matched there by hand.
        /// </summary>
        public const int _IdFieldID = 1;
        public const int PlayerIdFieldID = 2;
        public const int SidFieldID = 3;
        public const int NormalStateFieldID = 4;
        public const int NormalTimeFieldID = 5;
        public const int HighStateFieldID = 6;
        public const int HighTimeFieldID = 7;
        public const int NumFieldID = 8;
        public const int FreeNumFieldID = 9;
        public const int SilverPrizeFieldID = 10;
        public const int GoldPrizeFieldID = 11;
        public const int NormalNumFieldID = 12;
    
    /// <summary>
    /// Only the Deserialize methods set these flags, and only ever to true; nothing clears them.
    /// Serialize writes every integer field whether or not its flag is set, so after serializing
    /// and reading back, all eleven integer flags are true, even for fields left at zero.
    /// </summary>
    public bool has_Id;
    
    public bool hasPlayerId;
    
    
    public bool hasSid;
    
    
    public bool hasNormalState;
    
    
    public bool hasNormalTime;
    
    
    public bool hasHighState;
    
    
    public bool hasHighTime;
    
    
    public bool hasNum;
    
    
    public bool hasFreeNum;
    
    
    public bool hasSilverPrize;
    
    
    public bool hasGoldPrize;
    
    
    public bool hasNormalNum;
    /// <summary>
    /// Reads from the stream's current position to its end into a fresh instance, so the stream
    /// must hold exactly one message with nothing after it; any trailing bytes would be parsed as
    /// more fields.
    /// </summary>
    public static Altar Deserialize(System.IO.Stream stream)
    {
        var instance = new Altar();
        Deserialize(stream, instance);
        return instance;
    }
    
    /// <summary>
    /// Reads one message prefixed by its varint length into a fresh instance, leaving the stream
    /// just after it so further messages can follow.
    /// </summary>
    public static Altar DeserializeLengthDelimited(System.IO.Stream stream)
    {
        var instance = new Altar();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }
    
    /// <summary>
    /// Wraps the whole buffer in a MemoryStream, so every byte of the array is treated as part of
    /// one message; MemoryStream throws ArgumentNullException for a null buffer.
    /// </summary>
    public static Altar Deserialize(byte[] buffer)
    {
        var instance = new Altar();
        using(var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }

        /// <summary>
        /// Fills an existing instance rather than a new one: fields present in the buffer overwrite
        /// its values, while absent fields keep whatever the instance held before, along with their
        /// has flags.
        /// </summary>
        public static Altar Deserialize(byte[] buffer, Altar instance)
        {
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Core reader. It matches each known field's tag byte with a literal case, reads the value
        /// with the matching ProtocolParser call and sets the has flag. A field that appears twice
        /// keeps the last value read. The loop has no exit other than end of stream or an
        /// exception, so the stream must end where the message ends.
        /// </summary>
        public static Altar Deserialize(System.IO.Stream stream, Altar instance)
    {
        while (true)
        {
            // ReadByte returns 0 to 255 for a byte and -1 at end of stream; -1 matches no case and
            // falls through to default.
            int t = stream.ReadByte();
            switch (t)
            {
                // Tag 10 is field 1 with wire type 2, a length-prefixed UTF-8 string read by
                // ReadString.
                case 10:
                    instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                    instance.has_Id = true;
                    continue;
                // Tags 16 through 96 in steps of 8 are fields 2 through 12 with wire type 0, each
                // read as a varint into a uint.
                case 16:
                    instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasPlayerId = true;
                    continue;
                case 24:
                    instance.Sid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasSid = true;
                    continue;
                case 32:
                    instance.NormalState = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasNormalState = true;
                    continue;
                case 40:
                    instance.NormalTime = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasNormalTime = true;
                    continue;
                case 48:
                    instance.HighState = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasHighState = true;
                    continue;
                case 56:
                    instance.HighTime = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasHighTime = true;
                    continue;
                case 64:
                    instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasNum = true;
                    continue;
                case 72:
                    instance.FreeNum = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasFreeNum = true;
                    continue;
                case 80:
                    instance.SilverPrize = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasSilverPrize = true;
                    continue;
                case 88:
                    instance.GoldPrize = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasGoldPrize = true;
                    continue;
                case 96:
                    instance.NormalNum = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasNormalNum = true;
                    continue;
                default:
                    // End of stream between fields is the normal finish for this unbounded reader;
                    // end of stream in the middle of a value is left to the ProtocolParser read
                    // that hits it.
                    if (t == -1)
                    {
                        return instance;
                    }
                    
                    // Any other byte starts the key of a field this class does not list, or a
                    // listed field with an unexpected wire type. ReadKey decodes the full key and
                    // takes further bytes from the stream when the first byte's high bit marks a
                    // multi-byte varint.
                    SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)t, stream);
                    uint field = key.Field;
                    // Field number 0 is not allowed in the wire format, so a key that decodes to
                    // it means the bytes are misaligned or are not a message of this shape;
                    // reading stops with an IOException instead of skipping.
                    if (field == 0)
                        throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                    
                    // SkipKey moves past the unknown field's value according to its wire type, so
                    // data carrying extra fields still reads; the skipped value is discarded and
                    // not kept on the instance.
                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
        }
    
    /// <summary>
    /// Bounded reader for a message embedded among other data. It reads the varint length, then
    /// parses fields until the stream position reaches the start plus that length. The stream must
    /// support Position, as MemoryStream does.
    /// </summary>
    public static Altar DeserializeLengthDelimited(System.IO.Stream stream, Altar instance)
    {
        // Worked example: with the length byte 5 at position 0, ReadUInt32 leaves Position at 1,
        // so limit becomes 1 + 5 = 6 and fields are read from bytes 1 to 5.
        long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
        limit += stream.Position;
        while (true)
        {
            // The check runs only before each tag, so a field whose value runs across the limit is
            // read in full first; the next pass then finds Position past the limit and throws
            // InvalidOperationException. Landing exactly on the limit ends the loop normally, and
            // a declared length of 0 reads no fields at all.
            if (stream.Position >= limit)
            {
                if (stream.Position==limit)
                    break;
                else
                    throw new System.InvalidOperationException("Read past max limit");
            }
            // The cases below repeat the unbounded reader case for case, so a change to one
            // field's tag must be made in both switches.
            int t = stream.ReadByte();
            switch (t)
            {
                case 10:
                    instance._Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                    instance.has_Id = true;
                    continue;
                case 16:
                    instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasPlayerId = true;
                    continue;
                case 24:
                    instance.Sid = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasSid = true;
                    continue;
                case 32:
                    instance.NormalState = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasNormalState = true;
                    continue;
                case 40:
                    instance.NormalTime = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasNormalTime = true;
                    continue;
                case 48:
                    instance.HighState = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasHighState = true;
                    continue;
                case 56:
                    instance.HighTime = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasHighTime = true;
                    continue;
                case 64:
                    instance.Num = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasNum = true;
                    continue;
                case 72:
                    instance.FreeNum = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasFreeNum = true;
                    continue;
                case 80:
                    instance.SilverPrize = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasSilverPrize = true;
                    continue;
                case 88:
                    instance.GoldPrize = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasGoldPrize = true;
                    continue;
                case 96:
                    instance.NormalNum = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasNormalNum = true;
                    continue;
                default:
                    // Unlike the unbounded reader, end of stream here means the data ran out
                    // before the declared length was used up, so it is an error.
                    if (t == -1)
                        throw new System.IO.EndOfStreamException();
                    
                    SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)t, stream);
                    uint field = key.Field;
                    if (field == 0)
                        throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                    
                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
            
            // Reached only through the break taken when Position equals the limit.
            return instance;
        }
    /// <summary>
    /// Writes fields in field-number order. The string is written only when it is non-null, but all
    /// eleven integers are written every time, including zeros, without checking the has flags, so
    /// the output never gets shorter for default values.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, Altar instance)
    {
        // A null _Id emits nothing; an empty string still emits tag 10 followed by a zero length.
        if (instance._Id != null)
        {
            stream.WriteByte(10);
            // The string goes out as its UTF-8 bytes through WriteBytes, which puts the byte count
            // in front of them, matching what ReadString expects.
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance._Id));
        }
        
        // Worked example: PlayerId 300 is written as 16, then the varint 0xAC 0x02. The low seven
        // bits of 300 are 44, which with the continuation bit set gives 44 + 128 = 172 = 0xAC, and
        // the remaining value is 2.
        stream.WriteByte(16);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.PlayerId);
        
        stream.WriteByte(24);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.Sid);
        
        stream.WriteByte(32);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.NormalState);
        
        stream.WriteByte(40);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.NormalTime);
        
        stream.WriteByte(48);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.HighState);
        
        stream.WriteByte(56);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.HighTime);
        
        stream.WriteByte(64);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.Num);
        
        stream.WriteByte(72);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.FreeNum);
        
        stream.WriteByte(80);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.SilverPrize);
        
        stream.WriteByte(88);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.GoldPrize);
        
        stream.WriteByte(96);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.NormalNum);
    }
    
    /// <summary>
    /// Serializes into a MemoryStream and returns ToArray, which copies only the bytes written. The
    /// result has no length prefix, so it pairs with Deserialize(byte[]), not with
    /// DeserializeLengthDelimited.
    /// </summary>
    public static byte[] SerializeToBytes(Altar instance)
    {
        using (var ms = new System.IO.MemoryStream())
        {
            Serialize(ms, instance);
            return ms.ToArray();
        }
    }
    /// <summary>
    /// Null until set or read; Serialize skips it while it is null.
    /// </summary>
    public string _Id { get; set; }
    
    public uint PlayerId { get; set; }
    
    public uint Sid { get; set; }
    
    public uint NormalState { get; set; }
    
    public uint NormalTime { get; set; }
    
    public uint HighState { get; set; }
    
    public uint HighTime { get; set; }
    
    public uint Num { get; set; }
    
    public uint FreeNum { get; set; }
    
    public uint SilverPrize { get; set; }
    
    public uint GoldPrize { get; set; }
    
    public uint NormalNum { get; set; }
  }
  
  /// <summary>
  /// Holds two unsigned integers and a repeated list of nested ItemList messages.
  /// </summary>
  public  class AltarReward
  {
    
    public AltarReward() {}
    
    
    /// <summary>
    /// Field numbers 1 to 3 match tags 8, 16 and 26 in the readers and Serialize below.
    /// </summary>
    public const int TypeFieldID = 1;

    public bool hasType;
    
    
    public const int PayFieldID = 2;

    public bool hasPay;
    
    
    public const int ItemsFieldID = 3;

    /// <summary>
    /// Set by a read that finds at least one item; a read with no items leaves the flag unchanged.
    /// </summary>
    public bool hasItems;
    public static AltarReward Deserialize(System.IO.Stream stream)
    {
        var instance = new AltarReward();
        Deserialize(stream, instance);
        return instance;
    }
    
    public static AltarReward DeserializeLengthDelimited(System.IO.Stream stream)
    {
        var instance = new AltarReward();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }
    
    public static AltarReward Deserialize(byte[] buffer)
    {
        var instance = new AltarReward();
        using(var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }

        public static AltarReward Deserialize(byte[] buffer, AltarReward instance)
        {
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Unbounded reader like the ones in the other classes, with one difference: items
        /// accumulate. Each tag 26 appends to Items, and items already in the list before the call
        /// stay there, so reading into a reused instance adds to its old contents instead of
        /// replacing them.
        /// </summary>
        public static AltarReward Deserialize(System.IO.Stream stream, AltarReward instance)
    {
        // Ensures there is a list to append to, because a freshly constructed instance leaves
        // Items null.
        if (instance.Items == null)
        {
            instance.Items = new System.Collections.Generic.List<ItemList>();
        }
        while (true)
        {
            int t = stream.ReadByte();
            switch (t)
            {
                case 8:
                    instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasType = true;
                    continue;
                case 16:
                    instance.Pay = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasPay = true;
                    continue;
                // Tag 26 is field 3 with wire type 2. ItemList.DeserializeLengthDelimited consumes
                // the item's own length prefix and reads only that many bytes, so the next tag of
                // this message is read from the right place. Each item becomes a new object.
                case 26:
                    instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
                    instance.hasItems = true;
                    continue;
                default:
                    if (t == -1)
                    {
                        return instance;
                    }
                    
                    SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)t, stream);
                    uint field = key.Field;
                    if (field == 0)
                        throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                    
                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
        }
    
    public static AltarReward DeserializeLengthDelimited(System.IO.Stream stream, AltarReward instance)
    {
        // Same list setup as in the unbounded reader, done before the length is read.
        if (instance.Items == null)
        {
            instance.Items = new System.Collections.Generic.List<ItemList>();
        }
        // The limit covers the whole reward, nested items included; each item's own inner limit
        // lies inside it.
        long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
        limit += stream.Position;
        while (true)
        {
            if (stream.Position >= limit)
            {
                if (stream.Position==limit)
                    break;
                else
                    throw new System.InvalidOperationException("Read past max limit");
            }
            int t = stream.ReadByte();
            switch (t)
            {
                case 8:
                    instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasType = true;
                    continue;
                case 16:
                    instance.Pay = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasPay = true;
                    continue;
                case 26:
                    instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
                    instance.hasItems = true;
                    continue;
                default:
                    if (t == -1)
                        throw new System.IO.EndOfStreamException();
                    
                    SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)t, stream);
                    uint field = key.Field;
                    if (field == 0)
                        throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                    
                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
            
            return instance;
        }
    /// <summary>
    /// Writes Type and Pay unconditionally, then one tag-26 entry per item in list order. A null or
    /// empty Items writes nothing for field 3, and either one reads back as an empty list.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, AltarReward instance)
    {
        stream.WriteByte(8);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.Type);
        
        stream.WriteByte(16);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.Pay);
        if (instance.Items != null)
        {
            foreach (var element in instance.Items)
            {
                stream.WriteByte(26);
                // Each item is first written to its own MemoryStream, because its byte length must
                // be written before its bytes and is only known after serializing it.
                using (var msElement = new System.IO.MemoryStream())
                {
                    ItemList.Serialize(msElement, element);
                    // Worked example: an item that serializes to 7 bytes produces 26, then 7, then
                    // those 7 bytes in the outer stream.
                    uint length = (uint) msElement.Length;
                    SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
                    // GetBuffer returns the stream's internal array, which can be longer than the
                    // data written; copying only length bytes keeps the unused tail out of the
                    // output. The buffer is used before the using block disposes the stream.
                    stream.Write(msElement.GetBuffer(), 0, (int)length);
                }
            }
        }
    }
    
    /// <summary>
    /// Collects the reward's bytes, nested items included, with no outer length prefix.
    /// </summary>
    public static byte[] SerializeToBytes(AltarReward instance)
    {
        using (var ms = new System.IO.MemoryStream())
        {
            Serialize(ms, instance);
            return ms.ToArray();
        }
    }
    public uint Type { get; set; }
    
    public uint Pay { get; set; }
    
    /// <summary>
    /// Null on a new instance; both Deserialize overloads that take an instance replace null with
    /// an empty list before reading.
    /// </summary>
    public System.Collections.Generic.List<ItemList> Items { get; set; }
  }
  
  /// <summary>
  /// Holds two unsigned integers and three strings; the strings are fields 2, 4 and 5 and may be
  /// absent on the wire.
  /// </summary>
  public  class BroadCast
  {
    
    public BroadCast() {}
    
    
    public const int TypeFieldID = 1;
    public bool hasType;
    
    
    public const int ContentFieldID = 2;
    public bool hasContent;
    
    
    public const int ShowTypeFieldID = 3;
    public bool hasShowType;
    
    
    public const int ColorFieldID = 4;
    public bool hasColor;
    
    
    public const int LinkFieldID = 5;
    public bool hasLink;
    public static BroadCast Deserialize(System.IO.Stream stream)
    {
        var instance = new BroadCast();
        Deserialize(stream, instance);
        return instance;
    }
    
    public static BroadCast DeserializeLengthDelimited(System.IO.Stream stream)
    {
        var instance = new BroadCast();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }
    
    public static BroadCast Deserialize(byte[] buffer)
    {
        var instance = new BroadCast();
        using(var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }

        public static BroadCast Deserialize(byte[] buffer, BroadCast instance)
        {
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Tags 18, 34 and 42 are fields 2, 4 and 5 with wire type 2, read as strings; tags 8 and
        /// 24 are varint fields 1 and 3. Properties missing from the bytes keep whatever the
        /// instance already held.
        /// </summary>
        public static BroadCast Deserialize(System.IO.Stream stream, BroadCast instance)
    {
        while (true)
        {
            int t = stream.ReadByte();
            switch (t)
            {
                case 8:
                    instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasType = true;
                    continue;
                case 18:
                    instance.Content = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                    instance.hasContent = true;
                    continue;
                case 24:
                    instance.ShowType = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasShowType = true;
                    continue;
                case 34:
                    instance.Color = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                    instance.hasColor = true;
                    continue;
                case 42:
                    instance.Link = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                    instance.hasLink = true;
                    continue;
                default:
                    if (t == -1)
                    {
                        return instance;
                    }
                    
                    SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)t, stream);
                    uint field = key.Field;
                    if (field == 0)
                        throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                    
                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
        }
    
    public static BroadCast DeserializeLengthDelimited(System.IO.Stream stream, BroadCast instance)
    {
        // The limit check that follows behaves as in Altar, throwing on overrun and on end of
        // stream before the limit is reached.
        long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
        limit += stream.Position;
        while (true)
        {
            if (stream.Position >= limit)
            {
                if (stream.Position==limit)
                    break;
                else
                    throw new System.InvalidOperationException("Read past max limit");
            }
            int t = stream.ReadByte();
            switch (t)
            {
                case 8:
                    instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasType = true;
                    continue;
                case 18:
                    instance.Content = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                    instance.hasContent = true;
                    continue;
                case 24:
                    instance.ShowType = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasShowType = true;
                    continue;
                case 34:
                    instance.Color = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                    instance.hasColor = true;
                    continue;
                case 42:
                    instance.Link = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                    instance.hasLink = true;
                    continue;
                default:
                    if (t == -1)
                        throw new System.IO.EndOfStreamException();
                    
                    SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)t, stream);
                    uint field = key.Field;
                    if (field == 0)
                        throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                    
                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
            
            return instance;
        }
    /// <summary>
    /// Type and ShowType are always written, while each string is written only when it is non-null.
    /// A null string therefore looks like an absent field to a reader, which leaves the property
    /// null and its has flag false on a fresh instance.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, BroadCast instance)
    {
        stream.WriteByte(8);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.Type);
        if (instance.Content != null)
        {
            // Worked example: Content "hi" writes 18, the length 2, then the two UTF-8 bytes of
            // the text.
            stream.WriteByte(18);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Content));
        }
        
        stream.WriteByte(24);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.ShowType);
        if (instance.Color != null)
        {
            stream.WriteByte(34);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Color));
        }
        
        // Link, field 5, comes last, so the output stays in field-number order.
        if (instance.Link != null)
        {
            stream.WriteByte(42);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Link));
        }
    }
    
    public static byte[] SerializeToBytes(BroadCast instance)
    {
        using (var ms = new System.IO.MemoryStream())
        {
            Serialize(ms, instance);
            return ms.ToArray();
        }
    }
    public uint Type { get; set; }
    
    public string Content { get; set; }
    
    public uint ShowType { get; set; }
    
    public string Color { get; set; }
    
    public string Link { get; set; }
  }
  
  /// <summary>
  /// Holds two unsigned integers, Id as field 1 and Num as field 2.
  /// </summary>
  public  class StarBox
  {
    
    public StarBox() {}
    
    
    public const int IdFieldID = 1;
    public bool hasId;
    
    
    public const int NumFieldID = 2;
    public bool hasNum;
    public static StarBox Deserialize(System.IO.Stream stream)
    {
        var instance = new StarBox();
        Deserialize(stream, instance);
        return instance;
    }
    
    public static StarBox DeserializeLengthDelimited(System.IO.Stream stream)
    {
        var instance = new StarBox();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }
    
    public static StarBox Deserialize(byte[] buffer)
    {
        var instance = new StarBox();
        using(var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }

        public static StarBox Deserialize(byte[] buffer, StarBox instance)
        {
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads tag 8 into Id and tag 16 into Num until end of stream; any other field is skipped.
        /// </summary>
        public static StarBox Deserialize(System.IO.Stream stream, StarBox instance)
    {
        while (true)
        {
            int t = stream.ReadByte();
            switch (t)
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
                    if (t == -1)
                    {
                        return instance;
                    }
                    
                    SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)t, stream);
                    uint field = key.Field;
                    if (field == 0)
                        throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                    
                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
        }
    
    /// <summary>
    /// Bounded read of one StarBox, stopping exactly at the declared length.
    /// </summary>
    public static StarBox DeserializeLengthDelimited(System.IO.Stream stream, StarBox instance)
    {
        long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
        limit += stream.Position;
        while (true)
        {
            if (stream.Position >= limit)
            {
                if (stream.Position==limit)
                    break;
                else
                    throw new System.InvalidOperationException("Read past max limit");
            }
            int t = stream.ReadByte();
            switch (t)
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
                    if (t == -1)
                        throw new System.IO.EndOfStreamException();
                    
                    SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)t, stream);
                    uint field = key.Field;
                    if (field == 0)
                        throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                    
                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
            
            return instance;
        }
    /// <summary>
    /// Always writes both fields. Worked example: Id 1 and Num 2 give the four bytes 8, 1, 16, 2;
    /// values of 128 or more take more than one varint byte each.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, StarBox instance)
    {
        stream.WriteByte(8);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.Id);
        
        stream.WriteByte(16);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.Num);
    }
    
    public static byte[] SerializeToBytes(StarBox instance)
    {
        using (var ms = new System.IO.MemoryStream())
        {
            Serialize(ms, instance);
            return ms.ToArray();
        }
    }
    public uint Id { get; set; }
    
    public uint Num { get; set; }
  }
  
  /// <summary>
  /// Holds two unsigned integers, Slot as field 1 and Id as field 2; the order differs from
  /// StarBox, where Id is field 1.
  /// </summary>
  public  class Rune
  {
    
    public Rune() {}
    
    
    public const int SlotFieldID = 1;
    public bool hasSlot;
    
    
    public const int IdFieldID = 2;
    public bool hasId;
    public static Rune Deserialize(System.IO.Stream stream)
    {
        var instance = new Rune();
        Deserialize(stream, instance);
        return instance;
    }
    
    public static Rune DeserializeLengthDelimited(System.IO.Stream stream)
    {
        var instance = new Rune();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }
    
    public static Rune Deserialize(byte[] buffer)
    {
        var instance = new Rune();
        using(var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }

        public static Rune Deserialize(byte[] buffer, Rune instance)
        {
            using(var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Tag 8 fills Slot and tag 16 fills Id; both are one-byte tags, so ReadKey is reached only
        /// for unknown fields or unexpected wire types.
        /// </summary>
        public static Rune Deserialize(System.IO.Stream stream, Rune instance)
    {
        while (true)
        {
            int t = stream.ReadByte();
            switch (t)
            {
                case 8:
                    instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasSlot = true;
                    continue;
                case 16:
                    instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasId = true;
                    continue;
                default:
                    if (t == -1)
                    {
                        return instance;
                    }
                    
                    SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)t, stream);
                    uint field = key.Field;
                    if (field == 0)
                        throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                    
                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
        }
    
    /// <summary>
    /// Bounded read of one Rune; end of stream before the limit throws EndOfStreamException, and an
    /// overrun throws InvalidOperationException.
    /// </summary>
    public static Rune DeserializeLengthDelimited(System.IO.Stream stream, Rune instance)
    {
        long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
        limit += stream.Position;
        while (true)
        {
            if (stream.Position >= limit)
            {
                if (stream.Position==limit)
                    break;
                else
                    throw new System.InvalidOperationException("Read past max limit");
            }
            int t = stream.ReadByte();
            switch (t)
            {
                case 8:
                    instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasSlot = true;
                    continue;
                case 16:
                    instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasId = true;
                    continue;
                default:
                    if (t == -1)
                        throw new System.IO.EndOfStreamException();
                    
                    SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)t, stream);
                    uint field = key.Field;
                    if (field == 0)
                        throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                    
                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
            
            return instance;
        }
    /// <summary>
    /// Both fields are written even when zero, so a default Rune serializes to 8, 0, 16, 0 and
    /// reads back with hasSlot and hasId both true.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, Rune instance)
    {
        stream.WriteByte(8);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.Slot);
        
        stream.WriteByte(16);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) instance.Id);
    }
    
    /// <summary>
    /// Returns just those bytes, with no length prefix, for use with Deserialize(byte[]).
    /// </summary>
    public static byte[] SerializeToBytes(Rune instance)
    {
        using (var ms = new System.IO.MemoryStream())
        {
            Serialize(ms, instance);
            return ms.ToArray();
        }
    }
    public uint Slot { get; set; }
    
    public uint Id { get; set; }
  }
}
