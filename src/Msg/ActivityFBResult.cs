/*
 * Reads and writes one message in the protocol buffer wire format: two unsigned numbers, Result
 * and Star, and a repeated list of ItemList entries. Deserialize consumes a stream to its end.
 * DeserializeLengthDelimited first reads a varint length and stops at that many bytes. Both decode
 * each field into the public properties and raise the matching has flag. Serialize always writes
 * Result and Star, and writes each item as its own length-prefixed block.
 */
using System.Collections.Generic;

namespace Msg{
  
	public class ActivityFBResult
	{
		/// <summary>
		/// Field numbers as they appear on the wire. Each key byte in the switches is (field
		/// &lt;&lt; 3) | wire type, so field 1 varint is 8, field 2 varint is 16, and field 3
		/// length-delimited (type 2) is 8*3+2 = 26.
		/// </summary>
		public const int ResultFieldID = 1;
		public const int StarFieldID = 2;
		public const int ItemsFieldID = 3;
		


		/// <summary>
		/// Only the deserializers set these flags, when the field appears in the input. Serialize
		/// never reads them, and the constructor leaves them false.
		/// </summary>
		public bool hasResult;
		public bool hasStar;
		public bool hasItems;
		

		public ActivityFBResult()
		{
		}

		#region Standard Serialization/Deserialization

		public static ActivityFBResult Deserialize(System.IO.Stream stream)
		{
			ActivityFBResult instance = new ActivityFBResult();
			Deserialize(stream, instance);
			return instance;
		}

        public static ActivityFBResult DeserializeLengthDelimited(System.IO.Stream stream)
        {
            ActivityFBResult instance = new ActivityFBResult();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

		public static ActivityFBResult Deserialize(byte[] buffer)
		{
			ActivityFBResult instance = new ActivityFBResult();
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ActivityFBResult Deserialize(byte[] buffer, ActivityFBResult instance)
		{
			using (var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Treats every remaining byte as this message and stops only when ReadByte returns -1. A
		/// repeated scalar key overwrites the earlier value. Items are appended to whatever list
		/// the instance already holds, so reusing an instance adds to its old entries.
		/// </summary>
		public static ActivityFBResult Deserialize(System.IO.Stream stream, ActivityFBResult instance)
		{
			if (instance.Items == null)
				instance.Items = new List<ItemList>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
                switch (keyByte)
                {
            		
      			    case 8:
         			   
                         instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        
							instance.hasResult = true;
							continue;
						
      			    case 16:
         			   
                         instance.Star = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        
							instance.hasStar = true;
							continue;
						
      			    case 26:
						
						instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
						
							instance.hasItems = true;
							continue;
						
                }
			
				// Any key byte the switch did not match ends up here. One case is a multi-byte
				// key: field 16 varint is key 128, sent as 0x80 0x01. Another is a known field
				// with a different wire type. The full key is decoded and the field is skipped, so
				// its value is lost.
				var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
				    throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
							
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
			}

			return instance;		
		}

		public static ActivityFBResult DeserializeLengthDelimited(System.IO.Stream stream, ActivityFBResult instance)
		{
			if (instance.Items == null)
				instance.Items = new List<ItemList>();
			// The prefix gives the body size in bytes, and the limit is counted from the position
			// after the prefix. A one-byte prefix of 4 read at position 10 leaves Position at 11,
			// so the limit is 15. The stream must support Position.
			long length = (long)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			long limit = stream.Position + length;
			while (true)
			{
				// Stops only when the reads land exactly on the limit. A field that runs past the
				// end of the body shows up as Position > limit.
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
         			   
                        instance.Result = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasResult = true;
						continue;
						
      			    case 16:
         			   
                        instance.Star = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						instance.hasStar = true;
						continue;
						
      			    case 26:
						
						instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
						
						instance.hasItems = true;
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

		public static void Serialize(System.IO.Stream stream, ActivityFBResult instance)
		{
			// Result and Star are written even when they are 0 or their has flag is false, so a
			// decoded copy always reports them as present.
			stream.WriteByte(8);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Result);
			stream.WriteByte(16);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Star);
			if (instance.Items != null)
			{
				foreach (var i_ in instance.Items)
				{
					stream.WriteByte(26);
					using (var ms_ = new System.IO.MemoryStream())
					{
						ItemList.Serialize(ms_, i_);
						// Each item is first serialized into a scratch stream so its length can be
						// written before its bytes. GetBuffer can be longer than the content, so
						// only length_ bytes are copied.
						uint length_ = (uint)ms_.Length;
						SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length_);
						stream.Write(ms_.GetBuffer(), 0, (int)length_);
					}
				}
			}
		}

		public static byte[] SerializeToBytes(ActivityFBResult instance)
		{
			using (var ms = new System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();	
			}
		}
		#endregion
	
		public uint Result { get; set; }
		public uint Star { get; set; }
		public List<ItemList> Items { get; set; }
	}

}
