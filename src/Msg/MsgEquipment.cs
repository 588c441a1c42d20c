/*
 * Defines seven protocol-buffer message classes in the Msg namespace. Each one holds uint
 * properties (ActControl also has strings), a matching public hasX flag per property, and static
 * methods that encode and decode it with SilentOrbit's ProtocolParser. Every decode path ends in
 * one of two loops. Deserialize(Stream, instance) reads keys until end of stream, while
 * DeserializeLengthDelimited first reads a varint byte count and stops at that offset. The byte[]
 * overloads and the overloads that create a new instance only wrap those loops with a MemoryStream
 * or a fresh object. Serialize writes fields in field-number order, and SerializeToBytes collects
 * that output into an array.
 */
using System;
using System.Text;
using SilentOrbit.ProtocolBuffers;
using Msg;

namespace Msg
{
    /// <summary>
    /// Message with two varint fields, Id (field 1) and Slot (field 2). Its decode loops dispatch
    /// on the single key byte, so tag 8 means field 1 and tag 16 means field 2, both with wire type
    /// 0.
    /// </summary>
    public class PutPool
    {

        /// <summary>
        /// Decoded from tag 8 and always written by Serialize, even when it is 0 and hasId is
        /// false.
        /// </summary>
        public uint Id
        {
            get;
            set;
        }


        public uint Slot
        {
            get;
            set;
        }

        /// <summary>
        /// Set to true only by the decode loops when the matching key is read. Serialize never
        /// consults these flags, and nothing here resets them to false.
        /// </summary>
        public bool hasId;
        public bool hasSlot;
        public PutPool() { }
        /// <summary>
        /// Tag byte = FieldID * 8 + wire type, so 1 gives 8 and 2 gives 16. The loops and Serialize
        /// compare against literal tag bytes, not these constants, so renumbering a field means
        /// changing the literals as well.
        /// </summary>
        public const int IdFieldID = 1;
        public const int SlotFieldID = 2;
        /// <summary>
        /// Creates an empty instance and reads fields until the stream returns end of data. The
        /// stream must therefore hold this message and nothing after it.
        /// </summary>
        public static PutPool Deserialize( System.IO.Stream stream )
        {
            PutPool instance = new PutPool();
            Deserialize( stream, instance );
            return instance;
        }

        /// <summary>
        /// For a message preceded by a varint byte count, such as one nested in or followed by
        /// other data. Reading stops at that count, not at end of stream.
        /// </summary>
        public static PutPool DeserializeLengthDelimited( System.IO.Stream stream )
        {
            PutPool instance = new PutPool();
            DeserializeLengthDelimited( stream, instance );
            return instance;
        }


        /// <summary>
        /// Treats the whole buffer as one message, with no length prefix. An empty buffer yields an
        /// instance with default values and both flags false.
        /// </summary>
        public static PutPool Deserialize( byte[] buffer )
        {
            PutPool instance = new PutPool();
            using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( buffer ) )
                Deserialize( ms, instance );
            return instance;
        }

