/*
 * Reads and writes four message classes in the Protocol Buffers wire format with the
 * ProtocolParser helpers from SilentOrbit.ProtocolBuffers. BuffData and WarHeroData hold only
 * scalar fields, ClreRune nests repeated RuneCell and BuffData entries, and WarEndData nests
 * repeated WarHeroData entries. Each class offers the same entry points: whole-stream and
 * length-prefixed readers, byte-array wrappers that feed a MemoryStream into the stream readers, a
 * ReadField switch keyed on the raw key byte, and Serialize/SerializeToBytes. Every reader hands
 * any key byte its switch does not recognise to UnknownField.Skip, so messages carrying extra
 * fields can still be read.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using System.Collections.Generic;
using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;

namespace Msg {

  /// <summary>
  /// Shared helper used by every reader in this namespace to step over fields that its ReadField
  /// switch rejected.
  /// </summary>
  internal static class UnknownField {
    /// <summary>
    /// The key byte has already been consumed from the stream, so it is passed back in and combined
    /// with any further varint key bytes by ReadKey, which yields the field number and wire type.
    /// SkipKey then uses the wire type to advance past the value.
    /// </summary>
    public static void Skip(Stream stream, int keyByte) {
      Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
      // A field number of 0 is not allowed in a protobuf key, so hitting one means the reader has
      // lost its place in the data; throwing stops it from skipping bytes by a meaningless wire
      // type.
      if (key.Field == 0u) {
        throw new IOException("Invalid field id: 0, something went wrong in the stream");
      }
      ProtocolParser.SkipKey(stream, key);
    }
  }

  /// <summary>
  /// Flat message of five integer fields plus an optional string. It is also nested,
  /// length-prefixed, inside ClreRune under key byte 50.
  /// </summary>
  public class BuffData {
    /// <summary>Field number for the "PosCell" field.</summary>
    public const int PosCellFieldID = 1;
    /// <summary>Field number for the "Team" field.</summary>
    public const int TeamFieldID = 2;
    /// <summary>Field number for the "BuffNum" field.</summary>
    public const int BuffNumFieldID = 3;
    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldID = 4;
    /// <summary>Field number for the "Buffdata" field.</summary>
    public const int BuffdataFieldID = 5;
    /// <summary>Field number for the "StruData" field.</summary>
    public const int StruDataFieldID = 6;

    /// <summary>
    /// Each flag is set only when ReadField stores the matching field, and no code here clears it,
    /// so it tells whether that field appeared in some input read into this instance. Serialize
    /// does not consult these flags.
    /// </summary>
    public bool hasPosCell;
    public bool hasTeam;
    public bool hasBuffNum;
    public bool hasId;
    public bool hasBuffdata;
    public bool hasStruData;

    public BuffData() {
    }

    public static BuffData Deserialize(Stream stream) {
      BuffData result = new BuffData();
      Deserialize(stream, result);
      return result;
    }

    /// <summary>
    /// Expects a varint length prefix before the message body, as written for nested messages,
    /// rather than reading to the end of the stream.
    /// </summary>
    public static BuffData DeserializeLengthDelimited(Stream stream) {
      BuffData result = new BuffData();
      DeserializeLengthDelimited(stream, result);
      return result;
    }

    public static BuffData Deserialize(byte[] buffer) {
      BuffData result = new BuffData();
      using (MemoryStream memory = new MemoryStream(buffer)) {
        Deserialize(memory, result);
      }
      return result;
    }

    /// <summary>
    /// Reads into an existing instance, so fields absent from the buffer keep their earlier values
    /// and has flags.
    /// </summary>
    public static BuffData Deserialize(byte[] buffer, BuffData instance) {
      using (MemoryStream memory = new MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    /// <summary>
    /// Reads keys until ReadByte returns -1, so the stream must end exactly where this message
    /// ends. An empty stream returns the instance unchanged. A repeated field number simply
    /// overwrites the earlier value.
    /// </summary>
    public static BuffData Deserialize(Stream stream, BuffData instance) {
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          break;
        }
        // Unknown keys are skipped rather than rejected, so data that carries extra fields still
        // parses.
        if (!ReadField(stream, keyByte, instance)) {
          UnknownField.Skip(stream, keyByte);
        }
      }
      return instance;
    }

    public static BuffData DeserializeLengthDelimited(Stream stream, BuffData instance) {
      // The prefix counts the bytes of the body only; adding the current Position turns it into an
      // absolute end offset, which requires a stream that reports Position. For example, a prefix
      // of 12 read leaving Position at 5 gives a limit of 17.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true) {
        // Landing exactly on the limit ends the message. Overshooting means a field value ran past
        // the declared length, which is reported as an error instead of reading into whatever
        // follows.
        if (stream.Position >= limit) {
          if (stream.Position == limit) {
            break;
          }
          throw new System.InvalidOperationException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        // The stream ended before the declared length was used up, so the data is truncated.
        if (keyByte == -1) {
          throw new EndOfStreamException();
        }
        if (!ReadField(stream, keyByte, instance)) {
          UnknownField.Skip(stream, keyByte);
        }
      }
      return instance;
    }

    private static bool ReadField(Stream stream, int keyByte, BuffData instance) {
      // Each case is a whole key byte, field number shifted left by three with the wire type in
      // the low three bits: 8 is field 1 as a varint, 40 is field 5 as a varint, 50 is field 6 as
      // length-delimited. A single byte covers field numbers 1 to 15 only.
      switch (keyByte) {
        case 8:
          // The varint is read as 64 bits and truncated to int, which restores negatives written
          // by Serialize; a varint above the int range keeps only its low 32 bits.
          instance.PosCell = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasPosCell = true;
          return true;
        case 16:
          instance.Team = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasTeam = true;
          return true;
        case 24:
          instance.BuffNum = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasBuffNum = true;
          return true;
        case 32:
          instance.Id = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasId = true;
          return true;
        case 40:
          instance.Buffdata = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasBuffdata = true;
          return true;
        // Key 50 is field 6 with wire type 2, so the value is a length-prefixed UTF-8 string.
        case 50:
          instance.StruData = ProtocolParser.ReadString(stream);
          instance.hasStruData = true;
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Writes fields in field-number order. The five integers are always written, even when zero or
    /// never set, so a message read back from this output has all five has flags true.
    /// </summary>
    public static void Serialize(Stream stream, BuffData instance) {
      stream.WriteByte(8);
      // Casting an int to ulong sign-extends, so -1 becomes 0xFFFFFFFFFFFFFFFF and takes ten
      // varint bytes; the (int) cast in ReadField brings it back to -1.
      ProtocolParser.WriteUInt64(stream, (ulong)instance.PosCell);
      stream.WriteByte(16);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Team);
      stream.WriteByte(24);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.BuffNum);
      stream.WriteByte(32);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Id);
      stream.WriteByte(40);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Buffdata);
      // A null string is left out entirely, so the reader keeps hasStruData false; an empty string
      // is still written, as a zero length.
      if (instance.StruData != null) {
        stream.WriteByte(50);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.StruData));
      }
    }

    /// <summary>
    /// ToArray copies only the bytes written, not the MemoryStream's spare capacity.
    /// </summary>
    public static byte[] SerializeToBytes(BuffData instance) {
      using (MemoryStream memory = new MemoryStream()) {
        Serialize(memory, instance);
        return memory.ToArray();
      }
    }

    public int PosCell { get; set; }

    public int Team { get; set; }

    public int BuffNum { get; set; }

    public int Id { get; set; }

    public int Buffdata { get; set; }

    public string StruData { get; set; }

  }

  /// <summary>
  /// Message with six integer fields and two repeated nested lists; each list element travels as
  /// its own length-prefixed entry under its own key byte.
  /// </summary>
  public class ClreRune {
    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldID = 1;
    /// <summary>Field number for the "Team" field.</summary>
    public const int TeamFieldID = 2;
    /// <summary>Field number for the "PosCell" field.</summary>
    public const int PosCellFieldID = 3;
    /// <summary>Field number for the "IdWar" field.</summary>
    public const int IdWarFieldID = 4;
    /// <summary>Field number for the "Skill" field.</summary>
    public const int SkillFieldID = 5;
    /// <summary>Field number for the "Buffdata" field.</summary>
    public const int BuffdataFieldID = 6;
    /// <summary>Field number for the "Account" field.</summary>
    public const int AccountFieldID = 7;
    /// <summary>Field number for the "Serverlr" field.</summary>
    public const int ServerlrFieldID = 8;

    public bool hasId;
    public bool hasTeam;
    public bool hasPosCell;
    public bool hasIdWar;
    public bool hasSkill;
    public bool hasBuffdata;
    public bool hasAccount;
    public bool hasServerlr;

    public ClreRune() {
    }

    public static ClreRune Deserialize(Stream stream) {
      ClreRune result = new ClreRune();
      Deserialize(stream, result);
      return result;
    }

    public static ClreRune DeserializeLengthDelimited(Stream stream) {
      ClreRune result = new ClreRune();
      DeserializeLengthDelimited(stream, result);
      return result;
    }

    public static ClreRune Deserialize(byte[] buffer) {
      ClreRune result = new ClreRune();
      using (MemoryStream memory = new MemoryStream(buffer)) {
        Deserialize(memory, result);
      }
      return result;
    }

    public static ClreRune Deserialize(byte[] buffer, ClreRune instance) {
      using (MemoryStream memory = new MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    public static ClreRune Deserialize(Stream stream, ClreRune instance) {
      // The lists must exist before ReadField calls Add on them. Lists already present are kept,
      // so reading into a reused instance appends to the old entries.
      EnsureLists(instance);
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          break;
        }
        if (!ReadField(stream, keyByte, instance)) {
          UnknownField.Skip(stream, keyByte);
        }
      }
      return instance;
    }

    public static ClreRune DeserializeLengthDelimited(Stream stream, ClreRune instance) {
      EnsureLists(instance);
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit) {
            break;
          }
          throw new System.InvalidOperationException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          throw new EndOfStreamException();
        }
        if (!ReadField(stream, keyByte, instance)) {
          UnknownField.Skip(stream, keyByte);
        }
      }
      return instance;
    }

    /// <summary>
    /// Creates empty lists only where they are null, and never replaces a list that already exists.
    /// </summary>
    private static void EnsureLists(ClreRune instance) {
      if (instance.Skill == null) {
        instance.Skill = new List<RuneCell>();
      }
      if (instance.Buffdata == null) {
        instance.Buffdata = new List<BuffData>();
      }
    }

    private static bool ReadField(Stream stream, int keyByte, ClreRune instance) {
      switch (keyByte) {
        case 8:
          instance.Id = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasId = true;
          return true;
        case 16:
          instance.Team = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasTeam = true;
          return true;
        case 24:
          instance.PosCell = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasPosCell = true;
          return true;
        case 32:
          instance.IdWar = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasIdWar = true;
          return true;
        // Key 42 is field 5, wire type 2. Each occurrence holds one RuneCell with its own length
        // prefix, so a RuneCell entry is appended once for every time the key appears.
        case 42:
          instance.Skill.Add(RuneCell.DeserializeLengthDelimited(stream));
          instance.hasSkill = true;
          return true;
        case 50:
          // Key 50 here is field 6 of ClreRune, one nested BuffData per occurrence, read through
          // BuffData's length-prefixed reader.
          instance.Buffdata.Add(BuffData.DeserializeLengthDelimited(stream));
          instance.hasBuffdata = true;
          return true;
        case 56:
          instance.Account = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasAccount = true;
          return true;
        case 64:
          instance.Serverlr = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasServerlr = true;
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Writes fields in field-number order. Repeated entries are written one key at a time between
    /// the scalar fields 4 and 7, and null or empty lists write nothing.
    /// </summary>
    public static void Serialize(Stream stream, ClreRune instance) {
      stream.WriteByte(8);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Id);
      stream.WriteByte(16);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Team);
      stream.WriteByte(24);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.PosCell);
      stream.WriteByte(32);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.IdWar);
      if (instance.Skill != null) {
        foreach (RuneCell cell in instance.Skill) {
          stream.WriteByte(42);
          // The nested message is first written to a scratch stream, because its byte length must
          // be written as a prefix before its body.
          using (MemoryStream nested = new MemoryStream()) {
            RuneCell.Serialize(nested, cell);
            uint length = (uint)nested.Length;
            ProtocolParser.WriteUInt32(stream, length);
            // GetBuffer returns the internal array, which can be longer than the data; the
            // explicit length copies only the written bytes.
            stream.Write(nested.GetBuffer(), 0, (int)length);
          }
        }
      }
      if (instance.Buffdata != null) {
        foreach (BuffData buff in instance.Buffdata) {
          stream.WriteByte(50);
          using (MemoryStream nested = new MemoryStream()) {
            BuffData.Serialize(nested, buff);
            uint length = (uint)nested.Length;
            ProtocolParser.WriteUInt32(stream, length);
            stream.Write(nested.GetBuffer(), 0, (int)length);
          }
        }
      }
      // Account and Serverlr are written unconditionally, after the lists, so their has flags are
      // true for any message read back from this output.
      stream.WriteByte(56);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Account);
      stream.WriteByte(64);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Serverlr);
    }

    public static byte[] SerializeToBytes(ClreRune instance) {
      using (MemoryStream memory = new MemoryStream()) {
        Serialize(memory, instance);
        return memory.ToArray();
      }
    }

    public int Id { get; set; }

    public int Team { get; set; }

    public int PosCell { get; set; }

    public int IdWar { get; set; }

    public List<RuneCell> Skill { get; set; }

    public List<BuffData> Buffdata { get; set; }

    public int Account { get; set; }

    public int Serverlr { get; set; }

  }

  /// <summary>
  /// Four integer fields, read and written as varints under keys 8, 16, 24 and 32. WarEndData nests
  /// this message, length-prefixed, under key 34.
  /// </summary>
  public class WarHeroData {
    /// <summary>Field number for the "Team" field.</summary>
    public const int TeamFieldID = 1;
    /// <summary>Field number for the "Poscell" field.</summary>
    public const int PoscellFieldID = 2;
    /// <summary>Field number for the "Hp" field.</summary>
    public const int HpFieldID = 3;
    /// <summary>Field number for the "Fufur" field.</summary>
    public const int FufurFieldID = 4;

    public bool hasTeam;
    public bool hasPoscell;
    public bool hasHp;
    public bool hasFufur;

    public WarHeroData() {
    }

    public static WarHeroData Deserialize(Stream stream) {
      WarHeroData result = new WarHeroData();
      Deserialize(stream, result);
      return result;
    }

    public static WarHeroData DeserializeLengthDelimited(Stream stream) {
      WarHeroData result = new WarHeroData();
      DeserializeLengthDelimited(stream, result);
      return result;
    }

    public static WarHeroData Deserialize(byte[] buffer) {
      WarHeroData result = new WarHeroData();
      using (MemoryStream memory = new MemoryStream(buffer)) {
        Deserialize(memory, result);
      }
      return result;
    }

    public static WarHeroData Deserialize(byte[] buffer, WarHeroData instance) {
      using (MemoryStream memory = new MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    public static WarHeroData Deserialize(Stream stream, WarHeroData instance) {
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          break;
        }
        if (!ReadField(stream, keyByte, instance)) {
          UnknownField.Skip(stream, keyByte);
        }
      }
      return instance;
    }

    public static WarHeroData DeserializeLengthDelimited(Stream stream, WarHeroData instance) {
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit) {
            break;
          }
          throw new System.InvalidOperationException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          throw new EndOfStreamException();
        }
        if (!ReadField(stream, keyByte, instance)) {
          UnknownField.Skip(stream, keyByte);
        }
      }
      return instance;
    }

    private static bool ReadField(Stream stream, int keyByte, WarHeroData instance) {
      switch (keyByte) {
        case 8:
          instance.Team = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasTeam = true;
          return true;
        case 16:
          instance.Poscell = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasPoscell = true;
          return true;
        case 24:
          instance.Hp = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasHp = true;
          return true;
        case 32:
          instance.Fufur = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasFufur = true;
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// All four fields are written regardless of their has flags, so a zero Hp is still sent
    /// explicitly.
    /// </summary>
    public static void Serialize(Stream stream, WarHeroData instance) {
      stream.WriteByte(8);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Team);
      stream.WriteByte(16);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Poscell);
      stream.WriteByte(24);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Hp);
      stream.WriteByte(32);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Fufur);
    }

    public static byte[] SerializeToBytes(WarHeroData instance) {
      using (MemoryStream memory = new MemoryStream()) {
        Serialize(memory, instance);
        return memory.ToArray();
      }
    }

    public int Team { get; set; }

    public int Poscell { get; set; }

    public int Hp { get; set; }

    public int Fufur { get; set; }

  }

  /// <summary>
  /// Three integer fields followed by a repeated list of WarHeroData, each entry written as its own
  /// length-prefixed field 4.
  /// </summary>
  public class WarEndData {
    /// <summary>Field number for the "Team" field.</summary>
    public const int TeamFieldID = 1;
    /// <summary>Field number for the "Finish" field.</summary>
    public const int FinishFieldID = 2;
    /// <summary>Field number for the "IdWar" field.</summary>
    public const int IdWarFieldID = 3;
    /// <summary>Field number for the "Hero" field.</summary>
    public const int HeroFieldID = 4;

    public bool hasTeam;
    public bool hasFinish;
    public bool hasIdWar;
    public bool hasHero;

    public WarEndData() {
    }

    public static WarEndData Deserialize(Stream stream) {
      WarEndData result = new WarEndData();
      Deserialize(stream, result);
      return result;
    }

    public static WarEndData DeserializeLengthDelimited(Stream stream) {
      WarEndData result = new WarEndData();
      DeserializeLengthDelimited(stream, result);
      return result;
    }

    public static WarEndData Deserialize(byte[] buffer) {
      WarEndData result = new WarEndData();
      using (MemoryStream memory = new MemoryStream(buffer)) {
        Deserialize(memory, result);
      }
      return result;
    }

    public static WarEndData Deserialize(byte[] buffer, WarEndData instance) {
      using (MemoryStream memory = new MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    public static WarEndData Deserialize(Stream stream, WarEndData instance) {
      // Creates the Hero list before reading so ReadField can append; an existing list is kept and
      // new heroes are added to it.
      if (instance.Hero == null) {
        instance.Hero = new List<WarHeroData>();
      }
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          break;
        }
        if (!ReadField(stream, keyByte, instance)) {
          UnknownField.Skip(stream, keyByte);
        }
      }
      return instance;
    }

    public static WarEndData DeserializeLengthDelimited(Stream stream, WarEndData instance) {
      if (instance.Hero == null) {
        instance.Hero = new List<WarHeroData>();
      }
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit) {
            break;
          }
          throw new System.InvalidOperationException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          throw new EndOfStreamException();
        }
        if (!ReadField(stream, keyByte, instance)) {
          UnknownField.Skip(stream, keyByte);
        }
      }
      return instance;
    }

    private static bool ReadField(Stream stream, int keyByte, WarEndData instance) {
      switch (keyByte) {
        case 8:
          instance.Team = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasTeam = true;
          return true;
        case 16:
          instance.Finish = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasFinish = true;
          return true;
        case 24:
          instance.IdWar = (int)ProtocolParser.ReadUInt64(stream);
          instance.hasIdWar = true;
          return true;
        // Key 34 is field 4 with wire type 2; each occurrence holds one hero, read through the
        // length-prefixed reader so it stops at its own prefix.
        case 34:
          instance.Hero.Add(WarHeroData.DeserializeLengthDelimited(stream));
          instance.hasHero = true;
          return true;
        default:
          return false;
      }
    }

    public static void Serialize(Stream stream, WarEndData instance) {
      stream.WriteByte(8);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Team);
      stream.WriteByte(16);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Finish);
      stream.WriteByte(24);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.IdWar);
      // A null or empty Hero list writes no key 34 at all, so the reader sees no heroes and leaves
      // hasHero false.
      if (instance.Hero != null) {
        foreach (WarHeroData hero in instance.Hero) {
          stream.WriteByte(34);
          using (MemoryStream nested = new MemoryStream()) {
            WarHeroData.Serialize(nested, hero);
            uint length = (uint)nested.Length;
            ProtocolParser.WriteUInt32(stream, length);
            stream.Write(nested.GetBuffer(), 0, (int)length);
          }
        }
      }
    }

    public static byte[] SerializeToBytes(WarEndData instance) {
      using (MemoryStream memory = new MemoryStream()) {
        Serialize(memory, instance);
        return memory.ToArray();
      }
    }

    public int Team { get; set; }

    public int Finish { get; set; }

    public int IdWar { get; set; }

    public List<WarHeroData> Hero { get; set; }

  }

}

#endregion Designer generated code
