/*
 * Converts a SlotRefine message between protocol buffer wire bytes and objects. Fields 1, 2, 5 and
 * 6 are unsigned varints. Property (field 3) is a repeated embedded Msg.Refine, and Lock (field 4)
 * is a repeated unpacked varint. Both readers create any list that is null before the loop and
 * then add one element per occurrence, so a reused instance piles new elements onto the old ones.
 * Serialize writes the fields in field number order and sizes each Refine element through a
 * scratch MemoryStream before writing it.
 */
namespace Msg
{
    public class SlotRefine
    {
        public uint Slot { get; set; }
        public uint Eqslot { get; set; }
        /// <summary>
        /// Stays null until a read or the caller assigns it; Serialize writes nothing for a null
        /// list.
        /// </summary>
        public System.Collections.Generic.List<Msg.Refine> Property { get; set; }
        public System.Collections.Generic.List<uint> Lock { get; set; }
        public uint Result { get; set; }
        public uint Color { get; set; }
        public bool hasSlot;
        public bool hasEqslot;
        /// <summary>
        /// Becomes true after at least one Property element is read; an empty list on the wire
        /// cannot be told apart from a missing one.
        /// </summary>
        public bool hasProperty;
        public bool hasLock;
        public bool hasResult;
        public bool hasColor;
        public SlotRefine()
        {
        }

        public static Msg.SlotRefine Deserialize(System.IO.Stream stream)
        {
            var instance = new Msg.SlotRefine();
            Msg.SlotRefine.Deserialize(stream, instance);
            return instance;
        }

        public static Msg.SlotRefine DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new Msg.SlotRefine();
            Msg.SlotRefine.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Msg.SlotRefine Deserialize(byte[] buffer)
        {
            var instance = new Msg.SlotRefine();
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.SlotRefine.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Passing an instance whose lists already hold items makes the lists grow, because the
        /// reader only adds.
        /// </summary>
        public static Msg.SlotRefine Deserialize(byte[] buffer, Msg.SlotRefine instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Msg.SlotRefine.Deserialize(ms, instance);
            return instance;
        }

        public static Msg.SlotRefine Deserialize(System.IO.Stream stream, Msg.SlotRefine instance)
        {
            // The lists are created up front so the Add calls below can run on a new instance
            // without a null check.
            if (instance.Property == null)
                instance.Property = new System.Collections.Generic.List<Msg.Refine>();
            if (instance.Lock == null)
                instance.Lock = new System.Collections.Generic.List<uint>();
            // Reads key bytes until -1 marks the end of the stream. Each scalar keeps its last
            // value, and each list keeps every value in arrival order.
            while (true)
            {
                var key = stream.ReadByte();
                switch (key)
                {
                    case -1:
                        return instance;
                    case 8:
                        instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;
                    case 16:
                        instance.Eqslot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasEqslot = true;
                        continue;
                    // Key 26 is (3 << 3) | 2, a length-delimited field, so each occurrence goes to
                    // Msg.Refine.DeserializeLengthDelimited, matching the length prefix Serialize
                    // writes before each element.
                    case 26:
                        instance.Property.Add(Msg.Refine.DeserializeLengthDelimited(stream));
                        instance.hasProperty = true;
                        continue;
                    // Key 32 is field 4 as a single varint; each key-value pair adds one entry, so
                    // 20 07 20 09 gives Lock [7, 9]. A packed encoding would use key 34, which
                    // falls to the default branch and is skipped.
                    case 32:
                        instance.Lock.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream));
                        instance.hasLock = true;
                        continue;
                    case 40:
                        instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                    case 48:
                        instance.Color = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasColor = true;
                        continue;
                    default:
                        {
                            // Other keys are decoded by ReadKey from the byte already read and
                            // then skipped; field 0 throws because no valid key has it.
                            var keyobj = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
                            var fieldId = keyobj.Field;
                            if (fieldId == 0)
                                throw new System.IO.IOException(
                                    "Invalid field id: 0, something went wrong in the stream");
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, keyobj);
                        }
                        continue;
                }
            }
        }

        public static Msg.SlotRefine DeserializeLengthDelimited(System.IO.Stream stream, Msg.SlotRefine instance)
        {
            if (instance.Property == null)
                instance.Property = new System.Collections.Generic.List<Msg.Refine>();
            if (instance.Lock == null)
                instance.Lock = new System.Collections.Generic.List<uint>();
            // The relative length plus the current Position gives where this message stops, so the
            // nested Property reads inside it have to stay within that end.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Stopping exactly at the limit is success; overshooting means some field ran past
                // the prefix and throws InvalidOperationException.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new System.InvalidOperationException("Read past max limit");
                }

                var key = stream.ReadByte();
                switch (key)
                {
                    // A missing byte before the limit means the message was cut short, unlike the
                    // unbounded reader, where -1 ends normally.
                    case -1:
                        throw new System.IO.EndOfStreamException();
                    case 8:
                        instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;
                    case 16:
                        instance.Eqslot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasEqslot = true;
                        continue;
                    case 26:
                        instance.Property.Add(Msg.Refine.DeserializeLengthDelimited(stream));
                        instance.hasProperty = true;
                        continue;
                    case 32:
                        instance.Lock.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream));
                        instance.hasLock = true;
                        continue;
                    case 40:
                        instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                    case 48:
                        instance.Color = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasColor = true;
                        continue;
                    default:
                        {
                            var keyobj = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
                            var fieldId = keyobj.Field;
                            if (fieldId == 0)
                                throw new System.IO.IOException(
                                    "Invalid field id: 0, something went wrong in the stream");
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, keyobj);
                        }
                        continue;
                }
            }

            return instance;
        }

        public static void Serialize(System.IO.Stream stream, Msg.SlotRefine instance)
        {
            {
                stream.WriteByte(8);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Slot);
            }
            {
                stream.WriteByte(16);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Eqslot);
            }
            // Each element is first serialized into its own MemoryStream, because its length has
            // to be written as a varint before its bytes. An element of 3 bytes gives 1A 03 and
            // then those 3 bytes.
            if (instance.Property != null)
            {
                foreach (var elem in instance.Property)
                {
                    stream.WriteByte(26);
                    using (var ms = new System.IO.MemoryStream())
                    {
                        Msg.Refine.Serialize(ms, elem);
                        uint msLen = (uint)ms.Length;
                        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLen);
                        // GetBuffer returns the stream's internal array, which can be longer than
                        // the data, so only msLen bytes are copied.
                        stream.Write(ms.GetBuffer(), 0, (int)msLen);
                    }
                }
            }

            if (instance.Lock != null)
            {
                // Each value gets its own 32 key byte, which is the unpacked form the reader
                // expects; an empty list writes nothing.
                foreach (var elem in instance.Lock)
                {
                    stream.WriteByte(32);
                    SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, elem);
                }
            }

            {
                // Result and Color are written even when zero or unset, after the two lists, to
                // keep field order.
                stream.WriteByte(40);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
            }
            {
                stream.WriteByte(48);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Color);
            }
        }

        public static byte[] SerializeToBytes(Msg.SlotRefine instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Msg.SlotRefine.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public const int SlotFieldID = 1;
        public const int EqslotFieldID = 2;
        /// <summary>
        /// Key bytes come from (id &lt;&lt; 3) | wire type: Property 3 with type 2 gives 26, and
        /// Lock 4 with type 0 gives 32.
        /// </summary>
        public const int PropertyFieldID = 3;
        public const int LockFieldID = 4;
        public const int ResultFieldID = 5;
        public const int ColorFieldID = 6;
    }
}