        /// <summary>
        /// Merges into an existing instance. Fields absent from the buffer keep their current
        /// values and flags, and fields present overwrite them.
        /// </summary>
        public static PutPool Deserialize( byte[] buffer, PutPool instance )
        {
            using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( buffer ) )
                Deserialize( ms, instance );
            return instance;
        }

        /// <summary>
        /// Repeated keys are not rejected. A later occurrence of a field overwrites the earlier
        /// value, so the last value in the stream wins.
        /// </summary>
        public static PutPool Deserialize( System.IO.Stream stream, PutPool instance )
        {
            while ( true )
            {
                // ReadByte returns -1 only at end of stream. Reaching it here, at a key boundary,
                // is the only normal exit. Running out of data inside a value is left to
                // ProtocolParser to report.
                int num = stream.ReadByte();
                if ( num != -1 )
                {
                    // Fast path for the common single-byte keys. 8 is field 1 with varint wire
                    // type.
                    if ( num == 8 )
                    {
                        instance.Id = ProtocolParser.ReadUInt32( stream );
                        instance.hasId = true;
                    }
                    else if ( num == 16 )
                    {
                        instance.Slot = ProtocolParser.ReadUInt32( stream );
                        instance.hasSlot = true;
                    }
                    else
                    {
                        // Any other byte is treated as the first byte of a key. ReadKey completes
                        // the varint key and splits it into field number and wire type, which
                        // covers fields 16 and above whose keys span more than one byte.
                        Key key = ProtocolParser.ReadKey( (byte)num, stream );
                        uint field = key.Field;
                        // Field number 0 is not valid in protocol buffers, so a zero here means
                        // the bytes are not a well-formed message. Decoding stops with an
                        // exception.
                        if ( field == 0U )
                        {
                            throw new System.IO.IOException( "Invalid field id: 0, something went wrong in the stream" );
                        }
                        // Unknown but valid fields are skipped using their wire type, so extra
                        // fields in the input do not stop decoding. Their data is discarded.
                        ProtocolParser.SkipKey( stream, key );
                    }
                }
                else
                    break;
            }
            return instance;
        }

        public static PutPool DeserializeLengthDelimited( System.IO.Stream stream, PutPool instance )
        {
            // The prefix is read as a varint byte count. Adding it to the current position
            // requires a stream that supports Position, such as the MemoryStream the byte[]
            // overloads build.
            long limit = ProtocolParser.ReadUInt32( stream );
            // Example: prefix 0x05 at position 0 leaves Position at 1, so limit = 1 + 5 = 6, and
            // the loop reads bytes 1 through 5.
            limit += stream.Position;
            while ( true )
            {
                // Checked before every key. Landing exactly on the limit ends the message. Landing
                // past it means a field value crossed the declared length, which raises an
                // InvalidOperationException.
                if ( stream.Position >= limit )
                {
                    if ( stream.Position == limit )
                        break;
                    else
                        throw new System.InvalidOperationException( "Read past max limit" );
                }
                int num = stream.ReadByte();
                if ( num == -1 )
                {
                    // Unlike the plain Deserialize, end of stream here is an error, because the
                    // length prefix promised more bytes than the stream holds.
                    throw new System.IO.EndOfStreamException();
                }
                if ( num == 8 )
                {
                    instance.Id = ProtocolParser.ReadUInt32( stream );
                    instance.hasId = true;
                }
                else if ( num == 16 )
                {
                    instance.Slot = ProtocolParser.ReadUInt32( stream );
                    instance.hasSlot = true;
                }
                else
                {
                    Key key = ProtocolParser.ReadKey( (byte)num, stream );
                    uint field = key.Field;
                    if ( field == 0U )
                    {
                        throw new System.IO.IOException( "Invalid field id: 0, something went wrong in the stream" );
                    }
                    ProtocolParser.SkipKey( stream, key );
                }
            }
            return instance;
        }

        /// <summary>
        /// Writes both fields unconditionally, in field order, each as a one-byte key followed by a
        /// varint. Example: Id = 1 and Slot = 300 produce 08 01 10 AC 02, since 300 encodes as AC
        /// 02.
        /// </summary>
        public static void Serialize( System.IO.Stream stream, PutPool instance )
        {
            stream.WriteByte( 8 );
            ProtocolParser.WriteUInt32( stream, instance.Id );
            stream.WriteByte( 16 );
            ProtocolParser.WriteUInt32( stream, instance.Slot );
        }

        /// <summary>
        /// Serializes into a growable MemoryStream and returns a copy of exactly the bytes written.
        /// No length prefix is added, so the result suits Deserialize(byte[]) and not
        /// DeserializeLengthDelimited.
        /// </summary>
        public static byte[] SerializeToBytes( PutPool instance )
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize( ms, instance );
                return ms.ToArray();
            }
        }
    }
}



namespace Msg
{
    /// <summary>
    /// Single-field message carrying Slot as field 1 with varint encoding. Its loops use continue
    /// after the known tag instead of an else chain, which has the same effect.
    /// </summary>
    public class OpenPoolSlot
    {

        public uint Slot
        {
            get;
            set;
        }

        /// <summary>
        /// True only after a decode saw tag 8. A freshly constructed or serialized instance leaves
        /// it false.
        /// </summary>
        public bool hasSlot;

        public OpenPoolSlot() { }

        public const int SlotFieldID = 1;

        public static OpenPoolSlot Deserialize( System.IO.Stream stream )
        {
            OpenPoolSlot instance = new OpenPoolSlot();
            Deserialize( stream, instance );
            return instance;
        }

        public static OpenPoolSlot DeserializeLengthDelimited( System.IO.Stream stream )
        {
            OpenPoolSlot instance = new OpenPoolSlot();
            DeserializeLengthDelimited( stream, instance );
            return instance;
        }


        public static OpenPoolSlot Deserialize( byte[] buffer )
        {
            OpenPoolSlot instance = new OpenPoolSlot();
            using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( buffer ) )
                Deserialize( ms, instance );
            return instance;
        }

