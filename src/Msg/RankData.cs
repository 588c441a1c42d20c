/*
 * Reads and writes one ranking entry in the protocol buffer wire format. It has seven fields: the
 * unsigned Slot, PlayerId, Lv, Camp, Value and Head, and the string Name. The two deserializers
 * decode keys from a single switch into properties and has flags. Deserialize runs to the end of
 * the stream, and DeserializeLengthDelimited stops at a varint byte count. The second form is the
 * one RankDatas uses for each nested entry. Serialize writes the fields in field-number order and
 * leaves out only a null Name.
 */
namespace Msg{
  
	public class RankData
	{
		/// <summary>
		/// Field numbers 1 to 7. The switch keys are field * 8 plus the wire type: 8, 16, 32, 40,
		/// 48 and 56 for the varint fields, and 26 for Name as length-delimited field 3.
		/// </summary>
		public const int SlotFieldID = 1;
		public const int PlayerIdFieldID = 2;
		public const int NameFieldID = 3;
		public const int LvFieldID = 4;
		public const int CampFieldID = 5;
		public const int ValueFieldID = 6;
		public const int HeadFieldID = 7;
		


		/// <summary>
		/// Set to true only when the matching field is decoded. Serialize writes fields without
		/// looking at these flags.
		/// </summary>
		public bool hasSlot;
		public bool hasPlayerId;
		public bool hasName;
		public bool hasLv;
		public bool hasCamp;
		public bool hasValue;
		public bool hasHead;
		

		public RankData()
		{
		}

		#region Standard Serialization/Deserialization

		public static RankData Deserialize(System.IO.Stream stream)
		{
			RankData instance = new RankData();
			Deserialize(stream, instance);
			return instance;
		}

        public static RankData DeserializeLengthDelimited(System.IO.Stream stream)
        {
            RankData instance = new RankData();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

		public static RankData Deserialize(byte[] buffer)
		{
			RankData instance = new RankData();
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static RankData Deserialize(byte[] buffer, RankData instance)
		{
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Consumes bytes until ReadByte returns -1. If a field appears twice, the later value
		/// replaces the earlier one. Unknown keys are skipped, and a key with field number 0 throws
		/// IOException.
		/// </summary>
		public static RankData Deserialize(System.IO.Stream stream, RankData instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
                switch (keyByte)
                {
            		
      			    case 8:
         			   
                         instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        
							instance.hasSlot = true;
							continue;
						
      			    case 16:
         			   
                         instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        
							instance.hasPlayerId = true;
							continue;
						
      			    case 26:
         			   
                         // Name is the only length-delimited field. ReadString consumes its length
                         // prefix and its bytes as one value.
                         instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        
							instance.hasName = true;
							continue;
						
      			    case 32:
         			   
                         instance.Lv = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        
							instance.hasLv = true;
							continue;
						
      			    case 40:
         			   
                         instance.Camp = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        
							instance.hasCamp = true;
							continue;
						
      			    case 48:
         			   
                         instance.Value = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        
							instance.hasValue = true;
							continue;
						
      			    case 56:
         			   
                         instance.Head = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        
							instance.hasHead = true;
							continue;
						
                }
			
				// This handles keys the switch does not know, such as a multi-byte key (field 16
				// and up) or a known field sent with another wire type. ReadKey completes the
				// varint from keyByte, and SkipKey jumps over the value.
				var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
				    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
							
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
			}

			return instance;		
		}

		public static RankData DeserializeLengthDelimited(System.IO.Stream stream, RankData instance)
		{
			// Reads the body size, then reads fields until Position reaches Position-after-prefix
			// + size. A prefix of 0 ends at once and leaves every field unset.
			long length = (long)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			long limit = stream.Position + length;
			while (true)
			{
				// Landing exactly on the limit ends the entry. Going past it means a field crossed
				// into the bytes that follow, which would desynchronise the enclosing message, so
				// it throws.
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
         			   
                        instance.Slot = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasSlot = true;
						continue;
						
      			    case 16:
         			   
                        instance.PlayerId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						continue;
						
      			    case 26:
         			   
                        instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						instance.hasName = true;
						continue;
						
      			    case 32:
         			   
                        instance.Lv = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasLv = true;
						continue;
						
      			    case 40:
         			   
                        instance.Camp = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasCamp = true;
						continue;
						
      			    case 48:
         			   
                        instance.Value = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasValue = true;
						continue;
						
      			    case 56:
         			   
                        instance.Head = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasHead = true;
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

		public static void Serialize(System.IO.Stream stream, RankData instance)
		{
			// Every numeric field is written even when it is 0. After a round trip, all has flags
			// except possibly hasName are true.
			stream.WriteByte(8);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Slot);
			stream.WriteByte(16);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);
			// Only a null Name is left out. An empty string is still written as key 26 with a zero
			// length.
			if (instance.Name != null)
			{
				stream.WriteByte(26);
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Name));
			}
			stream.WriteByte(32);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Lv);
			stream.WriteByte(40);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Camp);
			stream.WriteByte(48);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Value);
			stream.WriteByte(56);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Head);
		}

		public static byte[] SerializeToBytes(RankData instance)
		{
			using (var ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();	
			}
		}
		#endregion
	
		public uint Slot { get; set; }
		public uint PlayerId { get; set; }
		public string Name { get; set; }
		public uint Lv { get; set; }
		public uint Camp { get; set; }
		public uint Value { get; set; }
		public uint Head { get; set; }
	}

}
