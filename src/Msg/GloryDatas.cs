/*
 * Wraps a list of Glory records as repeated field 1 and converts it to and from the protobuf wire
 * format. Serialize writes each record after tag 10 as its own length-prefixed sub-message. Both
 * deserialize loops pass each tag-10 entry to Glory.DeserializeLengthDelimited, which consumes
 * exactly that entry and returns control here for the next tag. Shows is created when null and
 * appended to, never cleared.
 */
using System.Collections.Generic;

namespace Msg
{
    #region Enums

    #endregion

    public class GloryDatas
    {
        
    
        #region Public properties

        /// <summary>
        /// Null on a fresh instance until a deserialize call creates it or the caller assigns it.
        /// </summary>
        public List<Msg.Glory> Shows
        {
            get;
            set;
        }
    
        /// <summary>
        /// True only after at least one entry has been read, so a message with no entries leaves it
        /// false.
        /// </summary>
        public bool hasShows;
        public const int ShowsFieldID = 1;
        #endregion


        #region Serialize
        public static void Serialize(global::System.IO.Stream stream, GloryDatas instance)
        {
            
            // A null or empty list writes no bytes, and either reads back as an empty list.
            if (instance.Shows != null)
            {
                foreach (var item in instance.Shows)
                {
                    stream.WriteByte(10);
                    
                    // Each record goes to a temporary stream first because its byte length must
                    // precede it. GetBuffer may be longer than the data, so only length bytes are
                    // copied. A 30-byte record is written as 10, 30, then its 30 bytes.
                    using (var ms = new global::System.IO.MemoryStream())
                    {
                        Msg.Glory.Serialize(ms, item);
                        uint length = (uint)ms.Length;
                        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
                        var buffer = ms.GetBuffer();
                        stream.Write(buffer, 0, (int)length);
                    }
                }
            }
        }
        
        public static byte[] SerializeToBytes(GloryDatas instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                GloryDatas.Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        #endregion
        
        #region Deserialize
        public static GloryDatas Deserialize(global::System.IO.Stream stream)
        {
            GloryDatas instance = new GloryDatas();
            GloryDatas.Deserialize(stream, instance);
            return instance;
        }

        public static GloryDatas DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            GloryDatas instance = new GloryDatas();
            GloryDatas.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static GloryDatas Deserialize(byte[] buffer)
        {
            GloryDatas instance = new GloryDatas();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                GloryDatas.Deserialize(ms, instance);
            return instance;
        }

        public static GloryDatas Deserialize(byte[] buffer, GloryDatas instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                return GloryDatas.Deserialize(ms, instance);
        }

        public static GloryDatas Deserialize(global::System.IO.Stream stream, GloryDatas instance)
        {
            // Adds to an existing list, so reading twice into the same instance keeps both sets of
            // entries.
            if (instance.Shows == null)
                instance.Shows = new List<Msg.Glory>();
            while (true)
            {
                int i = stream.ReadByte();
                if (i == -1)
                    break;
                switch (i)
                {
                    case 10:
                        // The nested call reads its own length prefix and stops at that entry's
                        // end, so the outer loop picks up at the following tag.
                        instance.Shows.Add(Msg.Glory.DeserializeLengthDelimited(stream));
                        instance.hasShows = true;
                        continue;
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        }
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
            
            return instance;
        }

        public static GloryDatas DeserializeLengthDelimited(global::System.IO.Stream stream, GloryDatas instance)
        {
            if (instance.Shows == null)
                instance.Shows = new List<Msg.Glory>();
            // The outer length spans all nested records. If an inner read goes past it, the next
            // position check throws.
            long length = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long endPosition = stream.Position + length;
            while (true)
            {
                if (stream.Position >= endPosition)
                {
                    if (stream.Position == endPosition)
                        break;
                    else
                        throw new global::System.InvalidOperationException("Read past max limit");
                }

                int i = stream.ReadByte();
                // End of stream before endPosition means the outer prefix claimed more bytes than
                // were present, so it throws.
                if (i == -1)
                    throw new global::System.IO.EndOfStreamException();
                switch (i)
                {
                    case 10:
                        instance.Shows.Add(Msg.Glory.DeserializeLengthDelimited(stream));
                        instance.hasShows = true;
                        continue;
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        }
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
            
            return instance;
        }
        #endregion
    }
}