        public static OpenPoolSlot Deserialize( byte[] buffer, OpenPoolSlot instance )
        {
            using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( buffer ) )
                Deserialize( ms, instance );
            return instance;
        }

        /// <summary>
        /// Same end-of-stream loop as the other classes. Tag 8 is read directly, and every other
        /// byte goes through the key check and skip below.
        /// </summary>
        public static OpenPoolSlot Deserialize( System.IO.Stream stream, OpenPoolSlot instance )
        {
            while ( true )
            {
                int num = stream.ReadByte();
                if ( num != -1 )
                {
                    if ( num == 8 )
                    {
                        instance.Slot = ProtocolParser.ReadUInt32( stream );
                        instance.hasSlot = true;
                        // Skips the unknown-key handling and returns to read the next key byte.
                        continue;
                    }
                    // Reached for any byte other than 8, including keys for field 1 with another
                    // wire type. Those are skipped, not read into Slot.
                    Key key = ProtocolParser.ReadKey( (byte)num, stream );
                    uint field = key.Field;
                    if ( field == 0 )
                    {
                        throw new System.IO.IOException( "Invalid field id: 0, something went wrong in the stream" );
                    }
                    ProtocolParser.SkipKey( stream, key );
                }
                else
                    break;
            }
            return instance;
        }

        public static OpenPoolSlot DeserializeLengthDelimited( System.IO.Stream stream, OpenPoolSlot instance )
        {
            // Limit = position after the prefix plus the prefix value. With prefix 2 at position
            // 0, the loop ends at position 3, after reading key 08 and one varint byte.
            long limit = ProtocolParser.ReadUInt32( stream );
            limit += stream.Position;
            while ( true )
            {
                if ( stream.Position >= limit )
                {
                    if ( stream.Position == limit )
                        break;
                    else
                        throw new System.InvalidOperationException( "Read past max limit" );
                }
                int num = stream.ReadByte();
                if ( num == -1 )
                {
                    throw new System.IO.EndOfStreamException();
                }
                if ( num == 8 )
                {
                    instance.Slot = ProtocolParser.ReadUInt32( stream );
                    instance.hasSlot = true;
                    continue;
                }
                Key key = ProtocolParser.ReadKey( (byte)num, stream );
                uint field = key.Field;
                if ( field == 0 )
                {
                    throw new System.IO.IOException( "Invalid field id: 0, something went wrong in the stream" );
                }
                ProtocolParser.SkipKey( stream, key );
            }
            return instance;
        }

        /// <summary>
        /// Always writes the key and value, so Slot = 0 still produces the two bytes 08 00, and a
        /// decoded copy then has hasSlot true.
        /// </summary>
        public static void Serialize( System.IO.Stream stream, OpenPoolSlot instance )
        {
            stream.WriteByte( 8 );
            ProtocolParser.WriteUInt32( stream, instance.Slot );
        }

        public static byte[] SerializeToBytes( OpenPoolSlot instance )
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize( ms, instance );
                return ms.ToArray();
            }
        }
    }
}



namespace Msg
{
    /// <summary>
    /// Same wire layout as OpenPoolSlot, a single uint Slot under tag 8, so the bytes of either
    /// class decode as the other.
    /// </summary>
    public class QuickPool
    {

        public uint Slot
        {
            get;
            set;
        }

        /// <summary>
        /// Set by the decode loops when tag 8 appears. Serialize neither reads nor clears it.
        /// </summary>
        public bool hasSlot;

        public QuickPool() { }

        public const int SlotFieldID = 1;

        public static QuickPool Deserialize( System.IO.Stream stream )
        {
            QuickPool instance = new QuickPool();
            Deserialize( stream, instance );
            return instance;
        }

        public static QuickPool DeserializeLengthDelimited( System.IO.Stream stream )
        {
            QuickPool instance = new QuickPool();
            DeserializeLengthDelimited( stream, instance );
            return instance;
        }


        public static QuickPool Deserialize( byte[] buffer )
        {
            QuickPool instance = new QuickPool();
            using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( buffer ) )
                Deserialize( ms, instance );
            return instance;
        }

