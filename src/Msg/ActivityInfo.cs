/*
 * Converts an activity record to and from the protocol buffer wire format, where each field is a
 * key byte or bytes (field number shifted left three bits, plus a wire type) followed by its
 * value. The Deserialize overloads all end in one of two loops: one reads to the end of the
 * stream, the other stops at a length prefix. Both fill the properties and set the matching has
 * flags. Serialize writes every scalar field unconditionally and each nested list element as its
 * own length-prefixed sub-message, which the readers append back into the lists one by one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
	public class ActivityInfo
	{
	
		public ActivityInfo()
		{
		}
		
		public string _Id { get; set; }
		public uint PlayerId { get; set; }
		public uint Sid { get; set; }
		public uint Addprize { get; set; }
		public float DateRmb { get; set; }
		public uint DatePrize { get; set; }
		public List<LoopPrize> LoopPrize { get; set; }
		public uint CollectGold { get; set; }
		public uint CollectNum { get; set; }
		public List<LvTime> LvPrize { get; set; }
		public uint CycleNum { get; set; }
		public List<SerialCon> SerialPrize { get; set; }
		public uint Lv { get; set; }
		public uint DateGold { get; set; }
		public float LoopRmb { get; set; }
		public float TotalRmb { get; set; }
		public List<SerialCon> TimeRmb { get; set; }
		public uint Opengentry { get; set; }
		public uint Dategentry { get; set; }

	
		/// <summary>
		/// Set only by the deserializers when the field appears on the wire; Serialize never reads
		/// these flags, so setting a property directly leaves its flag false and still gets the
		/// value written.
		/// </summary>
		public bool has_Id;
		public bool hasPlayerId;
		public bool hasSid;
		public bool hasAddprize;
		public bool hasDateRmb;
		public bool hasDatePrize;
		public bool hasLoopPrize;
		public bool hasCollectGold;
		public bool hasCollectNum;
		public bool hasLvPrize;
		public bool hasCycleNum;
		public bool hasSerialPrize;
		public bool hasLv;
		public bool hasDateGold;
		public bool hasLoopRmb;
		public bool hasTotalRmb;
		public bool hasTimeRmb;
		public bool hasOpengentry;
		public bool hasDategentry;
	
		/// <summary>
		/// Protocol buffer field numbers; the readers match on them only for fields 16 to 19, whose
		/// keys do not fit in one byte.
		/// </summary>
		public const int _IdFieldID = 1;
		public const int PlayerIdFieldID = 2;
		public const int SidFieldID = 3;
		public const int AddprizeFieldID = 4;
		public const int DateRmbFieldID = 5;
		public const int DatePrizeFieldID = 6;
		public const int LoopPrizeFieldID = 7;
		public const int CollectGoldFieldID = 8;
		public const int CollectNumFieldID = 9;
		public const int LvPrizeFieldID = 10;
		public const int CycleNumFieldID = 11;
		public const int SerialPrizeFieldID = 12;
		public const int LvFieldID = 13;
		public const int DateGoldFieldID = 14;
		public const int LoopRmbFieldID = 15;
		public const int TotalRmbFieldID = 16;
		public const int TimeRmbFieldID = 17;
		public const int OpengentryFieldID = 18;
		public const int DategentryFieldID = 19;
		
		/// <summary>
		/// Treats the whole remaining stream as one message, so the stream must hold nothing after
		/// it.
		/// </summary>
		public static ActivityInfo Deserialize(Stream stream)
		{
			ActivityInfo instance = new ActivityInfo();
			Deserialize(stream, instance);
			return instance;
		}
		
		/// <summary>
		/// Expects a varint byte length before the message, as written for nested or concatenated
		/// messages.
		/// </summary>
		public static ActivityInfo DeserializeLengthDelimited(Stream stream)
		{
			ActivityInfo instance = new ActivityInfo();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static ActivityInfo Deserialize(byte[] buffer)
		{
			ActivityInfo instance = new ActivityInfo();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reuses the given instance, so fields absent from the buffer keep their old values and
		/// repeated fields are appended to the existing lists.
		/// </summary>
		public static ActivityInfo Deserialize(byte[] buffer, ActivityInfo instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ActivityInfo Deserialize(Stream stream, ActivityInfo instance)
		{
			BinaryReader br = new BinaryReader(stream);
			// Lists are created up front so absent repeated fields come back empty instead of
			// null; existing lists are kept and appended to.
			if(instance.LoopPrize == null)
				instance.LoopPrize = new List<LoopPrize>();
			if(instance.LvPrize == null)
				instance.LvPrize = new List<LvTime>();
			if(instance.SerialPrize == null)
				instance.SerialPrize = new List<SerialCon>();
			if(instance.TimeRmb == null)
				instance.TimeRmb = new List<SerialCon>();
			while (true)
			{
				// Running out of bytes is the only normal exit, since a top-level message carries
				// no length of its own.
				int b = stream.ReadByte();
				if (b == -1)
					break;
				
				switch (b)
				{
					default:
						// Any byte not matched below starts a multi-byte or unexpected key, so the
						// full varint key is decoded here before dispatching on the field number.
						Key key = ProtocolParser.ReadKey((byte)b, stream);
						switch (key.Field)
						{
							// Field number 0 is not allowed in protocol buffers, so reaching it
							// means the reader has lost its place in the stream.
							case 0:
								throw new IOException("Invalid field id: 0, something went wrong in the stream");
							// Field 16 and later have keys of two or more bytes, so they can only
							// be recognised after ReadKey has decoded them.
							case TotalRmbFieldID:
							{
								if (key.WireType != Wire.Fixed32)
									break;
								instance.TotalRmb = br.ReadSingle();
								instance.hasTotalRmb = true;
								continue;
							}
							case TimeRmbFieldID:
							{
								if (key.WireType != Wire.LengthDelimited)
									break;
								instance.TimeRmb.Add(SerialCon.DeserializeLengthDelimited(stream));
								instance.hasTimeRmb = true;
								continue;
							}
							case OpengentryFieldID:
							{
								if (key.WireType != Wire.Varint)
									break;
								instance.Opengentry = ProtocolParser.ReadUInt32(stream);
								instance.hasOpengentry = true;
								continue;
							}
							case DategentryFieldID:
							{
								if (key.WireType != Wire.Varint)
									break;
								instance.Dategentry = ProtocolParser.ReadUInt32(stream);
								instance.hasDategentry = true;
								continue;
							}
							// Unknown field numbers are skipped by wire type, so messages from a
							// sender with newer fields still parse.
							default:
								ProtocolParser.SkipKey(stream, key);
								break;
						}
						continue;
					// Key 10 is field 1 with wire type 2 (1 << 3 | 2), a length-prefixed UTF-8
					// string.
					case 10:
					{
						instance._Id = ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						continue;
					}
					case 16:
					{
						instance.PlayerId = ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						continue;
					}
					case 24:
					{
						instance.Sid = ProtocolParser.ReadUInt32(stream);
						instance.hasSid = true;
						continue;
					}
					case 32:
					{
						instance.Addprize = ProtocolParser.ReadUInt32(stream);
						instance.hasAddprize = true;
						continue;
					}
					// Key 45 is field 5 with wire type 5 (5 << 3 | 5), a fixed 32-bit value;
					// BinaryReader.ReadSingle reads those four bytes little-endian, which matches
					// the wire format.
					case 45:
					{
						instance.DateRmb = br.ReadSingle();
						instance.hasDateRmb = true;
						continue;
					}
					case 48:
					{
						instance.DatePrize = ProtocolParser.ReadUInt32(stream);
						instance.hasDatePrize = true;
						continue;
					}
					// Key 58 is field 7, length-delimited (7 << 3 | 2); each occurrence is one
					// element, so a list of three arrives as three separate keyed entries.
					case 58:
					{
						instance.LoopPrize.Add(Msg.LoopPrize.DeserializeLengthDelimited(stream));
						instance.hasLoopPrize = true;
						continue;
					}
					case 64:
					{
						instance.CollectGold = ProtocolParser.ReadUInt32(stream);
						instance.hasCollectGold = true;
						continue;
					}
					case 72:
					{
						instance.CollectNum = ProtocolParser.ReadUInt32(stream);
						instance.hasCollectNum = true;
						continue;
					}
					case 82:
					{
						instance.LvPrize.Add(LvTime.DeserializeLengthDelimited(stream));
						instance.hasLvPrize = true;
						continue;
					}
					case 88:
					{
						instance.CycleNum = ProtocolParser.ReadUInt32(stream);
						instance.hasCycleNum = true;
						continue;
					}
					case 98:
					{
						instance.SerialPrize.Add(SerialCon.DeserializeLengthDelimited(stream));
						instance.hasSerialPrize = true;
						continue;
					}
					case 104:
					{
						instance.Lv = ProtocolParser.ReadUInt32(stream);
						instance.hasLv = true;
						continue;
					}
					case 112:
					{
						instance.DateGold = ProtocolParser.ReadUInt32(stream);
						instance.hasDateGold = true;
						continue;
					}
					// Key 125 is field 15 as fixed32 (15 << 3 | 5); field 15 is the last field
					// number whose key fits in one byte.
					case 125:
					{
						instance.LoopRmb = br.ReadSingle();
						instance.hasLoopRmb = true;
						continue;
					}
				}
			}
			
			return instance;
		}
	
		/// <summary>
		/// Same field handling as the stream-to-end reader, but bounded by a leading varint length
		/// so that it can read one message out of a larger stream.
		/// </summary>
		public static ActivityInfo DeserializeLengthDelimited(Stream stream, ActivityInfo instance)
		{
			BinaryReader br = new BinaryReader(stream);
			if(instance.LoopPrize == null)
				instance.LoopPrize = new List<LoopPrize>();
			if(instance.LvPrize == null)
				instance.LvPrize = new List<LvTime>();
			if(instance.SerialPrize == null)
				instance.SerialPrize = new List<SerialCon>();
			if(instance.TimeRmb == null)
				instance.TimeRmb = new List<SerialCon>();
			// The limit is an absolute stream position. For example, if the prefix says 12 and
			// leaves the stream at position 5, reading stops at 17. The stream must support
			// Position.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				// Landing exactly on the limit ends the message; passing it means a field's value
				// crossed the message boundary.
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new InvalidOperationException("Read past max limit");
				}
				int b = stream.ReadByte();
				// Hitting end of stream before the declared length is used up means the message
				// was truncated.
				if (b == -1)
					throw new EndOfStreamException();
				
				switch (b)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)b, stream);
						switch (key.Field)
						{
							case 0:
								throw new IOException("Invalid field id: 0, something went wrong in the stream");
							case TotalRmbFieldID:
							{
								if (key.WireType != Wire.Fixed32)
									break;
								instance.TotalRmb = br.ReadSingle();
								instance.hasTotalRmb = true;
								continue;
							}
							case TimeRmbFieldID:
							{
								if (key.WireType != Wire.LengthDelimited)
									break;
								instance.TimeRmb.Add(SerialCon.DeserializeLengthDelimited(stream));
								instance.hasTimeRmb = true;
								continue;
							}
							case OpengentryFieldID:
							{
								if (key.WireType != Wire.Varint)
									break;
								instance.Opengentry = ProtocolParser.ReadUInt32(stream);
								instance.hasOpengentry = true;
								continue;
							}
							case DategentryFieldID:
							{
								if (key.WireType != Wire.Varint)
									break;
								instance.Dategentry = ProtocolParser.ReadUInt32(stream);
								instance.hasDategentry = true;
								continue;
							}
							default:
								ProtocolParser.SkipKey(stream, key);
								break;
						}
						continue;
					case 10:
					{
						instance._Id = ProtocolParser.ReadString(stream);
						instance.has_Id = true;
						continue;
					}
					case 16:
					{
						instance.PlayerId = ProtocolParser.ReadUInt32(stream);
						instance.hasPlayerId = true;
						continue;
					}
					case 24:
					{
						instance.Sid = ProtocolParser.ReadUInt32(stream);
						instance.hasSid = true;
						continue;
					}
					case 32:
					{
						instance.Addprize = ProtocolParser.ReadUInt32(stream);
						instance.hasAddprize = true;
						continue;
					}
					case 45:
					{
						instance.DateRmb = br.ReadSingle();
						instance.hasDateRmb = true;
						continue;
					}
					case 48:
					{
						instance.DatePrize = ProtocolParser.ReadUInt32(stream);
						instance.hasDatePrize = true;
						continue;
					}
					case 58:
					{
						instance.LoopPrize.Add(Msg.LoopPrize.DeserializeLengthDelimited(stream));
						instance.hasLoopPrize = true;
						continue;
					}
					case 64:
					{
						instance.CollectGold = ProtocolParser.ReadUInt32(stream);
						instance.hasCollectGold = true;
						continue;
					}
					case 72:
					{
						instance.CollectNum = ProtocolParser.ReadUInt32(stream);
						instance.hasCollectNum = true;
						continue;
					}
					case 82:
					{
						instance.LvPrize.Add(LvTime.DeserializeLengthDelimited(stream));
						instance.hasLvPrize = true;
						continue;
					}
					case 88:
					{
						instance.CycleNum = ProtocolParser.ReadUInt32(stream);
						instance.hasCycleNum = true;
						continue;
					}
					case 98:
					{
						instance.SerialPrize.Add(SerialCon.DeserializeLengthDelimited(stream));
						instance.hasSerialPrize = true;
						continue;
					}
					case 104:
					{
						instance.Lv = ProtocolParser.ReadUInt32(stream);
						instance.hasLv = true;
						continue;
					}
					case 112:
					{
						instance.DateGold = ProtocolParser.ReadUInt32(stream);
						instance.hasDateGold = true;
						continue;
					}
					case 125:
					{
						instance.LoopRmb = br.ReadSingle();
						instance.hasLoopRmb = true;
						continue;
					}
				}
			}
			
			return instance;
		}
	
		/// <summary>
		/// Writes fields in ascending field-number order, with scalars always present even when
		/// zero. Round-tripping therefore sets every scalar has flag on the reading side.
		/// </summary>
		public static void Serialize(Stream stream, ActivityInfo instance)
		{
			var bw = new BinaryWriter(stream);
			// A null string is left out entirely rather than written as an empty string.
			if(instance._Id != null)
			{
				stream.WriteByte(10);
				ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
			}
			
			stream.WriteByte(16);
			ProtocolParser.WriteUInt32(stream, instance.PlayerId);
		
			stream.WriteByte(24);
			ProtocolParser.WriteUInt32(stream, instance.Sid);
		
			stream.WriteByte(32);
			ProtocolParser.WriteUInt32(stream, instance.Addprize);
		
			stream.WriteByte(45);
			bw.Write(instance.DateRmb);
		
			stream.WriteByte(48);
			ProtocolParser.WriteUInt32(stream, instance.DatePrize);
			
			if(instance.LoopPrize != null)
			{
				foreach(var i in instance.LoopPrize)
				{
					stream.WriteByte(58);
					// Each element is serialized into a scratch stream first, because its byte
					// length must be written before its bytes.
					using(var ms = new MemoryStream())
					{
						Msg.LoopPrize.Serialize (ms, i);
						uint length = (uint)ms.Length;
						ProtocolParser.WriteUInt32(stream, length);
						// GetBuffer returns the scratch stream's backing array, which can be
						// longer than the data, so only the first length bytes are copied.
						stream.Write(ms.GetBuffer(), 0, (int)length);
					}
					
				}
			}
		
			stream.WriteByte(64);
			ProtocolParser.WriteUInt32(stream, instance.CollectGold);
		
			stream.WriteByte(72);
			ProtocolParser.WriteUInt32(stream, instance.CollectNum);
			
			if(instance.LvPrize != null)
			{
				foreach(var i in instance.LvPrize)
				{
					stream.WriteByte(82);
					using(var ms = new MemoryStream())
					{
						Msg.LvTime.Serialize (ms, i);
						uint length = (uint)ms.Length;
						ProtocolParser.WriteUInt32(stream, length);
						stream.Write(ms.GetBuffer(), 0, (int)length);
					}
					
				}
			}
		
			stream.WriteByte(88);
			ProtocolParser.WriteUInt32(stream, instance.CycleNum);
			
			if(instance.SerialPrize != null)
			{
				foreach(var i in instance.SerialPrize)
				{
					stream.WriteByte(98);
					using(var ms = new MemoryStream())
					{
						Msg.SerialCon.Serialize (ms, i);
						uint length = (uint)ms.Length;
						ProtocolParser.WriteUInt32(stream, length);
						stream.Write(ms.GetBuffer(), 0, (int)length);
					}
					
				}
			}
		
			stream.WriteByte(104);
			ProtocolParser.WriteUInt32(stream, instance.Lv);
		
			stream.WriteByte(112);
			ProtocolParser.WriteUInt32(stream, instance.DateGold);
		
			stream.WriteByte(125);
			bw.Write(instance.LoopRmb);
		
		
			// Field 16 as fixed32 gives key 16 << 3 | 5 = 133, which needs a two-byte varint: 0x85
			// (low seven bits 5, continuation bit set) then 0x01 (1 × 128).
			stream.Write(new byte[]{133, 1}, 0, 2);
			bw.Write(instance.TotalRmb);
			
			if(instance.TimeRmb != null)
			{
				foreach(var i in instance.TimeRmb)
				{
					// Field 17 as length-delimited gives key 17 << 3 | 2 = 138, written as varint
					// bytes 138 and 1.
					stream.Write(new byte[]{138, 1}, 0, 2);
					using(var ms = new MemoryStream())
					{
						Msg.SerialCon.Serialize (ms, i);
						uint length = (uint)ms.Length;
						ProtocolParser.WriteUInt32(stream, length);
						stream.Write(ms.GetBuffer(), 0, (int)length);
					}
					
				}
			}
		
			// Field 18 as varint gives key 18 << 3 | 0 = 144, written as varint bytes 144 and 1.
			stream.Write(new byte[]{144, 1}, 0, 2);
			ProtocolParser.WriteUInt32(stream, instance.Opengentry);
		
			// Field 19 gives key 19 << 3 | 0 = 152, so the varint bytes are 152 and 1.
			stream.Write(new byte[]{152, 1}, 0, 2);
			ProtocolParser.WriteUInt32(stream, instance.Dategentry);
		}
		
		public static byte[] SerializeToBytes(ActivityInfo instance)
		{
			using(var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				// ToArray copies only the bytes written, unlike GetBuffer.
				return ms.ToArray();
			}
		}
	}
	
}
