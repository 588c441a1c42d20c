/*
 * Reads and writes one message in the protocol buffer wire format that carries a single unsigned
 * value, Gold, as field 1 varint (key byte 8). Deserialize reads until the stream ends.
 * DeserializeLengthDelimited reads a varint byte count and stops exactly there. Serialize always
 * emits the key and value. hasGold records only whether a decoded input contained the field.
 */
namespace Msg{
  
	public class AddGold
	{
		public const int GoldFieldID = 1;
		


		public bool hasGold;
		

		public AddGold()
		{
		}

		#region Standard Serialization/Deserialization

		public static AddGold Deserialize(System.IO.Stream stream)
		{
			AddGold instance = new AddGold();
			Deserialize(stream, instance);
			return instance;
		}

        public static AddGold DeserializeLengthDelimited(System.IO.Stream stream)
        {
            AddGold instance = new AddGold();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

		public static AddGold Deserialize(byte[] buffer)
		{
			AddGold instance = new AddGold();
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static AddGold Deserialize(byte[] buffer, AddGold instance)
		{
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// The whole remaining stream is one message. A repeated key 8 overwrites Gold, so the last
		/// value wins. Any other key is decoded by ReadKey and skipped. Field 0 is rejected as
		/// corrupt input.
		/// </summary>
		public static AddGold Deserialize(System.IO.Stream stream, AddGold instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
                switch (keyByte)
                {
            		
      			    case 8:
         			   
                         instance.Gold = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        
							instance.hasGold = true;
							continue;
						
                }
			
				var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
				    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
							
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
			}

			return instance;		
		}

		public static AddGold DeserializeLengthDelimited(System.IO.Stream stream, AddGold instance)
		{
			// The limit is the position after the varint prefix plus its value. Running out of
			// data before the limit throws EndOfStreamException, and overshooting it throws
			// InvalidOperationException. This needs a stream that reports Position.
			long length = (long)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			long limit = stream.Position + length;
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
					throw new System.IO.EndOfStreamException();

                switch (keyByte)
                {
            		
      			    case 8:
         			   
                        instance.Gold = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasGold = true;
						continue;
						
                }
			
				var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
				    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
							
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
			}

			return instance;		
		}

		public static void Serialize(System.IO.Stream stream, AddGold instance)
		{
			// Gold is written with no check of hasGold or of zero. Gold = 300 becomes 0x08, then
			// varint 0xAC 0x02 (low seven bits 44 with the continuation bit set, then 2).
			stream.WriteByte(8);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Gold);
		}

		public static byte[] SerializeToBytes(AddGold instance)
		{
			using (var ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();	
			}
		}
		#endregion
	
		public uint Gold { get; set; }
	}

}