        public static QuickPool Deserialize( byte[] buffer, QuickPool instance )
        {
            using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( buffer ) )
                Deserialize( ms, instance );
            return instance;
        }

        /// <summary>
        /// Reads until end of stream. Repeated tag-8 entries overwrite Slot, leaving the last one.
        /// </summary>
        public static QuickPool Deserialize( System.IO.Stream stream, QuickPool instance )
        {
            while ( true )
            {
                int num = stream.ReadByte();
                if ( num != -1 )
                {
                    if ( num == 8 )
                    {
                        instance.Slot = ProtocolParser.ReadUInt32( stream );
                        instance.hasSlot = true;
                        continue;
                    }
                    Key key = ProtocolParser.ReadKey( (byte)num, stream );
                    uint field = key.Field;
                    if ( field == 0 )
                    {
                        throw new System.IO.IOException( "Invalid field id: 0, something went wrong in the stream" );
                    }
                    ProtocolParser.SkipKey( stream, key );
                }
                else
                    break;
            }
            return instance;
        }

        public static QuickPool DeserializeLengthDelimited( System.IO.Stream stream, QuickPool instance )
        {
            // Needs a seekable stream because it compares Position against the computed limit
            // before each key.
            long limit = ProtocolParser.ReadUInt32( stream );
            limit += stream.Position;
            while ( true )
            {
                if ( stream.Position >= limit )
                {
                    if ( stream.Position == limit )
                        break;
                    else
                        throw new System.InvalidOperationException( "Read past max limit" );
                }
                int num = stream.ReadByte();
                if ( num == -1 )
                {
                    throw new System.IO.EndOfStreamException();
                }
                if ( num == 8 )
                {
                    instance.Slot = ProtocolParser.ReadUInt32( stream );
                    instance.hasSlot = true;
                    continue;
                }
                Key key = ProtocolParser.ReadKey( (byte)num, stream );
                uint field = key.Field;
                if ( field == 0 )
                {
                    throw new System.IO.IOException( "Invalid field id: 0, something went wrong in the stream" );
                }
                ProtocolParser.SkipKey( stream, key );
            }
            return instance;
        }

        /// <summary>
        /// Output is 08 followed by the varint of Slot. For example, Slot = 127 gives 08 7F and
        /// Slot = 128 gives 08 80 01.
        /// </summary>
        public static void Serialize( System.IO.Stream stream, QuickPool instance )
        {
            stream.WriteByte( 8 );
            ProtocolParser.WriteUInt32( stream, instance.Slot );
        }

        public static byte[] SerializeToBytes( QuickPool instance )
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize( ms, instance );
                return ms.ToArray();
            }
        }
    }
}



namespace Msg
{
/// <summary>
/// Another single-field message with Slot as field 1, encoded the same way as OpenPoolSlot and
/// QuickPool.
/// </summary>
public class OutPool
{

    public uint Slot
    {
        get;
        set;
    }

    /// <summary>
    /// False unless a decode loop reads tag 8 into this instance.
    /// </summary>
    public bool hasSlot;

    public OutPool() { }

    public const int SlotFieldID = 1;

    public static OutPool Deserialize( System.IO.Stream stream )
    {
        OutPool instance = new OutPool();
        Deserialize( stream, instance );
        return instance;
    }

    public static OutPool DeserializeLengthDelimited( System.IO.Stream stream )
    {
        OutPool instance = new OutPool();
        DeserializeLengthDelimited( stream, instance );
        return instance;
    }


    public static OutPool Deserialize( byte[] buffer )
    {
        OutPool instance = new OutPool();
        using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( buffer ) )
            Deserialize( ms, instance );
        return instance;
    }

    public static OutPool Deserialize( byte[] buffer, OutPool instance )
    {
        using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( buffer ) )
            Deserialize( ms, instance );
        return instance;
    }

    /// <summary>
    /// Reads until end of stream. Field-0 keys abort with an IOException, and other unknown keys
    /// are skipped.
    /// </summary>
    public static OutPool Deserialize( System.IO.Stream stream, OutPool instance )
    {
        while ( true )
        {
            int num = stream.ReadByte();
            if ( num != -1 )
            {
                if ( num == 8 )
                {
                    instance.Slot = ProtocolParser.ReadUInt32( stream );
                    instance.hasSlot = true;
                    continue;
                }
                Key key = ProtocolParser.ReadKey( (byte)num, stream );
                uint field = key.Field;
                if ( field == 0 )
                {
                    throw new System.IO.IOException( "Invalid field id: 0, something went wrong in the stream" );
                }
                ProtocolParser.SkipKey( stream, key );
            }
            else
                break;
        }
        return instance;
    }

    /// <summary>
    /// Ends at the byte offset computed from the varint prefix. An end of stream before it raises
    /// an EndOfStreamException, and overshooting it raises an InvalidOperationException.
    /// </summary>
    public static OutPool DeserializeLengthDelimited( System.IO.Stream stream, OutPool instance )
    {
        long limit = ProtocolParser.ReadUInt32( stream );
        limit += stream.Position;
        while ( true )
        {
            if ( stream.Position >= limit )
            {
                if ( stream.Position == limit )
                    break;
                else
                    throw new System.InvalidOperationException( "Read past max limit" );
            }
            int num = stream.ReadByte();
            if ( num == -1 )
            {
                throw new System.IO.EndOfStreamException();
            }
            if ( num == 8 )
            {
                instance.Slot = ProtocolParser.ReadUInt32( stream );
                instance.hasSlot = true;
                continue;
            }
            Key key = ProtocolParser.ReadKey( (byte)num, stream );
            uint field = key.Field;
            if ( field == 0 )
            {
                throw new System.IO.IOException( "Invalid field id: 0, something went wrong in the stream" );
            }
            ProtocolParser.SkipKey( stream, key );
        }
        return instance;
    }

    /// <summary>
    /// Writes the key unconditionally, so even a default instance serializes to 08 00.
    /// </summary>
    public static void Serialize( System.IO.Stream stream, OutPool instance )
    {
        stream.WriteByte( 8 );
        ProtocolParser.WriteUInt32( stream, instance.Slot );
    }

    public static byte[] SerializeToBytes( OutPool instance )
    {
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
        {
            Serialize( ms, instance );
            return ms.ToArray();
        }
    }
}
/// <summary>
/// Three varint fields: Id (field 1, tag 8), Type (field 2, tag 16) and Time (field 3, tag 24).
/// Each has its own presence flag.
/// </summary>
public class StartKnead
{

