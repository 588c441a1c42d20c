/*
 * Converts an equipment record to and from protocol buffer wire bytes. The record holds an id, a
 * level and three repeated lists of nested refine messages. Both reading loops first make sure the
 * three lists exist, then append each nested message read through Refine's length-delimited
 * reader. Writing emits the id, then every element of each list in order under that list's own
 * key, and the level last. EqSlot embeds this type and calls its length-delimited reader and
 * SerializeToBytes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
namespace Msg
{
	//装备
	public class Equiptment
	{
		
		//装备id
		/// <summary>
		///装备id
		///</summary>
		public uint Id { get; set; }

		/// <summary>
		///精炼链接
		///</summary>
		public List<global::Msg.Refine> Refine1 { get; set; }

		/// <summary>
		///突破所需
		///</summary>
		public List<global::Msg.Refine> Refine2 { get; set; }

		/// <summary>
		///可以突破的素材
		///</summary>
		public List<global::Msg.Refine> Refine3 { get; set; }

		/// <summary>
		///等级
		///</summary>
		public uint Lv { get; set; }

		public Equiptment()
		{
		}

		/// <summary>
		/// Each has flag is set by the readers when the matching key is seen; for a list it turns
		/// true on its first element. Serialize does not consult any of them.
		/// </summary>
		public bool hasId;

		public bool hasRefine1;

		public bool hasRefine2;

		public bool hasRefine3;

		public bool hasLv;

		public const int IdFieldID = 1;
		public const int Refine1FieldID = 2;
		public const int Refine2FieldID = 3;
		public const int Refine3FieldID = 4;
		public const int LvFieldID = 5;

		public static Equiptment Deserialize(global::System.IO.Stream stream)
		{
			Equiptment instance = new Equiptment();
			Deserialize(stream, instance);
			return instance;
		}

		public static Equiptment DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			Equiptment instance = new Equiptment();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static Equiptment Deserialize(byte[] buffer)
		{
			Equiptment instance = new Equiptment();
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Lists that are already non-null are kept, so deserializing into a populated instance
		/// appends to Refine1, Refine2 and Refine3 instead of replacing them.
		/// </summary>
		public static Equiptment Deserialize(byte[] buffer, Equiptment instance)
		{
			using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static Equiptment Deserialize(global::System.IO.Stream stream, Equiptment instance)
		{
			// Creating the lists before reading means input with no refine entries still leaves
			// empty, non-null lists.
			if(instance.Refine1 == null)
				instance.Refine1 = new List<global::Msg.Refine>();
			if(instance.Refine2 == null)
				instance.Refine2 = new List<global::Msg.Refine>();
			if(instance.Refine3 == null)
				instance.Refine3 = new List<global::Msg.Refine>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					case 8:
						instance.Id = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					// Keys 18, 26 and 34 are fields 2, 3 and 4 with length-delimited wire type
					// (field << 3 | 2); each occurrence adds one element.
					case 18:
						instance.Refine1.Add(global::Msg.Refine.DeserializeLengthDelimited(stream));
						instance.hasRefine1 = true;
						continue;
					case 26:
						instance.Refine2.Add(global::Msg.Refine.DeserializeLengthDelimited(stream));
						instance.hasRefine2 = true;
						continue;
					case 34:
						instance.Refine3.Add(global::Msg.Refine.DeserializeLengthDelimited(stream));
						instance.hasRefine3 = true;
						continue;
					// Key 40 is field 5 as a varint: 5 << 3 = 40.
					case 40:
						instance.Lv = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasLv = true;
						continue;
				
					default:
						var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						
						pb::ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}

		public static Equiptment DeserializeLengthDelimited(global::System.IO.Stream stream, Equiptment instance)
		{
			if(instance.Refine1 == null)
				instance.Refine1 = new List<global::Msg.Refine>();
			if(instance.Refine2 == null)
				instance.Refine2 = new List<global::Msg.Refine>();
			if(instance.Refine3 == null)
				instance.Refine3 = new List<global::Msg.Refine>();
			// The lists are prepared before the length prefix is read; the limit is that prefix
			// plus the position just after it.
			long limit = pb::ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if(stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new global::System.InvalidOperationException("Read past max limit");
				}
				// Reaching the end of the stream before the limit means the declared length was
				// longer than the data that followed.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new global::System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					case 8:
						instance.Id = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasId = true;
						continue;
					case 18:
						instance.Refine1.Add(global::Msg.Refine.DeserializeLengthDelimited(stream));
						instance.hasRefine1 = true;
						continue;
					case 26:
						instance.Refine2.Add(global::Msg.Refine.DeserializeLengthDelimited(stream));
						instance.hasRefine2 = true;
						continue;
					case 34:
						instance.Refine3.Add(global::Msg.Refine.DeserializeLengthDelimited(stream));
						instance.hasRefine3 = true;
						continue;
					case 40:
						instance.Lv = pb::ProtocolParser.ReadUInt32(stream);
						instance.hasLv = true;
						continue;
				
					default:
						var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
						
						pb::ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}

		public static void Serialize(global::System.IO.Stream stream, Equiptment instance)
		{
			// Id and Lv are written unconditionally, even when zero, while a null list contributes
			// nothing.
			stream.WriteByte(0x8);
			pb::ProtocolParser.WriteUInt32(stream, instance.Id);
			if (instance.Refine1 != null)
			{
				
				foreach(var element in instance.Refine1)
				{
					stream.WriteByte(0x12);
					// Each element gets a fresh buffer so its length can be written ahead of its
					// bytes.
					using (var ms = new global::System.IO.MemoryStream())
					{
						global::Msg.Refine.Serialize(ms, element);
						uint length = (uint)ms.Length;
						pb::ProtocolParser.WriteUInt32(stream, length);
						// GetBuffer can return a buffer larger than the data written, so only the
						// first length bytes are copied.
						stream.Write(ms.GetBuffer(), 0, (int)length);
					}
				}
			}
			if (instance.Refine2 != null)
			{
				
				foreach(var element in instance.Refine2)
				{
					stream.WriteByte(0x1a);
					using (var ms = new global::System.IO.MemoryStream())
					{
						global::Msg.Refine.Serialize(ms, element);
						uint length = (uint)ms.Length;
						pb::ProtocolParser.WriteUInt32(stream, length);
						stream.Write(ms.GetBuffer(), 0, (int)length);
					}
				}
			}
			if (instance.Refine3 != null)
			{
				
				foreach(var element in instance.Refine3)
				{
					stream.WriteByte(0x22);
					using (var ms = new global::System.IO.MemoryStream())
					{
						global::Msg.Refine.Serialize(ms, element);
						uint length = (uint)ms.Length;
						pb::ProtocolParser.WriteUInt32(stream, length);
						stream.Write(ms.GetBuffer(), 0, (int)length);
					}
				}
			}
			// Lv is written last, although the readers accept the fields in any order.
			stream.WriteByte(0x28);
			pb::ProtocolParser.WriteUInt32(stream, instance.Lv);
		}

		public static byte[] SerializeToBytes(Equiptment instance)
		{
			using (var ms = new global::System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
}

#endregion
#pragma warning restore 1591, 0612, 3021
