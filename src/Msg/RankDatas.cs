/*
 * Reads and writes a ranking list in the protocol buffer wire format: an unsigned Type (field 1)
 * and a repeated Rank field of RankData entries (field 2). Each entry is nested as its own
 * length-prefixed message. Decoding hands every entry to RankData.DeserializeLengthDelimited,
 * which advances the shared stream past exactly that entry. Encoding serializes each entry into a
 * scratch buffer so that its length can be written before it.
 */
using System.Collections.Generic;

namespace Msg{
  
	public class RankDatas
	{
		public const int TypeFieldID = 1;
		public const int RankFieldID = 2;
		


		public bool hasType;
		public bool hasRank;
		

		public RankDatas()
		{
		}

		#region Standard Serialization/Deserialization

		public static RankDatas Deserialize(System.IO.Stream stream)
		{
			RankDatas instance = new RankDatas();
			Deserialize(stream, instance);
			return instance;
		}

        public static RankDatas DeserializeLengthDelimited(System.IO.Stream stream)
        {
            RankDatas instance = new RankDatas();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

		public static RankDatas Deserialize(byte[] buffer)
		{
			RankDatas instance = new RankDatas();
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static RankDatas Deserialize(byte[] buffer, RankDatas instance)
		{
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static RankDatas Deserialize(System.IO.Stream stream, RankDatas instance)
		{
			// Makes sure the list exists before entries are appended. An existing list is kept, so
			// decoding into a reused instance adds to its old entries instead of replacing them.
			if (instance.Rank == null)
				instance.Rank = new List<RankData>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
                switch (keyByte)
                {
            		
      			    case 8:
         			   
                         instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        
							instance.hasType = true;
							continue;
						
      			    // Key 18 is field 2 with wire type 2. Each occurrence adds one RankData, so n
      			    // occurrences yield n entries, in stream order.
      			    case 18:
						
						instance.Rank.Add(RankData.DeserializeLengthDelimited(stream));
						
							instance.hasRank = true;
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

		public static RankDatas DeserializeLengthDelimited(System.IO.Stream stream, RankDatas instance)
		{
			if (instance.Rank == null)
				instance.Rank = new List<RankData>();
			// The outer limit is checked only between fields. Nested RankData reads must move
			// Position to exactly the end of their own block for this check to line up.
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
         			   
                        instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasType = true;
						continue;
						
      			    case 18:
						
						instance.Rank.Add(RankData.DeserializeLengthDelimited(stream));
						
						instance.hasRank = true;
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

		public static void Serialize(System.IO.Stream stream, RankDatas instance)
		{
			stream.WriteByte(8);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Type);
			if (instance.Rank != null)
			{
				foreach (var i_ in instance.Rank)
				{
					// Each entry's key byte is 18, followed by its varint length and then its
					// bytes. With a null list nothing follows the Type field, and decoding that
					// gives an empty list with hasRank false.
					stream.WriteByte(18);
					using (var ms_ = new System.IO.MemoryStream())
					{
						RankData.Serialize(ms_, i_);
						// The scratch buffer from GetBuffer can hold spare capacity, so only the
						// measured length_ bytes go to the output.
						uint length_ = (uint)ms_.Length;
						SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length_);
						stream.Write(ms_.GetBuffer(), 0, (int)length_);
					}
				}
			}
		}

		public static byte[] SerializeToBytes(RankDatas instance)
		{
			using (var ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();	
			}
		}
		#endregion
	
		public uint Type { get; set; }
		public List<RankData> Rank { get; set; }
	}

}