    public uint Id
    {
        get;
        set;
    }


    public uint Type
    {
        get;
        set;
    }


    public uint Time
    {
        get;
        set;
    }

    /// <summary>
    /// Presence flags are set only by decoding. A constructed instance has all three false, and
    /// Serialize does not update them.
    /// </summary>
    public bool hasId;
    public bool hasType;
    public bool hasTime;
    public StartKnead() { }
    /// <summary>
    /// Tags used by the loops are these values times 8: 8, 16 and 24.
    /// </summary>
    public const int IdFieldID = 1;
    public const int TypeFieldID = 2;
    public const int TimeFieldID = 3;
    public static StartKnead Deserialize( System.IO.Stream stream )
    {
        StartKnead instance = new StartKnead();
        Deserialize( stream, instance );
        return instance;
    }

    public static StartKnead DeserializeLengthDelimited( System.IO.Stream stream )
    {
        StartKnead instance = new StartKnead();
        DeserializeLengthDelimited( stream, instance );
        return instance;
    }


    public static StartKnead Deserialize( byte[] buffer )
    {
        StartKnead instance = new StartKnead();
        using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( buffer ) )
            Deserialize( ms, instance );
        return instance;
    }

    public static StartKnead Deserialize( byte[] buffer, StartKnead instance )
    {
        using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( buffer ) )
            Deserialize( ms, instance );
        return instance;
    }

    /// <summary>
    /// Known tags are matched in any order. Fields missing from the input keep the instance's
    /// existing values, which matters when merging through the byte[]-with-instance overload.
    /// </summary>
    public static StartKnead Deserialize( System.IO.Stream stream, StartKnead instance )
    {
        while ( true )
        {
            int num = stream.ReadByte();
            if ( num != -1 )
            {
                if ( num == 8 )
                {
                    instance.Id = ProtocolParser.ReadUInt32( stream );
                    instance.hasId = true;
                }
                else if ( num == 16 )
                {
                    instance.Type = ProtocolParser.ReadUInt32( stream );
                    instance.hasType = true;
                }
                else if ( num == 24 )
                {
                    // 24 is field 3 with varint wire type: 3 << 3 | 0.
                    instance.Time = ProtocolParser.ReadUInt32( stream );
                    instance.hasTime = true;
                }
                else
                {
                    // Tags such as 10 (field 1 with length-delimited wire type) are not matched
                    // above. They fall through here and are skipped, leaving Id untouched.
                    Key key = ProtocolParser.ReadKey( (byte)num, stream );
                    uint field = key.Field;
                    if ( field == 0U )
                    {
                        throw new System.IO.IOException( "Invalid field id: 0, something went wrong in the stream" );
                    }
                    ProtocolParser.SkipKey( stream, key );
                }
            }
            else
                break;
        }
        return instance;
    }

    /// <summary>
    /// Same key dispatch as Deserialize, bounded by the prefix length instead of end of stream.
    /// </summary>
    public static StartKnead DeserializeLengthDelimited( System.IO.Stream stream, StartKnead instance )
    {
        long limit = ProtocolParser.ReadUInt32( stream );
        limit += stream.Position;
        while ( true )
        {
            if ( stream.Position >= limit )
            {
                if ( stream.Position == limit )
                    break;
                else
                    throw new System.InvalidOperationException( "Read past max limit" );
            }
            int num = stream.ReadByte();
            if ( num == -1 )
            {
                throw new System.IO.EndOfStreamException();
            }
            if ( num == 8 )
            {
                instance.Id = ProtocolParser.ReadUInt32( stream );
                instance.hasId = true;
            }
            else if ( num == 16 )
            {
                instance.Type = ProtocolParser.ReadUInt32( stream );
                instance.hasType = true;
            }
            else if ( num == 24 )
            {
                instance.Time = ProtocolParser.ReadUInt32( stream );
                instance.hasTime = true;
            }
            else
            {
                Key key = ProtocolParser.ReadKey( (byte)num, stream );
                uint field = key.Field;
                if ( field == 0U )
                {
                    throw new System.IO.IOException( "Invalid field id: 0, something went wrong in the stream" );
                }
                ProtocolParser.SkipKey( stream, key );
            }
        }
        return instance;
    }

    /// <summary>
    /// Writes all three fields in order. Example: Id = 2, Type = 1 and Time = 0 produce 08 02 10 01
    /// 18 00.
    /// </summary>
    public static void Serialize( System.IO.Stream stream, StartKnead instance )
    {
        stream.WriteByte( 8 );
        ProtocolParser.WriteUInt32( stream, instance.Id );
        stream.WriteByte( 16 );
        ProtocolParser.WriteUInt32( stream, instance.Type );
        stream.WriteByte( 24 );
        ProtocolParser.WriteUInt32( stream, instance.Time );
    }

    /// <summary>
    /// Returns only the message bytes, without a length prefix.
    /// </summary>
    public static byte[] SerializeToBytes( StartKnead instance )
    {
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
        {
            Serialize( ms, instance );
            return ms.ToArray();
        }
    }
}
/// <summary>
/// Four varint fields, Slot, Type, Way and Cri, numbered 1 to 4 with tags 8, 16, 24 and 32.
/// </summary>
public class SlotUp
{

