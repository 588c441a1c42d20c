/*
 * Holds one unsigned Id and converts it to and from protocol buffer bytes. The convenience
 * overloads either create a fresh instance or wrap a byte array in a MemoryStream, then hand off
 * to one of two stream readers. Both readers loop over tag/value pairs. They differ only in how
 * they find the end of the message: the plain reader runs to the end of the stream, and the
 * length-delimited reader reads a size prefix first. Serialize writes the single field, and
 * SerializeToBytes gathers that output into an array.
 */
using System.IO;

namespace Msg
{
    public class BuyECShopItem
    {
        public BuyECShopItem()
        {
        }
        
        /// <summary>
        /// Set to true when field 1 is read and never cleared. Serialize does not look at it, so it
        /// only reports what a deserialization saw.
        /// </summary>
        public bool hasId;
    
        #region Stream simple serialization
        
        public static BuyECShopItem Deserialize(Stream stream)
        {
            BuyECShopItem instance = new BuyECShopItem();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static BuyECShopItem DeserializeLengthDelimited(Stream stream)
        {
            BuyECShopItem instance = new BuyECShopItem();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static BuyECShopItem Deserialize(byte[] buffer)
        {
            BuyECShopItem instance = new BuyECShopItem();
            using (var ms = new MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }
        
        /// <summary>
        /// Reads into the caller's instance instead of a new one, so Id changes only if the buffer
        /// actually contains field 1.
        /// </summary>
        public static BuyECShopItem Deserialize(byte[] buffer, BuyECShopItem instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        #endregion
        
        #region Stream Object Deserialize
        /// <summary>
        /// The key byte matched below is this field number shifted left three bits, combined with
        /// wire type 0 (varint): 1 &lt;&lt; 3 | 0 = 8.
        /// </summary>
        public const int IdFieldID = 1;

        public static BuyECShopItem Deserialize(Stream stream, BuyECShopItem instance)
        {
            while(true)
            {
                // End of stream is the only clean exit, so an empty stream returns the instance
                // unchanged with hasId still false.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    case 8:
                    instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasId = true;
                    continue;
                }
                
                // Any other byte is the first byte of a key that may span several bytes. It is
                // parsed in full so its value can be skipped, which lets unknown fields pass
                // without error.
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");

                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
            return instance;
        }
        
        public static BuyECShopItem DeserializeLengthDelimited(Stream stream, BuyECShopItem instance)
        {
            // The length prefix becomes an absolute end position. For example, if a prefix of 5 is
            // read starting at position 0, Position is 1 afterwards and limit becomes 6. The
            // stream must report Position.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(true)
            {
                // Reaching exactly the limit is the normal exit. Being past it means a value ran
                // across the message boundary.
                if (stream.Position >= limit)
                {
                    if(stream.Position == limit)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                    instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasId = true;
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

        public static void Serialize(Stream stream, BuyECShopItem instance)
        {
            // Id is written even when it is 0 and hasId is false. An Id of 300 becomes the varint
            // bytes 0xAC, 0x02 after key byte 8.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
        }
        #endregion

        /// <summary>
        /// ToArray copies only the bytes written, not the stream's spare capacity.
        /// </summary>
        public static byte[] SerializeToBytes(BuyECShopItem instance)
        {
            using (var ms = new MemoryStream())
            {
                BuyECShopItem.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public uint Id { get; set; }
    }
}
