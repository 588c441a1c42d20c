/*
 * Wraps a repeated list of Hero messages as field 1 of a protocol buffer message. The readers
 * create the list up front and append one element per field-1 entry, delegating each element's
 * bytes to Hero.DeserializeLengthDelimited. Serialize reverses this by encoding each Hero into a
 * scratch stream so its size can be written before its bytes. The byte-array overloads are thin
 * MemoryStream wrappers around the stream methods.
 */
using System.Collections.Generic;
using System.IO;

namespace Msg
{
    public class HeroData
    {
        public HeroData()
        {
        }
        
        /// <summary>
        /// True once at least one Hero has been read. Never cleared, and not used by Serialize.
        /// </summary>
        public bool hasHero;
    
        #region Stream simple serialization
        
        public static HeroData Deserialize(Stream stream)
        {
            HeroData instance = new HeroData();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static HeroData DeserializeLengthDelimited(Stream stream)
        {
            HeroData instance = new HeroData();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static HeroData Deserialize(byte[] buffer)
        {
            HeroData instance = new HeroData();
            using (var ms = new MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }
        
        /// <summary>
        /// Because the list is kept, reading into an existing instance appends new heroes after the
        /// ones already present.
        /// </summary>
        public static HeroData Deserialize(byte[] buffer, HeroData instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        #endregion
        
        #region Stream Object Deserialize
        /// <summary>
        /// Field 1 with wire type 2 (length-delimited) gives the key byte 10: 1 &lt;&lt; 3 | 2.
        /// </summary>
        public const int HeroFieldID = 1;

        public static HeroData Deserialize(Stream stream, HeroData instance)
        {
                    // The list is created before any bytes are read, so even empty input produces
                    // an empty list rather than null. An existing list is reused, not replaced.
                    if (instance.Hero == null)
                        instance.Hero = new List<Hero>();
            while(true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    // Each occurrence of key 10 adds exactly one element. Three entries in the
                    // stream give three list items, in stream order.
                    case 10:
                        instance.Hero.Add(Msg.Hero.DeserializeLengthDelimited(stream));
                        instance.hasHero = true;
                        continue;
                }
                
                // Unknown keys are skipped so newer senders with extra fields can still be read.
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");

                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
            return instance;
        }
        
        public static HeroData DeserializeLengthDelimited(Stream stream, HeroData instance)
        {
                    if (instance.Hero == null)
                        instance.Hero = new List<Hero>();
            // The outer length bounds the whole HeroData. Each nested Hero read consumes its own
            // bytes inside that range.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(true)
            {
                if (stream.Position >= limit)
                {
                    // Landing exactly on the boundary ends the message. Overshooting throws.
                    if(stream.Position == limit)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        instance.Hero.Add(Msg.Hero.DeserializeLengthDelimited(stream));
                        instance.hasHero = true;
                        continue;
                }
                
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");

                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
            return instance;
        }
        #endregion
        #region Stream Serialize

        public static void Serialize(Stream stream, HeroData instance)
        {
            // A null list writes nothing, and so does an empty one. Either case reads back as an
            // empty list.
            if (instance.Hero != null)
            {
                foreach (Hero elem in instance.Hero)
                {
                    stream.WriteByte(10);
                    // Each element is encoded to a scratch stream first, because its length prefix
                    // must be written before its bytes and the size is only known afterwards.
                    using (var ms = new MemoryStream())
                    {
                        Msg.Hero.Serialize(ms, elem);
                        uint packedSize = (uint)ms.Length;
                        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, packedSize);
                        // GetBuffer exposes the whole internal buffer, which can be larger than
                        // the content, so the write is limited to packedSize bytes.
                        stream.Write(ms.GetBuffer(), 0, (int)packedSize);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The result has no outer length prefix; DeserializeLengthDelimited expects one, while
        /// Deserialize(byte[]) does not.
        /// </summary>
        public static byte[] SerializeToBytes(HeroData instance)
        {
            using (var ms = new MemoryStream())
            {
                HeroData.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public List<Hero> Hero { get; set; }
    }
}