    public uint Slot
    {
        get;
        set;
    }


    public uint Type
    {
        get;
        set;
    }


    public uint Way
    {
        get;
        set;
    }


    public uint Cri
    {
        get;
        set;
    }

    /// <summary>
    /// Each flag marks that its field was present in decoded input. All four start false.
    /// </summary>
    public bool hasSlot;
    public bool hasType;
    public bool hasWay;
    public bool hasCri;
    public SlotUp() { }
    /// <summary>
    /// Field numbers run 1 to 4, so every key fits in one byte and takes the fast paths in the
    /// loops.
    /// </summary>
    public const int SlotFieldID = 1;
    public const int TypeFieldID = 2;
    public const int WayFieldID = 3;
    public const int CriFieldID = 4;
    public static SlotUp Deserialize( System.IO.Stream stream )
    {
        SlotUp instance = new SlotUp();
        Deserialize( stream, instance );
        return instance;
    }

    public static SlotUp DeserializeLengthDelimited( System.IO.Stream stream )
    {
        SlotUp instance = new SlotUp();
        DeserializeLengthDelimited( stream, instance );
        return instance;
    }


    public static SlotUp Deserialize( byte[] buffer )
    {
        SlotUp instance = new SlotUp();
        using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( buffer ) )
            Deserialize( ms, instance );
        return instance;
    }

    public static SlotUp Deserialize( byte[] buffer, SlotUp instance )
    {
        using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( buffer ) )
            Deserialize( ms, instance );
        return instance;
    }

    /// <summary>
    /// Each recognized tag reads one varint into its property and sets its flag. Any other key is
    /// validated and skipped.
    /// </summary>
    public static SlotUp Deserialize( System.IO.Stream stream, SlotUp instance )
    {
        while ( true )
        {
            int num = stream.ReadByte();
            if ( num != -1 )
            {
                if ( num == 8 )
                {
                    instance.Slot = ProtocolParser.ReadUInt32( stream );
                    instance.hasSlot = true;
                }
                else if ( num == 16 )
                {
                    instance.Type = ProtocolParser.ReadUInt32( stream );
                    instance.hasType = true;
                }
                else if ( num == 24 )
                {
                    instance.Way = ProtocolParser.ReadUInt32( stream );
                    instance.hasWay = true;
                }
                else if ( num == 32 )
                {
                    // 32 is field 4 with varint wire type: 4 << 3 | 0.
                    instance.Cri = ProtocolParser.ReadUInt32( stream );
                    instance.hasCri = true;
                }
                else
                {
                    Key key = ProtocolParser.ReadKey( (byte)num, stream );
                    uint field = key.Field;
                    if ( field == 0U )
                    {
                        throw new System.IO.IOException( "Invalid field id: 0, something went wrong in the stream" );
                    }
                    ProtocolParser.SkipKey( stream, key );
                }
            }
            else
                break;
        }
        return instance;
    }

    /// <summary>
    /// Bounded version of the loop above. The limit comes from the varint prefix plus the position
    /// right after it.
    /// </summary>
    public static SlotUp DeserializeLengthDelimited( System.IO.Stream stream, SlotUp instance )
    {
        long limit = ProtocolParser.ReadUInt32( stream );
        limit += stream.Position;
        while ( true )
        {
            if ( stream.Position >= limit )
            {
                if ( stream.Position == limit )
                    break;
                else
                    throw new System.InvalidOperationException( "Read past max limit" );
            }
            int num = stream.ReadByte();
            if ( num == -1 )
            {
                throw new System.IO.EndOfStreamException();
            }
            if ( num == 8 )
            {
                instance.Slot = ProtocolParser.ReadUInt32( stream );
                instance.hasSlot = true;
            }
            else if ( num == 16 )
            {
                instance.Type = ProtocolParser.ReadUInt32( stream );
                instance.hasType = true;
            }
            else if ( num == 24 )
            {
                instance.Way = ProtocolParser.ReadUInt32( stream );
                instance.hasWay = true;
            }
            else if ( num == 32 )
            {
                instance.Cri = ProtocolParser.ReadUInt32( stream );
                instance.hasCri = true;
            }
            else
            {
                Key key = ProtocolParser.ReadKey( (byte)num, stream );
                uint field = key.Field;
                if ( field == 0U )
                {
                    throw new System.IO.IOException( "Invalid field id: 0, something went wrong in the stream" );
                }
                ProtocolParser.SkipKey( stream, key );
            }
        }
        return instance;
    }

    /// <summary>
    /// All four fields are written regardless of their flags, so a serialized SlotUp is at least 8
    /// bytes: four one-byte keys and four one-byte values for values below 128.
    /// </summary>
    public static void Serialize( System.IO.Stream stream, SlotUp instance )
    {
        stream.WriteByte( 8 );
        ProtocolParser.WriteUInt32( stream, instance.Slot );
        stream.WriteByte( 16 );
        ProtocolParser.WriteUInt32( stream, instance.Type );
        stream.WriteByte( 24 );
        ProtocolParser.WriteUInt32( stream, instance.Way );
        stream.WriteByte( 32 );
        ProtocolParser.WriteUInt32( stream, instance.Cri );
    }

    /// <summary>
    /// Collects the Serialize output into a new array.
    /// </summary>
    public static byte[] SerializeToBytes( SlotUp instance )
    {
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
        {
            Serialize( ms, instance );
            return ms.ToArray();
        }
    }
}


