/*
 * Reads and writes a message with one repeated field, a list of nested ActControl messages, in the
 * protocol buffers wire format through the SilentOrbit parser. The byte-array Deserialize
 * overloads wrap the buffer in a memory stream and call the stream overload, which reads until the
 * end of the stream. DeserializeLengthDelimited first reads a varint size and stops after that
 * many bytes. Both readers append to Controls and set hasControls. Serialize writes each element
 * as key byte 10, a varint length and the element's bytes, and SerializeToBytes collects that
 * output into an array.
 */
namespace Msg
{
  public class ActControls
  {
    public const int ControlsFieldID = 1;
    /// <summary>
    /// Becomes true once at least one Controls element is read; the readers never reset it, so it
    /// stays true when an instance is reused.
    /// </summary>
    public bool hasControls = false;
    public System.Collections.Generic.List<Msg.ActControl> Controls { get; set; }
    public static ActControls Deserialize(System.IO.Stream stream)
    {
      ActControls instance = new ActControls();
      Deserialize(stream, instance);
      return instance;
    }

    public static ActControls DeserializeLengthDelimited(System.IO.Stream stream)
    {
      ActControls instance = new ActControls();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static ActControls Deserialize(byte[] buffer)
    {
      var instance = new ActControls();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static ActControls Deserialize(byte[] buffer, ActControls instance)
    {
      using(var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Merges into the given instance: an existing Controls list is kept and appended to, so
    /// reading twice into one instance accumulates the elements of both reads.
    /// </summary>
    public static ActControls Deserialize(System.IO.Stream stream, ActControls instance)
    {
      if(instance.Controls == null)
        instance.Controls = new System.Collections.Generic.List<Msg.ActControl>();
      while(true)
      {
        int keyByte = stream.ReadByte();
        // End of stream is the normal exit here, since this form carries no length prefix to stop
        // at.
        if(keyByte == -1)
          break;
        switch(keyByte)
        {
          // Byte 10 is the protobuf key for field 1 with wire type 2 (1 << 3 | 2), a
          // length-delimited nested message whose own reader consumes its size prefix.
          case 10:
            instance.Controls.Add(Msg.ActControl.DeserializeLengthDelimited(stream));
            instance.hasControls = true;
            continue;
          default:
            // Any other key is decoded in full, which may take several bytes, and its value is
            // skipped according to its wire type, so unknown fields are passed over; field number
            // 0 is never valid in protobuf.
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
        }
      }

      return instance;
    }

    public static ActControls DeserializeLengthDelimited(System.IO.Stream stream, ActControls instance)
    {
      if(instance.Controls == null)
        instance.Controls = new System.Collections.Generic.List<Msg.ActControl>();
      // The size becomes an absolute end position: a prefix of 5 that leaves the stream at
      // position 1 gives a limit of 6. This relies on the stream supporting Position.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch(keyByte)
        {
          case 10:
            instance.Controls.Add(Msg.ActControl.DeserializeLengthDelimited(stream));
            instance.hasControls = true;
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      // A nested read or skip that runs beyond the prefixed size ends past the limit and is
      // reported here instead of being accepted.
      if (stream.Position != limit)
        throw new System.InvalidOperationException("Read past max limit");
      return instance;
    }

    public static void Serialize(System.IO.Stream stream, ActControls instance)
    {
      if(instance.Controls != null)
        foreach(var element in instance.Controls)
        {
          stream.WriteByte(10);
          // Each element is serialized into a scratch stream first because its length prefix must
          // come before its bytes; a 3-byte element is written as 0A 03 followed by those 3 bytes.
          using(var ms = new System.IO.MemoryStream())
          {
            Msg.ActControl.Serialize(ms, element);
            uint serSize = unchecked((uint)ms.Length);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, serSize);
            // GetBuffer can return an array larger than the data written, so only serSize bytes
            // are copied.
            stream.Write(ms.GetBuffer(), 0, (int)serSize);
          }
        }
    }

    public static byte[] SerializeToBytes(ActControls instance)
    {
      using(var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

  }

}
