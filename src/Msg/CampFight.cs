/*
 * Reads and writes six message types (LogPlayer, CampFightLog, CampFightInfo, ExitCampFight,
 * CampFightOver and FriendPk) in the protocol buffers wire format, using
 * SilentOrbit.ProtocolBuffers.ProtocolParser for varints, strings, keys and skipping. Each type
 * has the same entry points. Deserialize reads until the stream ends, DeserializeLengthDelimited
 * first reads a varint byte count and stops exactly there, and Serialize writes fields in
 * field-number order, with SerializeToBytes wrapping it. Nested values are read with their type's
 * DeserializeLengthDelimited and written through a temporary stream that supplies the length
 * prefix. The hasX flags record only which fields a read saw.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace Msg {
  #region Messages

  /// <summary>
  /// Holds one string field (1) and four uint fields (2 to 5). Each key byte in the switches is the
  /// field number shifted left three bits plus the wire type, so Name's 10 is 1&lt;&lt;3|2
  /// (length-delimited) and Id's 16 is 2&lt;&lt;3|0 (varint).
  /// </summary>
  public class LogPlayer
  {
    #region pb::object implementation
    
    /// <summary>
    /// Starts from a fresh LogPlayer and reads until the stream reports its end, so the stream must
    /// hold exactly one message with nothing after it.
    /// </summary>
    public static LogPlayer Deserialize(global::System.IO.Stream stream)
    {
      LogPlayer instance = new LogPlayer();
      Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a varint byte count before the fields and consumes only that many bytes, so several
    /// messages can follow one another in one stream; the stream must support Position.
    /// </summary>
    public static LogPlayer DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      LogPlayer instance = new LogPlayer();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Wraps the buffer in a MemoryStream that the using block disposes; an empty buffer yields a
    /// LogPlayer with null Name, all numbers zero and every has flag false.
    /// </summary>
    public static LogPlayer Deserialize(byte[] buffer)
    {
      LogPlayer instance = new LogPlayer();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Merges into the given instance rather than replacing it: fields present in the buffer
    /// overwrite, and absent ones keep their previous values and has flags.
    /// </summary>
    public static LogPlayer Deserialize(byte[] buffer, LogPlayer instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Reads one key byte at a time until ReadByte returns -1, which is the only normal way out of
    /// the loop.
    /// </summary>
    public static LogPlayer Deserialize(global::System.IO.Stream stream, LogPlayer instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
				// Known fields are matched on the raw first key byte, which works because every
				// field number here is below 16, so its whole key fits in one varint byte.
				switch((int)keyByte)
				{
					case 10:
          {
            // ReadString reads a varint length, then that many bytes as UTF-8; if field 1 appears
            // twice, the later value replaces the earlier one.
            instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            instance.hasName = true;
            break;
          }
					case 16:
          {
            // ReadUInt32 decodes a varint, for example the bytes 0x96 0x01 give 150.
            instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasId = true;
            break;
          }
					case 24:
          {
            instance.Camp = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasCamp = true;
            break;
          }
					case 32:
          {
            instance.Win = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasWin = true;
            break;
          }
					case 40:
          {
            instance.Flag = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasFlag = true;
            break;
          }
          default:
          {
            // Any other key byte lands here, including a known field number with an unexpected
            // wire type, such as 18 for field 2; ReadKey treats the byte as the start of a
            // possibly multi-byte key and splits out field number and wire type.
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            // Field number 0 never occurs in valid data, so seeing it means the reader is out of
            // step with the bytes, as with a key byte of 0x07.
            if(fieldId == 0)
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            // SkipKey discards the value according to its wire type, so the next pass starts at
            // the following key.
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
				}
      }
      return instance;
    }

    /// <summary>
    /// Reads a LogPlayer that sits inside a larger stream, as CampFightLog does for each of its
    /// entries.
    /// </summary>
    public static LogPlayer DeserializeLengthDelimited(global::System.IO.Stream stream, LogPlayer instance)
    { 
      // Turns the length prefix into an absolute end offset: a prefix of 12 that leaves Position
      // at 40 gives a limit of 52.
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += (long)stream.Position;
      while(true)
      {
		// Stops when exactly at the end offset; a position beyond it means a value ran across the
		// message boundary, and this is reported rather than read on into the next message.
		if(stream.Position >= limit)
		{
		  if(stream.Position == limit)
			break;
		  else
			throw new global::System.InvalidOperationException("Read past max limit");
		}
        
        // Reaching end of stream before the limit is an error here, unlike in Deserialize, because
        // the prefix promised more bytes.
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
				switch((int)keyByte)
				{
					case 10:
          {
            instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            instance.hasName = true;
            break;
          }
					case 16:
          {
            instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasId = true;
            break;
          }
					case 24:
          {
            instance.Camp = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasCamp = true;
            break;
          }
					case 32:
          {
            instance.Win = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasWin = true;
            break;
          }
					case 40:
          {
            instance.Flag = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasFlag = true;
            break;
          }
          default:
          {
            // Unknown fields are skipped as in Deserialize; a skipped value that crosses the limit
            // is caught by the position check at the top of the next pass.
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if(fieldId == 0)
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
				}
      }
      return instance;
    }

    /// <summary>
    /// Writes fields in ascending field order. Name is left out when null, but the four numbers are
    /// always written even when zero, so Id 0 comes out as the two bytes 16, 0.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, LogPlayer instance)
    {
      if (instance.Name != null) {
        stream.WriteByte((byte)10);
        // WriteBytes puts a varint length before the UTF-8 bytes, so a Name of "ab" is written as
        // 10, 2, 97, 98.
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Name));
      }

      stream.WriteByte((byte)16);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);

      stream.WriteByte((byte)24);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Camp);

      stream.WriteByte((byte)32);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Win);

      stream.WriteByte((byte)40);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Flag);

    }
    
    /// <summary>
    /// ToArray copies only the written length, so the result is the bare message with no length
    /// prefix; read it back with Deserialize(byte[]), not DeserializeLengthDelimited.
    /// </summary>
    public static byte[] SerializeToBytes(LogPlayer instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    #endregion
    
    /// <summary>
    /// The FieldID constants repeat the field numbers that the key bytes encode; the switch cases
    /// use the literal key bytes, not these constants.
    /// </summary>
    public const int NameFieldID = 1;
    /// <summary>
    /// Set to true only by the readers when the field appears; the property setter leaves it
    /// unchanged and Serialize does not read it.
    /// </summary>
    public bool hasName;
    private string _Name;
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    public const int IdFieldID = 2;
    public bool hasId;
    private uint _Id;
    public uint Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    public const int CampFieldID = 3;
    public bool hasCamp;
    private uint _Camp;
    public uint Camp
    {
      get { return _Camp; }
      set { _Camp = value; }
    }

    public const int WinFieldID = 4;
    public bool hasWin;
    private uint _Win;
    public uint Win
    {
      get { return _Win; }
      set { _Win = value; }
    }

    public const int FlagFieldID = 5;
    public bool hasFlag;
    private uint _Flag;
    public uint Flag
    {
      get { return _Flag; }
      set { _Flag = value; }
    }
  }

  /// <summary>
  /// A single repeated field 1 of LogPlayer entries, each carried as a length-delimited nested
  /// message under key byte 10.
  /// </summary>
  public class CampFightLog
  {
    #region pb::object implementation
    
    public static CampFightLog Deserialize(global::System.IO.Stream stream)
    {
      CampFightLog instance = new CampFightLog();
      Deserialize(stream, instance);
      return instance;
    }

    public static CampFightLog DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      CampFightLog instance = new CampFightLog();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static CampFightLog Deserialize(byte[] buffer)
    {
      CampFightLog instance = new CampFightLog();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Appends to instance.Players when it already holds entries, so reusing one instance
    /// accumulates players across buffers.
    /// </summary>
    public static CampFightLog Deserialize(byte[] buffer, CampFightLog instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static CampFightLog Deserialize(global::System.IO.Stream stream, CampFightLog instance)
    {
      // Creates the list before reading, so Add works and even an empty stream leaves Players as
      // an empty list rather than null; an existing list is kept.
      if(instance.Players == null)
        instance.Players = new global::System.Collections.Generic.List<LogPlayer>();
      while (true)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
				switch((int)keyByte)
				{
					case 10:
          {
            // Each key 10 adds one entry through LogPlayer.DeserializeLengthDelimited, which
            // consumes exactly that entry's prefixed bytes and leaves the stream at the next key.
            instance.Players.Add(LogPlayer.DeserializeLengthDelimited(stream));
            instance.hasPlayers = true;
            break;
          }
          default:
          {
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if(fieldId == 0)
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
				}
      }
      return instance;
    }

    public static CampFightLog DeserializeLengthDelimited(global::System.IO.Stream stream, CampFightLog instance)
    {
      if(instance.Players == null)
        instance.Players = new global::System.Collections.Generic.List<LogPlayer>();
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += (long)stream.Position;
      while(true)
      {
		// The limit is checked only between fields; a nested LogPlayer enforces its own prefix,
		// and an entry that runs past this message's end is caught at the next check.
		if(stream.Position >= limit)
		{
		  if(stream.Position == limit)
			break;
		  else
			throw new global::System.InvalidOperationException("Read past max limit");
		}
        
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
				switch((int)keyByte)
				{
					case 10:
          {
            instance.Players.Add(LogPlayer.DeserializeLengthDelimited(stream));
            instance.hasPlayers = true;
            break;
          }
          default:
          {
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if(fieldId == 0)
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
				}
      }
      return instance;
    }

    /// <summary>
    /// Entries are written in list order; a null list writes nothing.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, CampFightLog instance)
    {
      if (instance.Players != null)
        foreach (LogPlayer entry in instance.Players) {
          stream.WriteByte((byte)10);
          // Each entry goes into its own MemoryStream first, because its length prefix must come
          // before its bytes and is known only after they are produced.
          using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
          {
            LogPlayer.Serialize(ms, entry);
            // For an entry whose fields take 9 bytes, the output is 10, then the varint 9, then
            // those 9 bytes.
            uint s = (uint)ms.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, s);
            // GetBuffer returns the internal array, which can be longer than the data, so the
            // count s limits the write to the bytes actually produced.
            stream.Write(ms.GetBuffer(), 0, (int)s);
          }
        }

    }
    
    public static byte[] SerializeToBytes(CampFightLog instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    #endregion
    
    /// <summary>
    /// Players may be null on an instance built in code; Serialize skips a null list, while the
    /// readers replace null with an empty list.
    /// </summary>
    public const int PlayersFieldID = 1;
    public bool hasPlayers;
    public global::System.Collections.Generic.List<LogPlayer> Players { get; set; }
  }

  /// <summary>
  /// Carries three repeated FightPlayer lists (fields 1 to 3, key bytes 10, 18, 26), one
  /// FightPlayer (field 4, key 34) and two uint values (fields 5 and 6, keys 40 and 48).
  /// </summary>
  public class CampFightInfo
  {
    #region pb::object implementation
    
    public static CampFightInfo Deserialize(global::System.IO.Stream stream)
    {
      CampFightInfo instance = new CampFightInfo();
      Deserialize(stream, instance);
      return instance;
    }

    public static CampFightInfo DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      CampFightInfo instance = new CampFightInfo();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static CampFightInfo Deserialize(byte[] buffer)
    {
      CampFightInfo instance = new CampFightInfo();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static CampFightInfo Deserialize(byte[] buffer, CampFightInfo instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static CampFightInfo Deserialize(global::System.IO.Stream stream, CampFightInfo instance)
    {
      // All three lists are created up front when null, so after any read Bl, Win and Lm are each
      // a list, possibly empty; Mydata stays null until field 4 appears.
      if(instance.Bl == null)
        instance.Bl = new global::System.Collections.Generic.List<FightPlayer>();
      if(instance.Win == null)
        instance.Win = new global::System.Collections.Generic.List<FightPlayer>();
      if(instance.Lm == null)
        instance.Lm = new global::System.Collections.Generic.List<FightPlayer>();
      while (true)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
				switch((int)keyByte)
				{
					case 10:
          {
            // Entries for the three lists come under different key bytes and may be interleaved in
            // the stream; each is appended to its own list in arrival order.
            instance.Bl.Add(FightPlayer.DeserializeLengthDelimited(stream));
            instance.hasBl = true;
            break;
          }
					case 18:
          {
            instance.Win.Add(FightPlayer.DeserializeLengthDelimited(stream));
            instance.hasWin = true;
            break;
          }
					case 26:
          {
            instance.Lm.Add(FightPlayer.DeserializeLengthDelimited(stream));
            instance.hasLm = true;
            break;
          }
					case 34:
          {
            // A second occurrence of field 4 merges into the existing Mydata instead of replacing
            // it, so fields found only in the earlier occurrence survive; a Mydata already set on
            // a passed-in instance is merged into the same way.
            if(instance.Mydata == null)
              instance.Mydata = FightPlayer.DeserializeLengthDelimited(stream);
            else
              FightPlayer.DeserializeLengthDelimited(stream, instance.Mydata);
            instance.hasMydata = true;
            break;
          }
					case 40:
          {
            // A repeated key 40 overwrites the earlier BlScore; key 48 does the same for LmScore.
            instance.BlScore = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasBlScore = true;
            break;
          }
					case 48:
          {
            instance.LmScore = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasLmScore = true;
            break;
          }
          default:
          {
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if(fieldId == 0)
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
				}
      }
      return instance;
    }

    public static CampFightInfo DeserializeLengthDelimited(global::System.IO.Stream stream, CampFightInfo instance)
    { 
      if(instance.Bl == null)
        instance.Bl = new global::System.Collections.Generic.List<FightPlayer>();
      if(instance.Win == null)
        instance.Win = new global::System.Collections.Generic.List<FightPlayer>();
      if(instance.Lm == null)
        instance.Lm = new global::System.Collections.Generic.List<FightPlayer>();
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += (long)stream.Position;
      while(true)
      {
		if(stream.Position >= limit)
		{
		  if(stream.Position == limit)
			break;
		  else
			throw new global::System.InvalidOperationException("Read past max limit");
		}
        
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
				// Same dispatch as Deserialize, but bounded by the limit computed above.
				switch((int)keyByte)
				{
					case 10:
          {
            instance.Bl.Add(FightPlayer.DeserializeLengthDelimited(stream));
            instance.hasBl = true;
            break;
          }
					case 18:
          {
            instance.Win.Add(FightPlayer.DeserializeLengthDelimited(stream));
            instance.hasWin = true;
            break;
          }
					case 26:
          {
            instance.Lm.Add(FightPlayer.DeserializeLengthDelimited(stream));
            instance.hasLm = true;
            break;
          }
					case 34:
          {
            if(instance.Mydata == null)
              instance.Mydata = FightPlayer.DeserializeLengthDelimited(stream);
            else
              FightPlayer.DeserializeLengthDelimited(stream, instance.Mydata);
            instance.hasMydata = true;
            break;
          }
					case 40:
          {
            instance.BlScore = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasBlScore = true;
            break;
          }
					case 48:
          {
            instance.LmScore = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasLmScore = true;
            break;
          }
          default:
          {
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if(fieldId == 0)
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
				}
      }
      return instance;
    }

    /// <summary>
    /// Writes every Bl entry, then every Win entry, then every Lm entry, then Mydata and the two
    /// scores, so a round trip keeps the order within each list but not any interleaving among the
    /// three.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, CampFightInfo instance)
    {
      if (instance.Bl != null)
        foreach (FightPlayer entry in instance.Bl) {
          stream.WriteByte((byte)10);
          using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
          {
            FightPlayer.Serialize(ms, entry);
            uint s = (uint)ms.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, s);
            stream.Write(ms.GetBuffer(), 0, (int)s);
          }
        }

      if (instance.Win != null)
        foreach (FightPlayer entry in instance.Win) {
          stream.WriteByte((byte)18);
          using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
          {
            FightPlayer.Serialize(ms, entry);
            uint s = (uint)ms.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, s);
            stream.Write(ms.GetBuffer(), 0, (int)s);
          }
        }

      if (instance.Lm != null)
        foreach (FightPlayer entry in instance.Lm) {
          stream.WriteByte((byte)26);
          using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
          {
            FightPlayer.Serialize(ms, entry);
            uint s = (uint)ms.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, s);
            stream.Write(ms.GetBuffer(), 0, (int)s);
          }
        }

      // Mydata is written only when set; the two scores after it are always written, even when
      // zero.
      if (instance.Mydata != null) {
        stream.WriteByte((byte)34);
        using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
        {
          // Uses the same measure-then-prefix pattern as the lists: a 4-byte FightPlayer comes out
          // as 34, 4 and those four bytes.
          FightPlayer.Serialize(ms, instance.Mydata);
          uint s = (uint)ms.Length;
          SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, s);
          stream.Write(ms.GetBuffer(), 0, (int)s);
        }
      }

      stream.WriteByte((byte)40);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.BlScore);

      stream.WriteByte((byte)48);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.LmScore);

    }
    
    public static byte[] SerializeToBytes(CampFightInfo instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    #endregion
    
    /// <summary>
    /// Bl, Win and Lm stay null on an instance built in code until assigned or read; Serialize
    /// treats null as empty.
    /// </summary>
    public const int BlFieldID = 1;
    public bool hasBl;
    public global::System.Collections.Generic.List<FightPlayer> Bl { get; set; }

    public const int WinFieldID = 2;
    public bool hasWin;
    public global::System.Collections.Generic.List<FightPlayer> Win { get; set; }

    public const int LmFieldID = 3;
    public bool hasLm;
    public global::System.Collections.Generic.List<FightPlayer> Lm { get; set; }

    public const int MydataFieldID = 4;
    public bool hasMydata;
    /// <summary>
    /// Null means field 4 is absent, and Serialize then writes no key 34.
    /// </summary>
    public FightPlayer Mydata { get; set; }

    public const int BlScoreFieldID = 5;
    public bool hasBlScore;
    private uint _BlScore;
    public uint BlScore
    {
      get { return _BlScore; }
      set { _BlScore = value; }
    }

    public const int LmScoreFieldID = 6;
    public bool hasLmScore;
    private uint _LmScore;
    public uint LmScore
    {
      get { return _LmScore; }
      set { _LmScore = value; }
    }
  }

  /// <summary>
  /// A single uint field 1, carried as a varint under key byte 8 (1&lt;&lt;3|0).
  /// </summary>
  public class ExitCampFight
  {
    #region pb::object implementation
    
    public static ExitCampFight Deserialize(global::System.IO.Stream stream)
    {
      ExitCampFight instance = new ExitCampFight();
      Deserialize(stream, instance);
      return instance;
    }

    public static ExitCampFight DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      ExitCampFight instance = new ExitCampFight();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static ExitCampFight Deserialize(byte[] buffer)
    {
      ExitCampFight instance = new ExitCampFight();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static ExitCampFight Deserialize(byte[] buffer, ExitCampFight instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Only key 8 is recognised; any other field is skipped, so extra fields in the stream do not
    /// stop the read.
    /// </summary>
    public static ExitCampFight Deserialize(global::System.IO.Stream stream, ExitCampFight instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
				switch((int)keyByte)
				{
					case 8:
          {
            instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasId = true;
            break;
          }
          default:
          {
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if(fieldId == 0)
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
				}
      }
      return instance;
    }

    public static ExitCampFight DeserializeLengthDelimited(global::System.IO.Stream stream, ExitCampFight instance)
    { 
      // A prefix of 0 gives a limit equal to the current Position, so the loop ends at once and
      // the instance is left untouched.
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += (long)stream.Position;
      while(true)
      {
		if(stream.Position >= limit)
		{
		  if(stream.Position == limit)
			break;
		  else
			throw new global::System.InvalidOperationException("Read past max limit");
		}
        
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
				switch((int)keyByte)
				{
					case 8:
          {
            instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasId = true;
            break;
          }
          default:
          {
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if(fieldId == 0)
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
				}
      }
      return instance;
    }

    /// <summary>
    /// Always writes Id, so the output is never empty: Id 300 becomes 8, 0xAC, 0x02.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, ExitCampFight instance)
    {
      stream.WriteByte((byte)8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
    }
    
    public static byte[] SerializeToBytes(ExitCampFight instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    #endregion
    
    public const int IdFieldID = 1;
    public bool hasId;
    private uint _Id;
    public uint Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
  }

  /// <summary>
  /// One repeated field 1 of ItemList entries, read and written the same way CampFightLog handles
  /// its LogPlayer entries.
  /// </summary>
  public class CampFightOver
  {
    #region pb::object implementation
    
    public static CampFightOver Deserialize(global::System.IO.Stream stream)
    {
      CampFightOver instance = new CampFightOver();
      Deserialize(stream, instance);
      return instance;
    }

    public static CampFightOver DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      CampFightOver instance = new CampFightOver();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static CampFightOver Deserialize(byte[] buffer)
    {
      CampFightOver instance = new CampFightOver();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static CampFightOver Deserialize(byte[] buffer, CampFightOver instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static CampFightOver Deserialize(global::System.IO.Stream stream, CampFightOver instance)
    {
      // Items is created when null, so reading an empty stream leaves an empty list.
      if(instance.Items == null)
        instance.Items = new global::System.Collections.Generic.List<ItemList>();
      while (true)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
				switch((int)keyByte)
				{
					case 10:
          {
            // Each entry is read by ItemList.DeserializeLengthDelimited, which takes its own
            // varint length before its fields.
            instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
            instance.hasItems = true;
            break;
          }
          default:
          {
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if(fieldId == 0)
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
				}
      }
      return instance;
    }

    public static CampFightOver DeserializeLengthDelimited(global::System.IO.Stream stream, CampFightOver instance)
    {
      if(instance.Items == null)
        instance.Items = new global::System.Collections.Generic.List<ItemList>();
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += (long)stream.Position;
      while(true)
      {
		if(stream.Position >= limit)
		{
		  if(stream.Position == limit)
			break;
		  else
			throw new global::System.InvalidOperationException("Read past max limit");
		}
        
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
				switch((int)keyByte)
				{
					case 10:
          {
            instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
            instance.hasItems = true;
            break;
          }
          default:
          {
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if(fieldId == 0)
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
				}
      }
      return instance;
    }

    /// <summary>
    /// A null or empty Items writes nothing, so SerializeToBytes returns an empty array, which
    /// Deserialize reads back as an empty list.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, CampFightOver instance)
    {
      if (instance.Items != null)
        foreach (ItemList entry in instance.Items) {
          stream.WriteByte((byte)10);
          using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
          {
            ItemList.Serialize(ms, entry);
            uint s = (uint)ms.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, s);
            stream.Write(ms.GetBuffer(), 0, (int)s);
          }
        }

    }
    
    public static byte[] SerializeToBytes(CampFightOver instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    #endregion
    
    public const int ItemsFieldID = 1;
    public bool hasItems;
    public global::System.Collections.Generic.List<ItemList> Items { get; set; }
  }

  /// <summary>
  /// Field 1 is a uint (key 8) and field 2 a string (key 18), the reverse of LogPlayer's numbering
  /// for Id and Name.
  /// </summary>
  public class FriendPk
  {
    #region pb::object implementation
    
    public static FriendPk Deserialize(global::System.IO.Stream stream)
    {
      FriendPk instance = new FriendPk();
      Deserialize(stream, instance);
      return instance;
    }

    public static FriendPk DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      FriendPk instance = new FriendPk();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static FriendPk Deserialize(byte[] buffer)
    {
      FriendPk instance = new FriendPk();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static FriendPk Deserialize(byte[] buffer, FriendPk instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Fields may arrive in either order; the switch does not need Id to come before Name.
    /// </summary>
    public static FriendPk Deserialize(global::System.IO.Stream stream, FriendPk instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
				switch((int)keyByte)
				{
					case 8:
          {
            instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasId = true;
            break;
          }
					case 18:
          {
            // A zero-length string field gives an empty Name, which differs from null: a null Name
            // is simply not sent.
            instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            instance.hasName = true;
            break;
          }
          default:
          {
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if(fieldId == 0)
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
				}
      }
      return instance;
    }

    public static FriendPk DeserializeLengthDelimited(global::System.IO.Stream stream, FriendPk instance)
    { 
      // Needs a seekable stream, since Position is read here and on each pass of the loop.
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += (long)stream.Position;
      while(true)
      {
		if(stream.Position >= limit)
		{
		  if(stream.Position == limit)
			break;
		  else
			throw new global::System.InvalidOperationException("Read past max limit");
		}
        
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
				switch((int)keyByte)
				{
					case 8:
          {
            instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasId = true;
            break;
          }
					case 18:
          {
            instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            instance.hasName = true;
            break;
          }
          default:
          {
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint fieldId = key.Field;
            if(fieldId == 0)
              throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
				}
      }
      return instance;
    }

    /// <summary>
    /// Id is written first and always; Name follows only when not null, and an empty Name still
    /// writes 18, 0.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, FriendPk instance)
    {
      stream.WriteByte((byte)8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);

      if (instance.Name != null) {
        stream.WriteByte((byte)18);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Name));
      }

    }
    
    /// <summary>
    /// Returns the bare message; a varint length must be written in front before
    /// DeserializeLengthDelimited can read it.
    /// </summary>
    public static byte[] SerializeToBytes(FriendPk instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    #endregion
    
    public const int IdFieldID = 1;
    public bool hasId;
    private uint _Id;
    public uint Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    public const int NameFieldID = 2;
    /// <summary>
    /// True after a read only when key 18 was seen; assigning Name in code leaves it false.
    /// </summary>
    public bool hasName;
    private string _Name;
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
  }
  #endregion

}

#endregion Designer generated code