/// <summary>
/// Mixes varint and string fields. Id, StartTime and OverTime are varints (fields 1, 3 and 5), and
/// Name, StartDesc and OverDesc are length-delimited UTF-8 strings (fields 2, 4 and 6).
/// </summary>
public class ActControl
{

    public uint Id
    {
        get;
        set;
    }


    /// <summary>
    /// Null until decoded or assigned. Serialize omits the field while it is null.
    /// </summary>
    public string Name
    {
        get;
        set;
    }


    public uint StartTime
    {
        get;
        set;
    }


    public string StartDesc
    {
        get;
        set;
    }


    public uint OverTime
    {
        get;
        set;
    }


    public string OverDesc
    {
        get;
        set;
    }

    /// <summary>
    /// For the string fields, a flag is true once the key was read, even if the decoded string is
    /// empty.
    /// </summary>
    public bool hasId;
    public bool hasName;
    public bool hasStartTime;
    public bool hasStartDesc;
    public bool hasOverTime;
    public bool hasOverDesc;
    public ActControl() { }
    public const int IdFieldID = 1;
    public const int NameFieldID = 2;
    public const int StartTimeFieldID = 3;
    public const int StartDescFieldID = 4;
    public const int OverTimeFieldID = 5;
    public const int OverDescFieldID = 6;
    public static ActControl Deserialize( System.IO.Stream stream )
    {
        ActControl instance = new ActControl();
        Deserialize( stream, instance );
        return instance;
    }

    public static ActControl DeserializeLengthDelimited( System.IO.Stream stream )
    {
        ActControl instance = new ActControl();
        DeserializeLengthDelimited( stream, instance );
        return instance;
    }


