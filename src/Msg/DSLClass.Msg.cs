/*
 * Defines four message types (Property, JewelSlot, Jewel and Hero) that read and write themselves
 * in the protocol-buffer wire format through the SilentOrbit ProtocolParser helpers. Each type has
 * the same set of static entry points. The byte[] and parameterless overloads create or wrap what
 * they need and pass it on to a Deserialize(stream, instance) loop or a
 * DeserializeLengthDelimited(stream, instance) loop, and those loops fill the instance field by
 * field. Jewel nests JewelSlot and Property messages as length-prefixed blocks: it calls their
 * DeserializeLengthDelimited when reading and their Serialize into a scratch MemoryStream when
 * writing. Hero mixes varint, string and 32-bit float fields, and it reads and writes the float
 * through a BinaryReader or BinaryWriter on the same stream.
 */
namespace Msg {
  
  /// <summary>
  /// Holds eleven uint values numbered 1 to 11, each with a public has-flag. The deserializers set
  /// a has-flag to true only when that field's key appears in the input and never reset it to
  /// false. Serialize ignores the flags and writes all eleven fields.
  /// </summary>
  public class Property {
    
    public Property() {}
    
    private uint _Con;
    /// <summary>
    /// The field number combines with wire type 0 (varint) to form the one-byte key matched below:
    /// 1 &lt;&lt; 3 | 0 = 8 for Con, and likewise up to 11 &lt;&lt; 3 | 0 = 88 for Pen.
    /// </summary>
    public const int ConFieldID = 1;
    public bool hasCon;
    public uint Con {
      get { return this._Con; }
      set { this._Con = value; }
    }
    
    private uint _Attack;
    public const int AttackFieldID = 2;
    public bool hasAttack;
    public uint Attack {
      get { return this._Attack; }
      set { this._Attack = value; }
    }
    
    private uint _Phydef;
    public const int PhydefFieldID = 3;
    public bool hasPhydef;
    public uint Phydef {
      get { return this._Phydef; }
      set { this._Phydef = value; }
    }
    
    private uint _Magdef;
    public const int MagdefFieldID = 4;
    public bool hasMagdef;
    public uint Magdef {
      get { return this._Magdef; }
      set { this._Magdef = value; }
    }
    
    private uint _Hit;
    public const int HitFieldID = 5;
    public bool hasHit;
    public uint Hit {
      get { return this._Hit; }
      set { this._Hit = value; }
    }
    
    private uint _Rat;
    public const int RatFieldID = 6;
    public bool hasRat;
    public uint Rat {
      get { return this._Rat; }
      set { this._Rat = value; }
    }
    
    private uint _Cri;
    public const int CriFieldID = 7;
    public bool hasCri;
    public uint Cri {
      get { return this._Cri; }
      set { this._Cri = value; }
    }
    
    private uint _Criadd;
    public const int CriaddFieldID = 8;
    public bool hasCriadd;
    public uint Criadd {
      get { return this._Criadd; }
      set { this._Criadd = value; }
    }
    
    private uint _Res;
    public const int ResFieldID = 9;
    public bool hasRes;
    public uint Res {
      get { return this._Res; }
      set { this._Res = value; }
    }
    
    private uint _Blo;
    public const int BloFieldID = 10;
    public bool hasBlo;
    public uint Blo {
      get { return this._Blo; }
      set { this._Blo = value; }
    }
    
    private uint _Pen;
    public const int PenFieldID = 11;
    public bool hasPen;
    public uint Pen {
      get { return this._Pen; }
      set { this._Pen = value; }
    }
    
    /// <summary>
    /// Reads keys until the stream reports end of data, so it consumes everything left in the
    /// stream. A Property embedded inside another message has to go through
    /// DeserializeLengthDelimited instead.
    /// </summary>
    public static Msg.Property Deserialize(global::System.IO.Stream stream) {
      Msg.Property instance = new Msg.Property();
      return Msg.Property.Deserialize(stream, instance);
    }
    
