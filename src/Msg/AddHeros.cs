/*
 * Reads and writes a message whose single repeated field is a list of unsigned 32-bit integers, in
 * the protocol buffers wire format through the SilentOrbit parser. Each value travels as its own
 * key byte 8 followed by a varint, both when written and when read. The stream Deserialize
 * overload reads until the end of the stream, and DeserializeLengthDelimited stops at a varint
 * size prefix. The byte-array overloads wrap the buffer in a memory stream and call the stream
 * overload. Both readers append to Heros and set hasHeros.
 */
using System.Collections.Generic;
namespace Msg
{
  public class AddHeros
  {
    public const int HerosFieldID = 1;
    /// <summary>
    /// Becomes true when the first value is read and is never cleared by the readers.
    /// </summary>
    public bool hasHeros = false;
    public System.Collections.Generic.List<uint> Heros { get; set; }
    public static AddHeros Deserialize(System.IO.Stream stream)
    {
      AddHeros instance = new AddHeros();
      Deserialize(stream, instance);
      return instance;
    }

    public static AddHeros DeserializeLengthDelimited(System.IO.Stream stream)
    {
      AddHeros instance = new AddHeros();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static AddHeros Deserialize(byte[] buffer)
    {
      var instance = new AddHeros();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static AddHeros Deserialize(byte[] buffer, AddHeros instance)
    {
      using(var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Appends to any existing Heros list rather than replacing it, so an instance that is read
    /// twice holds the values of both reads.
    /// </summary>
    public static AddHeros Deserialize(System.IO.Stream stream, AddHeros instance)
    {
      if(instance.Heros == null)
        instance.Heros = new System.Collections.Generic.List<uint>();
      while(true)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
        switch(keyByte)
        {
          // Key 8 is field 1 with wire type 0, a varint, and each occurrence adds one value, so
          // three such keys produce three list entries. This case handles only that
          // one-key-per-value form; any other key falls to the skip path.
          case 8:
            instance.Heros.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream));
            instance.hasHeros = true;
            continue;
          default:
            // Unknown keys are decoded and their values skipped by wire type; a field number of 0
            // means the bytes do not form a valid key.
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
        }
      }

      return instance;
    }

    public static AddHeros DeserializeLengthDelimited(System.IO.Stream stream, AddHeros instance)
    {
      if(instance.Heros == null)
        instance.Heros = new System.Collections.Generic.List<uint>();
      // The varint prefix counts the bytes of the body and is turned into an absolute end
      // position, so the loop can compare it with Position.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch(keyByte)
        {
          case 8:
            instance.Heros.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream));
            instance.hasHeros = true;
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      // Overshooting the prefixed size, for example a varint that straddles the limit, ends here
      // with an exception.
      if (stream.Position != limit)
        throw new System.InvalidOperationException("Read past max limit");
      return instance;
    }

    public static void Serialize(System.IO.Stream stream, AddHeros instance)
    {
      if(instance.Heros != null)
        foreach(var element in instance.Heros)
        {
          // Each value is a standalone varint, so no nesting or length prefix is written; a null
          // or empty list writes nothing.
          stream.WriteByte(8);
          SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, element);
        }
    }

    public static byte[] SerializeToBytes(AddHeros instance)
    {
      using(var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

  }

}
