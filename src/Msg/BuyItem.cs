/*
 * Carries a ShopId and a Slot, both unsigned, as a two-field protocol buffer message. Callers
 * either build a new instance from a stream or byte array, or merge into an existing instance.
 * Every path ends in one of two readers that decode tag/value pairs until the stream ends or a
 * length prefix runs out. Serialize always emits both fields in field-number order, and
 * SerializeToBytes collects them into a byte array.
 */
using System.IO;

namespace Msg
{
    public class BuyItem
    {
        public BuyItem()
        {
        }
        
        /// <summary>
        /// This flag and hasSlot are set only by the readers and never reset, so an instance reused
        /// across reads keeps flags from earlier messages.
        /// </summary>
        public bool hasShopId;
        
        public bool hasSlot;
    
        #region Stream simple serialization
        
        public static BuyItem Deserialize(Stream stream)
        {
            BuyItem instance = new BuyItem();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static BuyItem DeserializeLengthDelimited(Stream stream)
        {
            BuyItem instance = new BuyItem();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static BuyItem Deserialize(byte[] buffer)
        {
            BuyItem instance = new BuyItem();
            using (var ms = new MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }
        
        /// <summary>
        /// Merges the buffer into an existing instance: fields present in the buffer overwrite, and
        /// absent ones keep their current values.
        /// </summary>
        public static BuyItem Deserialize(byte[] buffer, BuyItem instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        #endregion
        
        #region Stream Object Deserialize
        /// <summary>
        /// The key bytes are field number &lt;&lt; 3 with wire type 0, so ShopId is matched as 8
        /// and Slot as 16.
        /// </summary>
        public const int ShopIdFieldID = 1;

        public const int SlotFieldID = 2;

        public static BuyItem Deserialize(Stream stream, BuyItem instance)
        {
            while(true)
            {
                // A -1 from ReadByte means the stream is exhausted, which is the only normal way
                // out of this loop.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    case 8:
                    instance.ShopId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasShopId = true;
                    continue;
                    // Fields may arrive in any order. A field that appears twice overwrites its
                    // earlier value.
                    case 16:
                    instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasSlot = true;
                    continue;
                }
                
                // Unrecognised keys are decoded completely and their values skipped. A key with
                // field number 0 is rejected because no real field uses it.
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");

                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
            return instance;
        }
        
        public static BuyItem DeserializeLengthDelimited(Stream stream, BuyItem instance)
        {
            // The size prefix plus the position after it gives the byte offset where this message
            // must end.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(true)
            {
                if (stream.Position >= limit)
                {
                    if(stream.Position == limit)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                // Running out of stream before the limit means the prefix promised more bytes than
                // exist.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                    instance.ShopId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasShopId = true;
                    continue;
                    case 16:
                    instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasSlot = true;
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

        public static void Serialize(Stream stream, BuyItem instance)
        {
            // Both fields are always written regardless of the has flags. ShopId 1 and Slot 2
            // serialize as the four bytes 8, 1, 16, 2.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.ShopId);
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Slot);
        }
        #endregion

        /// <summary>
        /// Serializes into a temporary MemoryStream and returns exactly the written bytes.
        /// </summary>
        public static byte[] SerializeToBytes(BuyItem instance)
        {
            using (var ms = new MemoryStream())
            {
                BuyItem.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public uint ShopId { get; set; }
        public uint Slot { get; set; }
    }
}