    public static ActControl Deserialize( byte[] buffer )
    {
        ActControl instance = new ActControl();
        using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( buffer ) )
            Deserialize( ms, instance );
        return instance;
    }

    public static ActControl Deserialize( byte[] buffer, ActControl instance )
    {
        using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( buffer ) )
            Deserialize( ms, instance );
        return instance;
    }

    /// <summary>
    /// String tags use wire type 2 (length-delimited), so their tag bytes end in 2: 18, 34 and 50.
    /// Varint tags end in 0: 8, 24 and 40.
    /// </summary>
    public static ActControl Deserialize( System.IO.Stream stream, ActControl instance )
    {
        while ( true )
        {
            int num = stream.ReadByte();
            if ( num != -1 )
            {
                if ( num == 8 )
                {
                    instance.Id = ProtocolParser.ReadUInt32( stream );
                    instance.hasId = true;
                }
                else if ( num == 18 )
                {
                    // 18 = 2 << 3 | 2. ReadString reads a varint byte count and then that many
                    // bytes as the string.
                    instance.Name = ProtocolParser.ReadString( stream );
                    instance.hasName = true;
                }
                else if ( num == 24 )
                {
                    instance.StartTime = ProtocolParser.ReadUInt32( stream );
                    instance.hasStartTime = true;
                }
                else if ( num == 34 )
                {
                    // 34 = 4 << 3 | 2, the length-delimited key for StartDesc.
                    instance.StartDesc = ProtocolParser.ReadString( stream );
                    instance.hasStartDesc = true;
                }
                else if ( num == 40 )
                {
                    instance.OverTime = ProtocolParser.ReadUInt32( stream );
                    instance.hasOverTime = true;
                }
                else if ( num == 50 )
                {
                    // 50 = 6 << 3 | 2, the length-delimited key for OverDesc.
                    instance.OverDesc = ProtocolParser.ReadString( stream );
                    instance.hasOverDesc = true;
                }
                else
                {
                    // Fields beyond 6, and known field numbers arriving with an unexpected wire
                    // type, are skipped here.
                    Key key = ProtocolParser.ReadKey( (byte)num, stream );
                    uint field = key.Field;
                    if ( field == 0U )
                    {
                        throw new System.IO.IOException( "Invalid field id: 0, something went wrong in the stream" );
                    }
                    ProtocolParser.SkipKey( stream, key );
                }
            }
            else
                break;
        }
        return instance;
    }

    /// <summary>
    /// A string value that runs past the computed limit is caught on the next pass of the Position
    /// check, which then throws an InvalidOperationException.
    /// </summary>
    public static ActControl DeserializeLengthDelimited( System.IO.Stream stream, ActControl instance )
    {
        long limit = ProtocolParser.ReadUInt32( stream );
        limit += stream.Position;
        while ( true )
        {
            if ( stream.Position >= limit )
            {
                if ( stream.Position == limit )
                    break;
                else
                    throw new System.InvalidOperationException( "Read past max limit" );
            }
            int num = stream.ReadByte();
            if ( num == -1 )
            {
                throw new System.IO.EndOfStreamException();
            }
            if ( num == 8 )
            {
                instance.Id = ProtocolParser.ReadUInt32( stream );
                instance.hasId = true;
            }
            else if ( num == 18 )
            {
                instance.Name = ProtocolParser.ReadString( stream );
                instance.hasName = true;
            }
            else if ( num == 24 )
            {
                instance.StartTime = ProtocolParser.ReadUInt32( stream );
                instance.hasStartTime = true;
            }
            else if ( num == 34 )
            {
                instance.StartDesc = ProtocolParser.ReadString( stream );
                instance.hasStartDesc = true;
            }
            else if ( num == 40 )
            {
                instance.OverTime = ProtocolParser.ReadUInt32( stream );
                instance.hasOverTime = true;
            }
            else if ( num == 50 )
            {
                instance.OverDesc = ProtocolParser.ReadString( stream );
                instance.hasOverDesc = true;
            }
            else
            {
                Key key = ProtocolParser.ReadKey( (byte)num, stream );
                uint field = key.Field;
                if ( field == 0U )
                {
                    throw new System.IO.IOException( "Invalid field id: 0, something went wrong in the stream" );
                }
                ProtocolParser.SkipKey( stream, key );
            }
        }
        return instance;
    }

    /// <summary>
    /// Varint fields are always written, while each string is written only when non-null. An empty
    /// string is still written, as its key followed by length 0.
    /// </summary>
    public static void Serialize( System.IO.Stream stream, ActControl instance )
    {
        stream.WriteByte( 8 );
        ProtocolParser.WriteUInt32( stream, instance.Id );
        // Skipping null strings means a decoded copy of this output has hasName false and Name
        // null.
        if ( instance.Name != null )
        {
            stream.WriteByte( 18 );
            // WriteBytes writes a varint byte count and then the UTF-8 bytes. Example: Name "ab"
            // produces 12 02 61 62, where 0x12 is tag 18.
            ProtocolParser.WriteBytes( stream, System.Text.Encoding.UTF8.GetBytes( instance.Name ) );
        }
        stream.WriteByte( 24 );
        ProtocolParser.WriteUInt32( stream, instance.StartTime );
        if ( instance.StartDesc != null )
        {
            stream.WriteByte( 34 );
            ProtocolParser.WriteBytes( stream, System.Text.Encoding.UTF8.GetBytes( instance.StartDesc ) );
        }
        stream.WriteByte( 40 );
        ProtocolParser.WriteUInt32( stream, instance.OverTime );
        if ( instance.OverDesc != null )
        {
            stream.WriteByte( 50 );
            ProtocolParser.WriteBytes( stream, System.Text.Encoding.UTF8.GetBytes( instance.OverDesc ) );
        }
    }

    /// <summary>
    /// Returns the bytes of one ActControl message without a length prefix, ready for
    /// Deserialize(byte[]).
    /// </summary>
    public static byte[] SerializeToBytes( ActControl instance )
    {
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
        {
            Serialize( ms, instance );
            return ms.ToArray();
        }
    }
}
}
