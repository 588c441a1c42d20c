/*
 * Represents a one-field protocol buffer message whose single unsigned NetId travels under field
 * number 1. The static overloads create or reuse an instance and route every byte array or stream
 * through one of two readers. Those readers share the same key handling and differ only in
 * stopping at stream end versus at a length-prefixed boundary. Serialize and SerializeToBytes
 * perform the reverse, always writing NetId.
 */
using System.IO;

namespace Msg
{
    public class DeleteItem
    {
        public DeleteItem()
        {
        }
        
        /// <summary>
        /// Becomes true when a NetId value is decoded. Serialize ignores it, so a freshly
        /// constructed instance still serializes NetId as 0.
        /// </summary>
        public bool hasNetId;
    
        #region Stream simple serialization
        
        public static DeleteItem Deserialize(Stream stream)
        {
            DeleteItem instance = new DeleteItem();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static DeleteItem DeserializeLengthDelimited(Stream stream)
        {
            DeleteItem instance = new DeleteItem();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static DeleteItem Deserialize(byte[] buffer)
        {
            DeleteItem instance = new DeleteItem();
            using (var ms = new MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }
        
        /// <summary>
        /// Keeps the supplied instance, so a NetId already set survives when the buffer has no
        /// field 1.
        /// </summary>
        public static DeleteItem Deserialize(byte[] buffer, DeleteItem instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        #endregion
        
        #region Stream Object Deserialize
        /// <summary>
        /// Key byte for this field is 1 &lt;&lt; 3 | 0 (varint) = 8.
        /// </summary>
        public const int NetIdFieldID = 1;

        public static DeleteItem Deserialize(Stream stream, DeleteItem instance)
        {
            while(true)
            {
                // Stream end is the normal exit. An empty input yields an instance with NetId 0
                // and hasNetId false.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    case 8:
                    instance.NetId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasNetId = true;
                    continue;
                }
                
                // Keys other than the single-byte fast path are parsed fully so SkipKey knows the
                // wire type and can step over the value.
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
                    throw new IOException("Invalid field id: 0, something went wrong in the stream");

                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
            return instance;
        }
        
        public static DeleteItem DeserializeLengthDelimited(Stream stream, DeleteItem instance)
        {
            // The prefix counts bytes after itself, so adding the current position turns it into
            // the absolute end offset.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(true)
            {
                // Stopping exactly at the limit ends the message. Going beyond it throws instead
                // of silently reading into the next message.
                if (stream.Position >= limit)
                {
                    if(stream.Position == limit)
                        break;
                    throw new System.InvalidOperationException("Read past max limit");
                }
                // End of stream inside the declared length is treated as truncated input.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                    instance.NetId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasNetId = true;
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

        public static void Serialize(Stream stream, DeleteItem instance)
        {
            // The key byte and varint are written even for a zero NetId. NetId 5 becomes the bytes
            // 8, 5.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.NetId);
        }
        #endregion

        /// <summary>
        /// The output array holds just the encoded message, with no length prefix.
        /// </summary>
        public static byte[] SerializeToBytes(DeleteItem instance)
        {
            using (var ms = new MemoryStream())
            {
                DeleteItem.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public uint NetId { get; set; }
    }
}
