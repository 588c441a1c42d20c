/*
 * Reads and writes six activity and liveness message types in the Protocol Buffers wire format,
 * using SilentOrbit's ProtocolParser for varints, strings, keys and skipping. Each class pairs
 * public properties with has-flags. Its Deserialize overloads all feed two core loops: one reads
 * to the end of the stream, the other stops at a varint length prefix. Serialize and
 * SerializeToBytes handle output. Nested repeated messages, ItemList in FinishActivityMon and
 * LivenessData in Liveness, are read through the nested type's DeserializeLengthDelimited and
 * written by serializing into a scratch MemoryStream first to learn their length. Keys that match
 * no known field are skipped, and only the read path sets the has-flags.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::System.Collections.Generic;
using System.IO;

namespace Msg {

  #region Messages
  /// <summary>
  /// Field 1 is Result as a varint uint32 and field 2 is Items, a repeated ItemList. Key bytes
  /// follow the protobuf rule (field &lt;&lt; 3) | wire type, so 8 is field 1 varint and 18 is
  /// field 2 length-delimited (2 &lt;&lt; 3 | 2).
  /// </summary>
  public class FinishActivityMon {

    /// <summary>
    /// The switch and Serialize below use literal key bytes rather than these constants, so editing
    /// a constant alone leaves the wire format unchanged.
    /// </summary>
    public const int ResultFieldID = 1;
    public const int ItemsFieldID = 2;

    public FinishActivityMon() {}
    
    public uint Result { get; set; }
    /// <summary>
    /// Set true only when a Deserialize method reads field 1; nothing here resets it, and Serialize
    /// does not consult it.
    /// </summary>
    public bool hasResult;

    /// <summary>
    /// Null on a fresh instance. Both Deserialize loops create an empty list first, so after any
    /// read Items is non-null even when no items arrived, while hasItems stays false.
    /// </summary>
    public pb::List<ItemList> Items { get; set; }
    public bool hasItems;

    /// <summary>
    /// Treats everything left in the stream as one message, with no length prefix.
    /// </summary>
    public static FinishActivityMon Deserialize(Stream stream)
    {
      FinishActivityMon instance = new FinishActivityMon();
      Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a varint byte count first and reads exactly that many bytes, so several messages can
    /// sit back to back in one stream.
    /// </summary>
    public static FinishActivityMon DeserializeLengthDelimited(Stream stream)
    {
      FinishActivityMon instance = new FinishActivityMon();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    /// <summary>
    /// The whole array is one message; it must not start with a length prefix.
    /// </summary>
    public static FinishActivityMon Deserialize(byte[] buffer)
    {
      FinishActivityMon instance = new FinishActivityMon();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Merges into an existing instance: scalars present in the buffer overwrite, and Items entries
    /// are appended to whatever the list already holds.
    /// </summary>
    public static FinishActivityMon Deserialize(byte[] buffer, FinishActivityMon instance)
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Unbounded loop whose only normal exit is ReadByte returning -1. A stream that ends cleanly
    /// between fields therefore yields a partially filled instance rather than an error.
    /// </summary>
    public static FinishActivityMon Deserialize(Stream stream, FinishActivityMon instance)
    {
      if (instance.Items == null)
        instance.Items = new pb::List<ItemList>();
      while (true)
      {
        // Keys for fields 1 to 15 fit in one varint byte (under 128), which is why a single byte
        // can be matched directly in the switch.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        
        switch (keyByte)
        {
          case 8:
            // ReadUInt32 decodes a varint. For example, bytes 8, 172, 2 give Result = 300, since
            // 172 & 127 = 44 and 2 << 7 = 256.
            instance.Result = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasResult = true;
            continue;
          case 18:
            // Each key-18 record adds one element, so Items keeps wire order.
            // ItemList.DeserializeLengthDelimited reads the element and leaves the stream at the
            // next key.
            instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
            instance.hasItems = true;
            continue;
        }
        
          // Reached for unknown fields or multi-byte keys. ReadKey finishes decoding from the byte
          // already consumed. Field number 0 is invalid in protobuf, so it throws; otherwise
          // SkipKey moves past the value according to its wire type.
          var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
          if (key.Field == 0)
            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
          
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    /// <summary>
    /// Same field handling as the unbounded loop, but confined to a length-prefixed span.
    /// </summary>
    public static FinishActivityMon DeserializeLengthDelimited(Stream stream, FinishActivityMon instance)
    {
      if (instance.Items == null)
        instance.Items = new pb::List<ItemList>();
      // The prefix is read as a varint and added to the Position just after it. For example,
      // Position 10 with prefix 5 gives limit 15, so bytes 10 to 14 belong to this message. The
      // stream must allow reading Position.
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // Stops exactly at the limit. If a field read overran it, the declared length was too
        // short, and it throws instead of consuming the next message's bytes.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new System.InvalidOperationException("Read past max limit");
        }
        // Inside the bound, end of stream is an error, unlike the unbounded loop.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          case 8:
            instance.Result = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasResult = true;
            continue;
          case 18:
            instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
            instance.hasItems = true;
            continue;
        }
        
          var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
          if (key.Field == 0)
            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
          
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }
    
    /// <summary>
    /// Result is written even when 0 and regardless of hasResult, so a default instance gives bytes
    /// 8, 0. A null Items list is skipped, and an empty list writes nothing more.
    /// </summary>
    public static void Serialize(Stream stream, FinishActivityMon instance)
    {
      stream.WriteByte(8);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
      if (instance.Items != null)
        foreach(var element in instance.Items)
        {
          // Every element gets its own key byte, so the repeated field is written unpacked.
          stream.WriteByte(18);
          using(var ms = new MemoryStream())
          {
            // The element goes into a scratch stream first because its length must be written
            // before its bytes, and the varint length's size depends on that value.
            ItemList.Serialize(ms, element);
            uint msLength = (uint)ms.Length;
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLength);
            // GetBuffer returns the backing array, which can be larger than the data, so msLength
            // bounds the copy. A 4-byte element produces 18, 4, then those 4 bytes.
            stream.Write(ms.GetBuffer(), 0, (int)msLength);
          }
        }

    }

    /// <summary>
    /// ToArray copies only the written bytes and adds no length prefix, so the result pairs with
    /// Deserialize(byte[]), not DeserializeLengthDelimited.
    /// </summary>
    public static byte[] SerializeToBytes(FinishActivityMon instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }

  /// <summary>
  /// Two varint fields: Type under key 8 and Id under key 16 (2 &lt;&lt; 3 | 0).
  /// </summary>
  public class ActivityMonPrize {

    public const int TypeFieldID = 1;
    public const int IdFieldID = 2;

    public ActivityMonPrize() {}
    
    public uint Type { get; set; }
    public bool hasType;

    public uint Id { get; set; }
    public bool hasId;

    /// <summary>
    /// Reads to end of stream; see the core loop below.
    /// </summary>
    public static ActivityMonPrize Deserialize(Stream stream)
    {
      ActivityMonPrize instance = new ActivityMonPrize();
      Deserialize(stream, instance);
      return instance;
    }

    public static ActivityMonPrize DeserializeLengthDelimited(Stream stream)
    {
      ActivityMonPrize instance = new ActivityMonPrize();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    public static ActivityMonPrize Deserialize(byte[] buffer)
    {
      ActivityMonPrize instance = new ActivityMonPrize();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    public static ActivityMonPrize Deserialize(byte[] buffer, ActivityMonPrize instance)
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Each field read simply assigns, so if a key repeats on the wire, the last value wins.
    /// </summary>
    public static ActivityMonPrize Deserialize(Stream stream, ActivityMonPrize instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        
        switch (keyByte)
        {
          case 8:
            instance.Type = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasType = true;
            continue;
          case 16:
            instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasId = true;
            continue;
        }
        
          // Multi-byte keys and fields other than 1 and 2 are decoded here and skipped.
          var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
          if (key.Field == 0)
            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
          
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    /// <summary>
    /// No list to prepare, so it starts straight from the length prefix. A prefix of 0 makes limit
    /// equal Position, and it returns at once with both has-flags false.
    /// </summary>
    public static ActivityMonPrize DeserializeLengthDelimited(Stream stream, ActivityMonPrize instance)
    {
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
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
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          case 8:
            instance.Type = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasType = true;
            continue;
          case 16:
            instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasId = true;
            continue;
        }
        
          var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
          if (key.Field == 0)
            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
          
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }
    
    /// <summary>
    /// Type is always written before Id, so a default instance produces four bytes: 8, 0, 16, 0.
    /// </summary>
    public static void Serialize(Stream stream, ActivityMonPrize instance)
    {
      stream.WriteByte(8);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Type);
      stream.WriteByte(16);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
    }

    /// <summary>
    /// Gives the bare message bytes with no length prefix.
    /// </summary>
    public static byte[] SerializeToBytes(ActivityMonPrize instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }

  /// <summary>
  /// Gold under key 8 and Num under key 16, both varint uint32.
  /// </summary>
  public class AnswerActivity {

    public const int GoldFieldID = 1;
    public const int NumFieldID = 2;

    public AnswerActivity() {}
    
    public uint Gold { get; set; }
    public bool hasGold;

    public uint Num { get; set; }
    public bool hasNum;

    public static AnswerActivity Deserialize(Stream stream)
    {
      AnswerActivity instance = new AnswerActivity();
      Deserialize(stream, instance);
      return instance;
    }

    public static AnswerActivity DeserializeLengthDelimited(Stream stream)
    {
      AnswerActivity instance = new AnswerActivity();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    public static AnswerActivity Deserialize(byte[] buffer)
    {
      AnswerActivity instance = new AnswerActivity();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    public static AnswerActivity Deserialize(byte[] buffer, AnswerActivity instance)
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// A peer sending an extra field, such as field 3 as a varint (byte 24), still parses, because
    /// that key falls through to ReadKey and SkipKey.
    /// </summary>
    public static AnswerActivity Deserialize(Stream stream, AnswerActivity instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        
        switch (keyByte)
        {
          case 8:
            instance.Gold = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasGold = true;
            continue;
          case 16:
            instance.Num = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasNum = true;
            continue;
        }
        
          var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
          if (key.Field == 0)
            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
          
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static AnswerActivity DeserializeLengthDelimited(Stream stream, AnswerActivity instance)
    {
      // The uint prefix is stored in a long, so adding Position to it does not wrap within the
      // uint range.
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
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
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          case 8:
            instance.Gold = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasGold = true;
            continue;
          case 16:
            instance.Num = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasNum = true;
            continue;
        }
        
          var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
          if (key.Field == 0)
            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
          
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }
    
    /// <summary>
    /// For example, Gold = 5 and Num = 1 serialize to 8, 5, 16, 1.
    /// </summary>
    public static void Serialize(Stream stream, AnswerActivity instance)
    {
      stream.WriteByte(8);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Gold);
      stream.WriteByte(16);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Num);
    }

    /// <summary>
    /// Output pairs with Deserialize(byte[]).
    /// </summary>
    public static byte[] SerializeToBytes(AnswerActivity instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }

  /// <summary>
  /// Three varints, Id, Num and State, under keys 8, 16 and 24 (3 &lt;&lt; 3 | 0). Liveness carries
  /// a list of these as its field 3.
  /// </summary>
  public class LivenessData {

    public const int IdFieldID = 1;
    public const int NumFieldID = 2;
    public const int StateFieldID = 3;

    public LivenessData() {}
    
    public uint Id { get; set; }
    public bool hasId;

    public uint Num { get; set; }
    public bool hasNum;

    public uint State { get; set; }
    public bool hasState;

    public static LivenessData Deserialize(Stream stream)
    {
      LivenessData instance = new LivenessData();
      Deserialize(stream, instance);
      return instance;
    }

    public static LivenessData DeserializeLengthDelimited(Stream stream)
    {
      LivenessData instance = new LivenessData();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    public static LivenessData Deserialize(byte[] buffer)
    {
      LivenessData instance = new LivenessData();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    public static LivenessData Deserialize(byte[] buffer, LivenessData instance)
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Used when a whole buffer or stream holds one LivenessData; Liveness itself uses the bounded
    /// form instead.
    /// </summary>
    public static LivenessData Deserialize(Stream stream, LivenessData instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        
        switch (keyByte)
        {
          case 8:
            instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasId = true;
            continue;
          case 16:
            instance.Num = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasNum = true;
            continue;
          case 24:
            instance.State = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasState = true;
            continue;
        }
        
          var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
          if (key.Field == 0)
            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
          
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    /// <summary>
    /// Liveness calls this for each key-26 record, so the length prefix written by
    /// Liveness.Serialize is consumed here and reading stops at its end.
    /// </summary>
    public static LivenessData DeserializeLengthDelimited(Stream stream, LivenessData instance)
    {
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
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
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          case 8:
            instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasId = true;
            continue;
          case 16:
            instance.Num = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasNum = true;
            continue;
          case 24:
            instance.State = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasState = true;
            continue;
        }
        
          var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
          if (key.Field == 0)
            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
          
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }
    
    /// <summary>
    /// All three fields are always written. A default instance gives 8, 0, 16, 0, 24, 0, which is
    /// the six bytes Liveness.Serialize measures as that element's length.
    /// </summary>
    public static void Serialize(Stream stream, LivenessData instance)
    {
      stream.WriteByte(8);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
      stream.WriteByte(16);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Num);
      stream.WriteByte(24);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.State);
    }

    /// <summary>
    /// Bare bytes, with no length prefix.
    /// </summary>
    public static byte[] SerializeToBytes(LivenessData instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }

  /// <summary>
  /// Field 1 is _Id, a string under key 10 (1 &lt;&lt; 3 | 2); field 2 is PlayerId (16); field 3 is
  /// Data, repeated LivenessData (26); field 4 is Score (32); field 5 is Prize (40).
  /// </summary>
  public class Liveness {

    public const int _IdFieldID = 1;
    public const int PlayerIdFieldID = 2;
    public const int DataFieldID = 3;
    public const int ScoreFieldID = 4;
    public const int PrizeFieldID = 5;

    public Liveness() {}
    
    /// <summary>
    /// The only reference-typed scalar here. It stays null until read, which is why Serialize
    /// checks it.
    /// </summary>
    public string _Id { get; set; }
    public bool has_Id;

    public uint PlayerId { get; set; }
    public bool hasPlayerId;

    /// <summary>
    /// Null until a Deserialize method runs, which then creates an empty list before reading;
    /// entries are appended, never replaced.
    /// </summary>
    public pb::List<LivenessData> Data { get; set; }
    public bool hasData;

    public uint Score { get; set; }
    public bool hasScore;

    public uint Prize { get; set; }
    public bool hasPrize;

    public static Liveness Deserialize(Stream stream)
    {
      Liveness instance = new Liveness();
      Deserialize(stream, instance);
      return instance;
    }

    public static Liveness DeserializeLengthDelimited(Stream stream)
    {
      Liveness instance = new Liveness();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    public static Liveness Deserialize(byte[] buffer)
    {
      Liveness instance = new Liveness();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    public static Liveness Deserialize(byte[] buffer, Liveness instance)
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Creating Data before the loop lets the key-26 case add to it without a null check.
    /// </summary>
    public static Liveness Deserialize(Stream stream, Liveness instance)
    {
      if (instance.Data == null)
        instance.Data = new pb::List<LivenessData>();
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        
        switch (keyByte)
        {
          case 10:
            // Key 10 carries length-delimited bytes, which ReadString turns into the string.
            instance._Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            instance.has_Id = true;
            continue;
          case 16:
            instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPlayerId = true;
            continue;
          case 26:
            // Hands off to LivenessData's bounded reader, which returns once its declared length
            // is consumed and leaves the stream at the next Liveness key.
            instance.Data.Add(LivenessData.DeserializeLengthDelimited(stream));
            instance.hasData = true;
            continue;
          case 32:
            instance.Score = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasScore = true;
            continue;
          case 40:
            instance.Prize = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPrize = true;
            continue;
        }
        
          var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
          if (key.Field == 0)
            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
          
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static Liveness DeserializeLengthDelimited(Stream stream, Liveness instance)
    {
      if (instance.Data == null)
        instance.Data = new pb::List<LivenessData>();
      // Same bound check as the other bounded readers. Nested LivenessData spans must finish
      // inside this limit, or the check throws.
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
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
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          case 10:
            instance._Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            instance.has_Id = true;
            continue;
          case 16:
            instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPlayerId = true;
            continue;
          case 26:
            instance.Data.Add(LivenessData.DeserializeLengthDelimited(stream));
            instance.hasData = true;
            continue;
          case 32:
            instance.Score = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasScore = true;
            continue;
          case 40:
            instance.Prize = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPrize = true;
            continue;
        }
        
          var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
          if (key.Field == 0)
            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
          
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }
    
    /// <summary>
    /// Writes fields in ascending number order: _Id, PlayerId, each Data element, Score, Prize.
    /// </summary>
    public static void Serialize(Stream stream, Liveness instance)
    {
      // When _Id is null, no key 10 is written, so a reader's has_Id stays false. An empty string
      // is still written under key 10.
      if (instance._Id != null)
      {
        stream.WriteByte(10);
        // The string is encoded as UTF-8 before WriteBytes, matching ReadString on the read path.
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
      }
      stream.WriteByte(16);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);
      if (instance.Data != null)
        foreach(var element in instance.Data)
        {
          // As in FinishActivityMon, each element is measured in a scratch stream, then written as
          // key 26, varint length, bytes.
          stream.WriteByte(26);
          using(var ms = new MemoryStream())
          {
            LivenessData.Serialize(ms, element);
            uint msLength = (uint)ms.Length;
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLength);
            stream.Write(ms.GetBuffer(), 0, (int)msLength);
          }
        }

      // Score and Prize are written unconditionally, so zeros still appear on the wire.
      stream.WriteByte(32);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Score);
      stream.WriteByte(40);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Prize);
    }

    /// <summary>
    /// Bare bytes, with no length prefix.
    /// </summary>
    public static byte[] SerializeToBytes(Liveness instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }

  /// <summary>
  /// A single varint field, Score, under key 8.
  /// </summary>
  public class GetLivenessPrize {

    public const int ScoreFieldID = 1;

    public GetLivenessPrize() {}
    
    public uint Score { get; set; }
    public bool hasScore;

    public static GetLivenessPrize Deserialize(Stream stream)
    {
      GetLivenessPrize instance = new GetLivenessPrize();
      Deserialize(stream, instance);
      return instance;
    }

    public static GetLivenessPrize DeserializeLengthDelimited(Stream stream)
    {
      GetLivenessPrize instance = new GetLivenessPrize();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    public static GetLivenessPrize Deserialize(byte[] buffer)
    {
      GetLivenessPrize instance = new GetLivenessPrize();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    public static GetLivenessPrize Deserialize(byte[] buffer, GetLivenessPrize instance)
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Any key other than 8 is skipped, so only field 1 can ever set hasScore.
    /// </summary>
    public static GetLivenessPrize Deserialize(Stream stream, GetLivenessPrize instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        
        switch (keyByte)
        {
          case 8:
            instance.Score = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasScore = true;
            continue;
        }
        
          var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
          if (key.Field == 0)
            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
          
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static GetLivenessPrize DeserializeLengthDelimited(Stream stream, GetLivenessPrize instance)
    {
      // Bounded by the varint prefix; a prefix of 0 returns an instance with hasScore false.
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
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
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          case 8:
            instance.Score = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasScore = true;
            continue;
        }
        
          var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
          if (key.Field == 0)
            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
          
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }
    
    /// <summary>
    /// A default instance gives bytes 8, 0; Score = 300 gives 8, 172, 2.
    /// </summary>
    public static void Serialize(Stream stream, GetLivenessPrize instance)
    {
      stream.WriteByte(8);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Score);
    }

    /// <summary>
    /// Output pairs with Deserialize(byte[]).
    /// </summary>
    public static byte[] SerializeToBytes(GetLivenessPrize instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
  }
  #endregion
  
}

#endregion Designer generated code