    /// <summary>
    /// Expects a varint byte count in front of the fields. The overload it calls stops at that
    /// count, so the bytes after it stay unread for the caller.
    /// </summary>
    public static Msg.Property DeserializeLengthDelimited(global::System.IO.Stream stream) {
      Msg.Property instance = new Msg.Property();
      Msg.Property.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    /// <summary>
    /// Wraps the whole buffer in a MemoryStream, so every byte of the buffer is parsed as fields of
    /// this one message.
    /// </summary>
    public static Msg.Property Deserialize(byte[] buffer) {
      Msg.Property instance = new Msg.Property();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        return Msg.Property.Deserialize(ms, instance);
      }
    }

    /// <summary>
    /// Merges into an existing instance. Fields whose keys are absent from the buffer keep their
    /// previous values and has-flags.
    /// </summary>
    public static Msg.Property Deserialize(byte[] buffer, Msg.Property instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        return Msg.Property.Deserialize(ms, instance);
      }
    }
    
    /// <summary>
    /// A field key that appears twice overwrites the earlier value, so the last occurrence wins.
    /// Reading ends only when ReadByte returns -1. A stream that never ends, such as an open
    /// network stream, therefore blocks this loop.
    /// </summary>
    public static Msg.Property Deserialize(global::System.IO.Stream stream, Msg.Property instance) {
      while (true)
      {
        // Each known key fits in a single byte, because keys below 128 are one-byte varints. This
        // lets the switch match on the raw byte before any full key decoding.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }
        switch (keyByte) {
          case 8:
            // ReadUInt32 decodes a varint of one or more bytes. For example, the bytes AC 02 give
            // 0x2C + (0x02 << 7) = 44 + 256 = 300.
            instance.Con = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasCon = true;
            continue;
          case 16:
            instance.Attack = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasAttack = true;
            continue;
          case 24:
            instance.Phydef = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPhydef = true;
            continue;
          case 32:
            instance.Magdef = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasMagdef = true;
            continue;
          case 40:
            instance.Hit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasHit = true;
            continue;
          case 48:
            instance.Rat = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasRat = true;
            continue;
          case 56:
            instance.Cri = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasCri = true;
            continue;
          case 64:
            instance.Criadd = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasCriadd = true;
            continue;
          case 72:
            instance.Res = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasRes = true;
            continue;
          case 80:
            instance.Blo = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasBlo = true;
            continue;
          case 88:
            instance.Pen = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPen = true;
            continue;
          // Any byte not listed above lands here. That covers known field numbers sent with an
          // unexpected wire type, unknown fields, and keys of 128 or more, whose varint continues
          // into further bytes.
          default:
            // Passes the byte that was already read as the first byte, so that ReadKey can finish
            // decoding a multi-byte key and split it into field number and wire type.
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            // A field number of 0 cannot appear in valid input. Reaching it usually means the
            // stream position has drifted into the middle of a value.
            if (field == 0) {
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            }
            // Skips the unknown field's value according to its wire type. The value is discarded
            // rather than stored, so a Serialize after a Deserialize drops unknown fields.
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }

      return instance;
    }

    /// <summary>
    /// Reads the length prefix first. Parsing then stops exactly at the end of this block, which
    /// lets several blocks sit one after another in the same stream.
    /// </summary>
    public static Msg.Property DeserializeLengthDelimited(global::System.IO.Stream stream, Msg.Property instance) {
      // The length is read as a varint and added to the current position to give an absolute end
      // offset. For example, a prefix of 4 read up to position 10 gives a limit of 14. Using
      // Position requires a stream that supports it, such as a MemoryStream.
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // Checked before every key. Landing exactly on the limit ends the message normally.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit) {
            break;
          } else {
            // The position can pass the limit when the last field's value ran past the declared
            // length. That means the prefix and the contents disagree, so the method throws
            // instead of returning a partial message.
            throw new global::System.InvalidOperationException("Read past max limit");
          }
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          // Unlike the plain Deserialize, running out of stream before the limit is an error,
          // because the prefix promised more bytes.
          throw new global::System.IO.EndOfStreamException();
        }
        switch (keyByte) {
          case 8:
            instance.Con = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasCon = true;
            continue;
          case 16:
            instance.Attack = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasAttack = true;
            continue;
          case 24:
            instance.Phydef = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPhydef = true;
            continue;
          case 32:
            instance.Magdef = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasMagdef = true;
            continue;
          case 40:
            instance.Hit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasHit = true;
            continue;
          case 48:
            instance.Rat = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasRat = true;
            continue;
          case 56:
            instance.Cri = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasCri = true;
            continue;
          case 64:
            instance.Criadd = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasCriadd = true;
            continue;
          case 72:
            instance.Res = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasRes = true;
            continue;
          case 80:
            instance.Blo = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasBlo = true;
            continue;
          case 88:
            instance.Pen = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPen = true;
            continue;
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0) {
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            }
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }

      return instance;
    }

    /// <summary>
    /// Writes all eleven fields in field-number order whatever their has-flags say, so a zero is
    /// still sent. For example, Con = 0 comes out as the two bytes 08 00. A null instance throws
    /// when its first property is read.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, Msg.Property instance) {
      stream.WriteByte(8);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Con);
      
      stream.WriteByte(16);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Attack);
      
      stream.WriteByte(24);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Phydef);
      
      stream.WriteByte(32);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Magdef);
      
      stream.WriteByte(40);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Hit);
      
      stream.WriteByte(48);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Rat);
      
      stream.WriteByte(56);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Cri);
      
      stream.WriteByte(64);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Criadd);
      
      stream.WriteByte(72);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Res);
      
      stream.WriteByte(80);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Blo);
      
      stream.WriteByte(88);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Pen);
    }
    
    /// <summary>
    /// ToArray copies only the bytes that were written. For a Property that is at least 22 bytes,
    /// since each of the eleven fields takes one key byte and at least one value byte.
    /// </summary>
    public static byte[] SerializeToBytes(Msg.Property instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
      {
        Msg.Property.Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }
  
  /// <summary>
  /// Two varint fields: Slot with key 8 (field 1) and Id with key 16 (field 2). The methods follow
  /// the same read, skip and write rules as Property.
  /// </summary>
  public class JewelSlot {
    
    public JewelSlot() {}
    
    private uint _Slot;
    public const int SlotFieldID = 1;
    public bool hasSlot;
    public uint Slot {
      get { return this._Slot; }
      set { this._Slot = value; }
    }
    
    private uint _Id;
    public const int IdFieldID = 2;
    public bool hasId;
    public uint Id {
      get { return this._Id; }
      set { this._Id = value; }
    }
    
    public static Msg.JewelSlot Deserialize(global::System.IO.Stream stream) {
      Msg.JewelSlot instance = new Msg.JewelSlot();
      return Msg.JewelSlot.Deserialize(stream, instance);
    }
    
    public static Msg.JewelSlot DeserializeLengthDelimited(global::System.IO.Stream stream) {
      Msg.JewelSlot instance = new Msg.JewelSlot();
      Msg.JewelSlot.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static Msg.JewelSlot Deserialize(byte[] buffer) {
      Msg.JewelSlot instance = new Msg.JewelSlot();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        return Msg.JewelSlot.Deserialize(ms, instance);
      }
    }

    public static Msg.JewelSlot Deserialize(byte[] buffer, Msg.JewelSlot instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        return Msg.JewelSlot.Deserialize(ms, instance);
      }
    }
    
    /// <summary>
    /// Reads to end of stream. Inside a Jewel, JewelSlot is reached only through
    /// DeserializeLengthDelimited, so this overload is for a buffer that holds a single slot.
    /// </summary>
    public static Msg.JewelSlot Deserialize(global::System.IO.Stream stream, Msg.JewelSlot instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }
        switch (keyByte) {
          case 8:
            instance.Slot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasSlot = true;
            continue;
          case 16:
            instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasId = true;
            continue;
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0) {
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            }
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }

      return instance;
    }

    /// <summary>
    /// Jewel.Deserialize calls this once for each key 18 it meets. The limit here confines each
    /// slot to its own block, so fields of the next slot are not mixed into this one.
    /// </summary>
    public static Msg.JewelSlot DeserializeLengthDelimited(global::System.IO.Stream stream, Msg.JewelSlot instance) {
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit) {
            break;
          } else {
            throw new global::System.InvalidOperationException("Read past max limit");
          }
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          throw new global::System.IO.EndOfStreamException();
        }
        switch (keyByte) {
          case 8:
            instance.Slot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasSlot = true;
            continue;
          case 16:
            instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasId = true;
            continue;
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0) {
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            }
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }

      return instance;
    }

    /// <summary>
    /// Writes both fields unconditionally, so a default slot encodes as 08 00 10 00.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, Msg.JewelSlot instance) {
      stream.WriteByte(8);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Slot);
      
      stream.WriteByte(16);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
    }
    
    public static byte[] SerializeToBytes(Msg.JewelSlot instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
      {
        Msg.JewelSlot.Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }
  
  /// <summary>
  /// Field 2 is a repeated list of JewelSlot and field 3 is a single nested Property. Both are
  /// length-delimited (wire type 2), which gives keys 2 &lt;&lt; 3 | 2 = 18 and 3 &lt;&lt; 3 | 2 =
  /// 26. No field 1 is defined, so a key for field 1 falls through to the skip path.
  /// </summary>
  public class Jewel {
    
    public Jewel() {}
    
    private global::System.Collections.Generic.List<Msg.JewelSlot> _Slots;
    public const int SlotsFieldID = 2;
    /// <summary>
    /// Set to true as soon as one slot has been read. It is not reset when Slots is emptied or
    /// replaced later.
    /// </summary>
    public bool hasSlots;
    public global::System.Collections.Generic.List<Msg.JewelSlot> Slots {
      get { return this._Slots; }
      set { this._Slots = value; }
    }
    
    private Msg.Property _Property;
    public const int PropertyFieldID = 3;
    public bool hasProperty;
    public Msg.Property Property {
      get { return this._Property; }
      set { this._Property = value; }
    }
    
    public static Msg.Jewel Deserialize(global::System.IO.Stream stream) {
      Msg.Jewel instance = new Msg.Jewel();
      return Msg.Jewel.Deserialize(stream, instance);
    }
    
    public static Msg.Jewel DeserializeLengthDelimited(global::System.IO.Stream stream) {
      Msg.Jewel instance = new Msg.Jewel();
      Msg.Jewel.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static Msg.Jewel Deserialize(byte[] buffer) {
      Msg.Jewel instance = new Msg.Jewel();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        return Msg.Jewel.Deserialize(ms, instance);
      }
    }

    public static Msg.Jewel Deserialize(byte[] buffer, Msg.Jewel instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        return Msg.Jewel.Deserialize(ms, instance);
      }
    }
    
    /// <summary>
    /// Creates Slots before reading, so after a call the list is never null, even when no slot key
    /// was present. An existing list is kept and appended to, so deserializing twice into one
    /// instance accumulates slots.
    /// </summary>
    public static Msg.Jewel Deserialize(global::System.IO.Stream stream, Msg.Jewel instance) {
      if (instance.Slots == null) {
        instance.Slots = new global::System.Collections.Generic.List<Msg.JewelSlot>();
      }
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }
        switch (keyByte) {
          // Each occurrence of key 18 adds one new JewelSlot, so the list order matches the order
          // in the input.
          case 18:
            instance.Slots.Add(Msg.JewelSlot.DeserializeLengthDelimited(stream));
            instance.hasSlots = true;
            continue;
          // A repeated key 26 does not replace the Property. The second block is merged into the
          // existing object, so fields missing from the later block keep their earlier values.
          case 26:
              if (instance.Property == null) {
                instance.Property = Msg.Property.DeserializeLengthDelimited(stream);
              } else {
                Msg.Property.DeserializeLengthDelimited(stream, instance.Property);
              }
            instance.hasProperty = true;
            continue;
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0) {
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            }
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }

      return instance;
    }

    /// <summary>
    /// Slots is set up before the length prefix is read, so the list exists even when the prefix is
    /// 0 and the loop exits at once.
    /// </summary>
    public static Msg.Jewel DeserializeLengthDelimited(global::System.IO.Stream stream, Msg.Jewel instance) {
      if (instance.Slots == null) {
        instance.Slots = new global::System.Collections.Generic.List<Msg.JewelSlot>();
      }
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit) {
            break;
          } else {
            throw new global::System.InvalidOperationException("Read past max limit");
          }
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          throw new global::System.IO.EndOfStreamException();
        }
        switch (keyByte) {
          case 18:
            instance.Slots.Add(Msg.JewelSlot.DeserializeLengthDelimited(stream));
            instance.hasSlots = true;
            continue;
          case 26:
              if (instance.Property == null) {
                instance.Property = Msg.Property.DeserializeLengthDelimited(stream);
              } else {
                Msg.Property.DeserializeLengthDelimited(stream, instance.Property);
              }
            instance.hasProperty = true;
            continue;
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0) {
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            }
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }

      return instance;
    }

    /// <summary>
    /// Writes each slot and then the Property as a key byte, a varint length and the nested bytes.
    /// The length has to be known before the bytes, so each nested message is first serialized into
    /// its own MemoryStream.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, Msg.Jewel instance) {
      if (instance.Slots != null) {
        // A null list writes nothing and an empty list writes nothing, so both read back as an
        // empty, non-null list.
        foreach (var i in instance.Slots) {
          stream.WriteByte(18);
          using (var ms2 = new global::System.IO.MemoryStream()) {
            Msg.JewelSlot.Serialize(ms2, i);
            // ms2.Length counts only the written bytes, while GetBuffer returns the whole internal
            // array, which may be larger. Passing finalLength2 to Write limits the copy to the
            // real message bytes. For a slot with Slot = 1 and Id = 5, the output is 12 04 08 01
            // 10 05.
            uint finalLength2 = (uint)ms2.Length;
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, finalLength2);
            stream.Write(ms2.GetBuffer(), 0, (int)finalLength2);
          }
        }
      }

      // A null Property is left out entirely, so a reader sees no key 26 and hasProperty stays
      // false. A non-null Property is always written in full, including zero fields.
      if (instance.Property != null) {
        stream.WriteByte(26);
        using (var ms3 = new global::System.IO.MemoryStream()) {
          Msg.Property.Serialize(ms3, instance.Property);
          uint finalLength3 = (uint)ms3.Length;
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, finalLength3);
          stream.Write(ms3.GetBuffer(), 0, (int)finalLength3);
        }
      }
    }
    
    public static byte[] SerializeToBytes(Msg.Jewel instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
      {
        Msg.Jewel.Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }
  
  /// <summary>
  /// Twelve fields. _Id is a string with key 10 (field 1, wire type 2). CurLife is a float with key
  /// 93 (field 11, wire type 5, a fixed four bytes). The other ten are uint varints, with keys from
  /// 16 to 80 plus 96 for field 12.
  /// </summary>
  public class Hero {
    
    public Hero() {}
    
    private string __Id;
    public const int _IdFieldID = 1;
    /// <summary>
    /// Set only when key 10 is read. Serialize decides whether to write _Id by checking for null,
    /// not by checking this flag.
    /// </summary>
    public bool has_Id;
    public string _Id {
      get { return this.__Id; }
      set { this.__Id = value; }
    }
    
    private uint _PlayerId;
    public const int PlayerIdFieldID = 2;
    public bool hasPlayerId;
    public uint PlayerId {
      get { return this._PlayerId; }
      set { this._PlayerId = value; }
    }
    
    private uint _Cid;
    public const int CidFieldID = 3;
    public bool hasCid;
    public uint Cid {
      get { return this._Cid; }
      set { this._Cid = value; }
    }
    
    private uint _ActorId;
    public const int ActorIdFieldID = 4;
    public bool hasActorId;
    public uint ActorId {
      get { return this._ActorId; }
      set { this._ActorId = value; }
    }
    
    private uint _Lv;
    public const int LvFieldID = 5;
    public bool hasLv;
    public uint Lv {
      get { return this._Lv; }
      set { this._Lv = value; }
    }
    
    private uint _Quality;
    public const int QualityFieldID = 6;
    public bool hasQuality;
    public uint Quality {
      get { return this._Quality; }
      set { this._Quality = value; }
    }
    
    private uint _Exp;
    public const int ExpFieldID = 7;
    public bool hasExp;
    public uint Exp {
      get { return this._Exp; }
      set { this._Exp = value; }
    }
    
    private uint _FightCapability;
    public const int FightCapabilityFieldID = 8;
    public bool hasFightCapability;
    public uint FightCapability {
      get { return this._FightCapability; }
      set { this._FightCapability = value; }
    }
    
    private uint _Fight;
    public const int FightFieldID = 9;
    public bool hasFight;
    public uint Fight {
      get { return this._Fight; }
      set { this._Fight = value; }
    }
    
    private uint _Sid;
    public const int SidFieldID = 10;
    public bool hasSid;
    public uint Sid {
      get { return this._Sid; }
      set { this._Sid = value; }
    }
    
    /// <summary>
    /// Stored as a four-byte IEEE single rather than a varint, so it always takes four bytes after
    /// its key, whatever its value.
    /// </summary>
    private float _CurLife;
    public const int CurLifeFieldID = 11;
    public bool hasCurLife;
    public float CurLife {
      get { return this._CurLife; }
      set { this._CurLife = value; }
    }
    
    private uint _LastTime;
    public const int LastTimeFieldID = 12;
    public bool hasLastTime;
    public uint LastTime {
      get { return this._LastTime; }
      set { this._LastTime = value; }
    }
    
    public static Msg.Hero Deserialize(global::System.IO.Stream stream) {
      Msg.Hero instance = new Msg.Hero();
      return Msg.Hero.Deserialize(stream, instance);
    }
    
    public static Msg.Hero DeserializeLengthDelimited(global::System.IO.Stream stream) {
      Msg.Hero instance = new Msg.Hero();
      Msg.Hero.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static Msg.Hero Deserialize(byte[] buffer) {
      Msg.Hero instance = new Msg.Hero();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        return Msg.Hero.Deserialize(ms, instance);
      }
    }

    public static Msg.Hero Deserialize(byte[] buffer, Msg.Hero instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        return Msg.Hero.Deserialize(ms, instance);
      }
    }
    
    /// <summary>
    /// The BinaryReader reads from the same stream as ReadByte and the parser calls, so its reads
    /// advance the shared position in order with them.
    /// </summary>
    public static Msg.Hero Deserialize(global::System.IO.Stream stream, Msg.Hero instance) {
      global::System.IO.BinaryReader br = new global::System.IO.BinaryReader(stream);
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }
        switch (keyByte) {
          case 10:
            // ReadString reads a varint byte count followed by that many bytes of text.
            instance._Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            instance.has_Id = true;
            continue;
          case 16:
            instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPlayerId = true;
            continue;
          case 24:
            instance.Cid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasCid = true;
            continue;
          case 32:
            instance.ActorId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasActorId = true;
            continue;
          case 40:
            instance.Lv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasLv = true;
            continue;
          case 48:
            instance.Quality = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasQuality = true;
            continue;
          case 56:
            instance.Exp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasExp = true;
            continue;
          case 64:
            instance.FightCapability = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasFightCapability = true;
            continue;
          case 72:
            instance.Fight = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasFight = true;
            continue;
          case 80:
            instance.Sid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasSid = true;
            continue;
          // 93 = 11 << 3 | 5. ReadSingle takes exactly four bytes and decodes them little-endian.
          // For example, 00 00 80 3F gives 1.0.
          case 93:
            instance.CurLife = br.ReadSingle();
            instance.hasCurLife = true;
            continue;
          // 96 = 12 << 3 | 0, the varint key for LastTime. Its number is above CurLife's 93 only
          // because field 12 is higher than field 11.
          case 96:
            instance.LastTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasLastTime = true;
            continue;
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0) {
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            }
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }

      return instance;
    }

    public static Msg.Hero DeserializeLengthDelimited(global::System.IO.Stream stream, Msg.Hero instance) {
      // Creates the reader before reading the length prefix. Creating a BinaryReader does not move
      // the stream, so the prefix is still read from the first byte.
      global::System.IO.BinaryReader br = new global::System.IO.BinaryReader(stream);
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      // Relies on Position in the same way as the other length-delimited readers, so the stream
      // must support Position.
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit) {
            break;
          } else {
            throw new global::System.InvalidOperationException("Read past max limit");
          }
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          throw new global::System.IO.EndOfStreamException();
        }
        switch (keyByte) {
          case 10:
            instance._Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            instance.has_Id = true;
            continue;
          case 16:
            instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPlayerId = true;
            continue;
          case 24:
            instance.Cid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasCid = true;
            continue;
          case 32:
            instance.ActorId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasActorId = true;
            continue;
          case 40:
            instance.Lv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasLv = true;
            continue;
          case 48:
            instance.Quality = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasQuality = true;
            continue;
          case 56:
            instance.Exp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasExp = true;
            continue;
          case 64:
            instance.FightCapability = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasFightCapability = true;
            continue;
          case 72:
            instance.Fight = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasFight = true;
            continue;
          case 80:
            instance.Sid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasSid = true;
            continue;
          case 93:
            instance.CurLife = br.ReadSingle();
            instance.hasCurLife = true;
            continue;
          case 96:
            instance.LastTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasLastTime = true;
            continue;
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0) {
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            }
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }

      return instance;
    }

    /// <summary>
    /// The BinaryWriter wraps the same stream and is used only for CurLife. Every other field is
    /// written straight to the stream or through ProtocolParser.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, Msg.Hero instance) {
      global::System.IO.BinaryWriter bw = new global::System.IO.BinaryWriter(stream);
      if (instance._Id != null) {
        // SidFieldID's value is 10, the same byte the deserializers match in case 10 to read _Id.
        // A null _Id writes nothing, and the reader then leaves has_Id false.
        stream.WriteByte(Msg.Hero.SidFieldID);
        // The string is encoded as UTF-8, and WriteBytes puts a varint length in front of the
        // bytes. "ab" therefore becomes 02 61 62 after the key.
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
      }
      
      // The ten uint fields are written whatever their values, so each takes at least two bytes
      // even when it is zero.
      stream.WriteByte(16);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);
      
      stream.WriteByte(24);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Cid);
      
      stream.WriteByte(32);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.ActorId);
      
      stream.WriteByte(40);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Lv);
      
      stream.WriteByte(48);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Quality);
      
      stream.WriteByte(56);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Exp);
      
      stream.WriteByte(64);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.FightCapability);
      
      stream.WriteByte(72);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Fight);
      
      stream.WriteByte(80);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Sid);
      // The float key 93 goes straight to the stream, and the four value bytes go through bw on
      // the same stream. ReadSingle reads those same four bytes back.
      stream.WriteByte(93);
      bw.Write(instance.CurLife);
      
      // LastTime comes last, so a stream cut off after CurLife reads back with hasLastTime false.
      stream.WriteByte(96);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.LastTime);
    }
    
    /// <summary>
    /// Builds the whole Hero message in memory and returns only the bytes written. The result can
    /// be passed to Deserialize(byte[]) to rebuild an equivalent instance.
    /// </summary>
    public static byte[] SerializeToBytes(Msg.Hero instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
      {
        Msg.Hero.Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }
  
}
