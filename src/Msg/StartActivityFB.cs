/*
 * Reads and writes a two-field message in the protocol buffer wire format: unsigned Id (field 1,
 * key byte 8) and unsigned Result (field 2, key byte 16). The stream form of Deserialize reads to
 * the end of the input, and DeserializeLengthDelimited reads a varint size and stops exactly at
 * it. The byte-array overloads wrap the buffer in a MemoryStream and use the stream form.
 * Serialize always writes both fields, Id first.
 */
namespace Msg{
  
	public class StartActivityFB
	{
		/// <summary>
		/// Field numbers on the wire. Multiplying by 8 gives the varint key bytes 8 and 16 matched
		/// in the switches.
		/// </summary>
		public const int IdFieldID = 1;
		public const int ResultFieldID = 2;
		


		public bool hasId;
		public bool hasResult;
		

		public StartActivityFB()
		{
		}

		#region Standard Serialization/Deserialization

		public static StartActivityFB Deserialize(System.IO.Stream stream)
		{
			StartActivityFB instance = new StartActivityFB();
			Deserialize(stream, instance);
			return instance;
		}

        public static StartActivityFB DeserializeLengthDelimited(System.IO.Stream stream)
        {
            StartActivityFB instance = new StartActivityFB();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

		public static StartActivityFB Deserialize(byte[] buffer)
		{
			StartActivityFB instance = new StartActivityFB();
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static StartActivityFB Deserialize(byte[] buffer, StartActivityFB instance)
		{
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Fills the given instance and returns it. Fields missing from the input keep their
		/// current values and their has flags, so reusing an instance can mix old and new data.
		/// </summary>
		public static StartActivityFB Deserialize(System.IO.Stream stream, StartActivityFB instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
                switch (keyByte)
                {
            		
      			    case 8:
         			   
                         instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        
							instance.hasId = true;
							continue;
						
      			    case 16:
         			   
                         instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        
							instance.hasResult = true;
							continue;
						
                }
			
				// Unmatched key bytes are decoded here as full varint keys and skipped. A field
				// number of 0 means the bytes are not a valid key and throws IOException.
				var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
				    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
							
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
			}

			return instance;		
		}

		public static StartActivityFB DeserializeLengthDelimited(System.IO.Stream stream, StartActivityFB instance)
		{
			// Example: prefix 3 read from position 0 sets the limit to 1 + 3 = 4. The three body
			// bytes 0x08 0x05 0x10 would stop at 4 before Result's value byte, so that input
			// throws.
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
         			   
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
						
      			    case 16:
         			   
                        instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasResult = true;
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

		public static void Serialize(System.IO.Stream stream, StartActivityFB instance)
		{
			// Both values are written whether or not they are zero and whatever their has flags
			// say. Id = 5, Result = 1 gives 0x08 0x05 0x10 0x01.
			stream.WriteByte(8);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
			stream.WriteByte(16);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
		}

		public static byte[] SerializeToBytes(StartActivityFB instance)
		{
			using (var ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();	
			}
		}
		#endregion
	
		public uint Id { get; set; }
		public uint Result { get; set; }
	}

}
