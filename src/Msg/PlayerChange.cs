/*
 * Converts a player-state message of 25 unsigned varint fields to and from protocol buffer wire
 * format. All byte-array and stream overloads end in one of two stream decoders that share the
 * same dispatch. Fields 1 to 15 are matched by their single key byte. Fields 16 to 26 have
 * two-byte keys and are decoded through ReadKey and a switch on the field number. Each field read
 * sets its has flag. Serialize writes all 25 fields in ascending field order whatever the flags
 * hold, and SerializeToBytes gathers that output into an array.
 */
using System;
using System.IO;
using SilentOrbit.ProtocolBuffers;
namespace Msg
{	
	public class PlayerChange
	{
		/// <summary>
		/// Field numbers skip 8, so PrizeLv is field 9 and its key byte is 9 &lt;&lt; 3 = 0x48. The
		/// constants from 16 up are the ones the decoder's second switch compares against, because
		/// their keys no longer fit in one byte.
		/// </summary>
		public const int SilverFieldID = 1;
		public const int GoldFieldID = 2;
		public const int PowerFieldID = 3;
		public const int ReputationFieldID = 4;
		public const int LvFieldID = 5;
		public const int ExpFieldID = 6;
		public const int SignFieldID = 7;
		public const int PrizeLvFieldID = 9;
		public const int ArenaNumFieldID = 10;
		public const int SoulFbFieldID = 11;
		public const int ArenaChallengeFieldID = 12;
		public const int ReliveTimeFieldID = 13;
		public const int PvpNumFieldID = 14;
		public const int PvpWinFieldID = 15;
		public const int FirstGiftFieldID = 16;
		public const int AnswerFieldID = 17;
		public const int ArenaTimeFieldID = 18;
		public const int MonSignFieldID = 19;
		public const int FreeRefineFieldID = 20;
		public const int GrowupFieldID = 21;
		public const int TalkNumFieldID = 22;
		public const int PayGoldFieldID = 23;
		public const int MonthTimeFieldID = 24;
		public const int SilverExpFieldID = 25;
		public const int SilverLvFieldID = 26;
		
		/// <summary>
		/// Each flag is false after construction and becomes true only when the decoder reads its
		/// field. Nothing in this class resets a flag to false, and Serialize does not consult the
		/// flags.
		/// </summary>
		public bool hasSilver;
		public bool hasGold;
		public bool hasPower;
		public bool hasReputation;
		public bool hasLv;
		public bool hasExp;
		public bool hasSign;
		public bool hasPrizeLv;
		public bool hasArenaNum;
		public bool hasSoulFb;
		public bool hasArenaChallenge;
		public bool hasReliveTime;
		public bool hasPvpNum;
		public bool hasPvpWin;
		public bool hasFirstGift;
		public bool hasAnswer;
		public bool hasArenaTime;
		public bool hasMonSign;
		public bool hasFreeRefine;
		public bool hasGrowup;
		public bool hasTalkNum;
		public bool hasPayGold;
		public bool hasMonthTime;
		public bool hasSilverExp;
		public bool hasSilverLv;
		
		public PlayerChange()
		{
		}
		
		/// <summary>
		/// Decodes a fresh instance from the current position to the end of the stream.
		/// </summary>
		public static PlayerChange Deserialize(Stream stream)
		{
			PlayerChange instance = new PlayerChange();
			Deserialize(stream, instance);
			return instance;
		}
		
		/// <summary>
		/// Decodes a fresh instance whose bytes are preceded by a varint length on the stream.
		/// </summary>
		public static PlayerChange DeserializeLengthDelimited(Stream stream)
		{
			PlayerChange instance = new PlayerChange();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		/// <summary>
		/// Wraps the whole array in a memory stream, so the array must hold exactly one message and
		/// no length prefix.
		/// </summary>
		public static PlayerChange Deserialize(byte[] buffer)
		{
			PlayerChange instance = new PlayerChange();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Decodes into the caller's instance. Values and flags for fields the buffer lacks are
		/// left as they were, so two buffers applied in turn merge.
		/// </summary>
		public static PlayerChange Deserialize(byte[] buffer, PlayerChange instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads keys until ReadByte reports end of stream. A field that appears twice ends up with
		/// the later value, because each read overwrites the property.
		/// </summary>
		public static PlayerChange Deserialize(Stream stream, PlayerChange instance)
		{
			while (true)
			{
				// End of stream here is the only normal exit, so an empty stream returns the
				// instance untouched.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				// A varint key for fields 1 to 15 is one byte equal to field << 3. Field 14, for
				// example, gives 112, which is 0x70. Matching the raw byte avoids decoding the key
				// for the common fields.
				switch (keyByte)
				{
					case 0x8:
						instance.Silver = ProtocolParser.ReadUInt32(stream);
						instance.hasSilver = true;
						continue;
					case 0x10:
						instance.Gold = ProtocolParser.ReadUInt32(stream);
						instance.hasGold = true;
						continue;
					case 0x18:
						instance.Power = ProtocolParser.ReadUInt32(stream);
						instance.hasPower = true;
						continue;
					case 0x20:
						instance.Reputation = ProtocolParser.ReadUInt32(stream);
						instance.hasReputation = true;
						continue;
					case 0x28:
						instance.Lv = ProtocolParser.ReadUInt32(stream);
						instance.hasLv = true;
						continue;
					case 0x30:
						instance.Exp = ProtocolParser.ReadUInt32(stream);
						instance.hasExp = true;
						continue;
					case 0x38:
						instance.Sign = ProtocolParser.ReadUInt32(stream);
						instance.hasSign = true;
						continue;
					// 0x48 is field 9; no case exists for field 8 (0x40), so a key for field 8
					// falls through to ReadKey and is skipped by the default branch.
					case 0x48:
						instance.PrizeLv = ProtocolParser.ReadUInt32(stream);
						instance.hasPrizeLv = true;
						continue;
					case 0x50:
						instance.ArenaNum = ProtocolParser.ReadUInt32(stream);
						instance.hasArenaNum = true;
						continue;
					case 0x58:
						instance.SoulFb = ProtocolParser.ReadUInt32(stream);
						instance.hasSoulFb = true;
						continue;
					case 0x60:
						instance.ArenaChallenge = ProtocolParser.ReadUInt32(stream);
						instance.hasArenaChallenge = true;
						continue;
					case 0x68:
						instance.ReliveTime = ProtocolParser.ReadUInt32(stream);
						instance.hasReliveTime = true;
						continue;
					case 0x70:
						instance.PvpNum = ProtocolParser.ReadUInt32(stream);
						instance.hasPvpNum = true;
						continue;
					// 0x78 is field 15, the largest field whose key fits in a single byte with the
					// high bit clear.
					case 0x78:
						instance.PvpWin = ProtocolParser.ReadUInt32(stream);
						instance.hasPvpWin = true;
						continue;
				}
				
				// ReadKey takes the byte already read as the first byte of the key and reads any
				// continuation bytes. Field 16 arrives as 0x80 0x01, where 0x80 carries the low
				// seven bits of 128 and 0x01 carries the next bit. That gives 128 >> 3 = 16 and
				// wire type 0.
				Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				switch (key.Field)
				{
					// Field number 0 is not valid in the wire format, so decoding stops with an
					// exception instead of reading further.
					case 0:
						throw new IOException("Invalid field id: 0, something went wrong in the stream");
					// The value is read only when the key declares varint wire type, the encoding
					// Serialize uses for this field.
					case PlayerChange.FirstGiftFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.FirstGift = ProtocolParser.ReadUInt32(stream);
						instance.hasFirstGift = true;
						continue;
					case PlayerChange.AnswerFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.Answer = ProtocolParser.ReadUInt32(stream);
						instance.hasAnswer = true;
						continue;
					case PlayerChange.ArenaTimeFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.ArenaTime = ProtocolParser.ReadUInt32(stream);
						instance.hasArenaTime = true;
						continue;
					case PlayerChange.MonSignFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.MonSign = ProtocolParser.ReadUInt32(stream);
						instance.hasMonSign = true;
						continue;
					case PlayerChange.FreeRefineFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.FreeRefine = ProtocolParser.ReadUInt32(stream);
						instance.hasFreeRefine = true;
						continue;
					case PlayerChange.GrowupFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.Growup = ProtocolParser.ReadUInt32(stream);
						instance.hasGrowup = true;
						continue;
					case PlayerChange.TalkNumFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.TalkNum = ProtocolParser.ReadUInt32(stream);
						instance.hasTalkNum = true;
						continue;
					case PlayerChange.PayGoldFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.PayGold = ProtocolParser.ReadUInt32(stream);
						instance.hasPayGold = true;
						continue;
					case PlayerChange.MonthTimeFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.MonthTime = ProtocolParser.ReadUInt32(stream);
						instance.hasMonthTime = true;
						continue;
					case PlayerChange.SilverExpFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.SilverExp = ProtocolParser.ReadUInt32(stream);
						instance.hasSilverExp = true;
						continue;
					case PlayerChange.SilverLvFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.SilverLv = ProtocolParser.ReadUInt32(stream);
						instance.hasSilverLv = true;
						continue;
					// Unknown fields are skipped according to their wire type. So are fields 1 to
					// 15 whose key byte carries a wire type other than varint, because those
					// missed the single-byte cases. Newer senders can add fields without breaking
					// this reader.
					default:
						ProtocolParser.SkipKey(stream, key);
						break;
				}
			}
			
			
			return instance;
		}
		
		/// <summary>
		/// The length prefix counts bytes after itself. With a prefix of 10 read when Position is
		/// then 3, the limit is 13, and every key and value must end by byte 13.
		/// </summary>
		public static PlayerChange DeserializeLengthDelimited(Stream stream, PlayerChange instance)
		{
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				// The check runs before each key. Landing exactly on the limit is the only normal
				// exit, while a varint that ran past it shows the prefix and contents disagree.
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new InvalidOperationException("Read past max limit");
				}
				// Running out of bytes before the limit means the stream was cut short, unlike the
				// unbounded decoder where end of stream is the normal stop.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				
				// This is the same single-byte dispatch as the unbounded decoder; any change to
				// field numbers must be made in both places.
				switch (keyByte)
				{
					case 0x8:
						instance.Silver = ProtocolParser.ReadUInt32(stream);
						instance.hasSilver = true;
						continue;
					case 0x10:
						instance.Gold = ProtocolParser.ReadUInt32(stream);
						instance.hasGold = true;
						continue;
					case 0x18:
						instance.Power = ProtocolParser.ReadUInt32(stream);
						instance.hasPower = true;
						continue;
					case 0x20:
						instance.Reputation = ProtocolParser.ReadUInt32(stream);
						instance.hasReputation = true;
						continue;
					case 0x28:
						instance.Lv = ProtocolParser.ReadUInt32(stream);
						instance.hasLv = true;
						continue;
					case 0x30:
						instance.Exp = ProtocolParser.ReadUInt32(stream);
						instance.hasExp = true;
						continue;
					case 0x38:
						instance.Sign = ProtocolParser.ReadUInt32(stream);
						instance.hasSign = true;
						continue;
					case 0x48:
						instance.PrizeLv = ProtocolParser.ReadUInt32(stream);
						instance.hasPrizeLv = true;
						continue;
					case 0x50:
						instance.ArenaNum = ProtocolParser.ReadUInt32(stream);
						instance.hasArenaNum = true;
						continue;
					case 0x58:
						instance.SoulFb = ProtocolParser.ReadUInt32(stream);
						instance.hasSoulFb = true;
						continue;
					case 0x60:
						instance.ArenaChallenge = ProtocolParser.ReadUInt32(stream);
						instance.hasArenaChallenge = true;
						continue;
					case 0x68:
						instance.ReliveTime = ProtocolParser.ReadUInt32(stream);
						instance.hasReliveTime = true;
						continue;
					case 0x70:
						instance.PvpNum = ProtocolParser.ReadUInt32(stream);
						instance.hasPvpNum = true;
						continue;
					case 0x78:
						instance.PvpWin = ProtocolParser.ReadUInt32(stream);
						instance.hasPvpWin = true;
						continue;
				}
				
				// Multi-byte keys and unmatched single-byte keys are decoded and dispatched
				// exactly as in the unbounded decoder.
				Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				switch (key.Field)
				{
					case 0:
						throw new IOException("Invalid field id: 0, something went wrong in the stream");
					case PlayerChange.FirstGiftFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.FirstGift = ProtocolParser.ReadUInt32(stream);
						instance.hasFirstGift = true;
						continue;
					case PlayerChange.AnswerFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.Answer = ProtocolParser.ReadUInt32(stream);
						instance.hasAnswer = true;
						continue;
					case PlayerChange.ArenaTimeFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.ArenaTime = ProtocolParser.ReadUInt32(stream);
						instance.hasArenaTime = true;
						continue;
					case PlayerChange.MonSignFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.MonSign = ProtocolParser.ReadUInt32(stream);
						instance.hasMonSign = true;
						continue;
					case PlayerChange.FreeRefineFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.FreeRefine = ProtocolParser.ReadUInt32(stream);
						instance.hasFreeRefine = true;
						continue;
					case PlayerChange.GrowupFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.Growup = ProtocolParser.ReadUInt32(stream);
						instance.hasGrowup = true;
						continue;
					case PlayerChange.TalkNumFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.TalkNum = ProtocolParser.ReadUInt32(stream);
						instance.hasTalkNum = true;
						continue;
					case PlayerChange.PayGoldFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.PayGold = ProtocolParser.ReadUInt32(stream);
						instance.hasPayGold = true;
						continue;
					case PlayerChange.MonthTimeFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.MonthTime = ProtocolParser.ReadUInt32(stream);
						instance.hasMonthTime = true;
						continue;
					case PlayerChange.SilverExpFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.SilverExp = ProtocolParser.ReadUInt32(stream);
						instance.hasSilverExp = true;
						continue;
					case PlayerChange.SilverLvFieldID:
						if (key.WireType != Wire.Varint)
							break;
						instance.SilverLv = ProtocolParser.ReadUInt32(stream);
						instance.hasSilverLv = true;
						continue;
					// Skipped fields still advance Position, so the limit check above still
					// applies to them.
					default:
						ProtocolParser.SkipKey(stream, key);
						break;
				}
			}
			
			
			return instance;
		}
		
		/// <summary>
		/// Every field is written, zeros included, so the output for a default instance still has
		/// 25 key and value pairs. A reader's has flags therefore all come back true after a round
		/// trip.
		/// </summary>
		public static void Serialize(Stream stream, PlayerChange instance)
		{
			// Silver 300 is written as 08 AC 02: key byte 1 << 3, then 300 as the varint AC 02.
			stream.WriteByte(0x8);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Silver);
			
			stream.WriteByte(0x10);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Gold);
			
			stream.WriteByte(0x18);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Power);
			
			stream.WriteByte(0x20);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Reputation);
			
			stream.WriteByte(0x28);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Lv);
			
			stream.WriteByte(0x30);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Exp);
			
			stream.WriteByte(0x38);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Sign);
			
			stream.WriteByte(0x48);
			ProtocolParser.WriteUInt32(stream, (uint)instance.PrizeLv);
			
			stream.WriteByte(0x50);
			ProtocolParser.WriteUInt32(stream, (uint)instance.ArenaNum);
			
			stream.WriteByte(0x58);
			ProtocolParser.WriteUInt32(stream, (uint)instance.SoulFb);
			
			stream.WriteByte(0x60);
			ProtocolParser.WriteUInt32(stream, (uint)instance.ArenaChallenge);
			
			stream.WriteByte(0x68);
			ProtocolParser.WriteUInt32(stream, (uint)instance.ReliveTime);
			
			stream.WriteByte(0x70);
			ProtocolParser.WriteUInt32(stream, (uint)instance.PvpNum);
			
			stream.WriteByte(0x78);
			ProtocolParser.WriteUInt32(stream, (uint)instance.PvpWin);
			
			// Field 16 gives 16 << 3 = 128, which as a varint is 0x80 0x01; each later field adds
			// 8 to the first byte.
			stream.Write(new byte[]{0x80, 0x1 }, 0, 2);
			ProtocolParser.WriteUInt32(stream, (uint)instance.FirstGift);
			
			// Field 17 gives 17 << 3 = 136, which is 0x88 with continuation byte 0x01.
			stream.Write(new byte[]{0x88, 0x1 }, 0, 2);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Answer);
			
			stream.Write(new byte[]{0x90, 0x1 }, 0, 2);
			ProtocolParser.WriteUInt32(stream, (uint)instance.ArenaTime);
			
			stream.Write(new byte[]{0x98, 0x1 }, 0, 2);
			ProtocolParser.WriteUInt32(stream, (uint)instance.MonSign);
			
			// Field 20 gives 20 << 3 = 160, which is 0xA0 followed by 0x01.
			stream.Write(new byte[]{0xA0, 0x1 }, 0, 2);
			ProtocolParser.WriteUInt32(stream, (uint)instance.FreeRefine);
			
			stream.Write(new byte[]{0xA8, 0x1 }, 0, 2);
			ProtocolParser.WriteUInt32(stream, (uint)instance.Growup);
			
			stream.Write(new byte[]{0xB0, 0x1 }, 0, 2);
			ProtocolParser.WriteUInt32(stream, (uint)instance.TalkNum);
			
			stream.Write(new byte[]{0xB8, 0x1 }, 0, 2);
			ProtocolParser.WriteUInt32(stream, (uint)instance.PayGold);
			
			stream.Write(new byte[]{0xC0, 0x1 }, 0, 2);
			ProtocolParser.WriteUInt32(stream, (uint)instance.MonthTime);
			
			stream.Write(new byte[]{0xC8, 0x1 }, 0, 2);
			ProtocolParser.WriteUInt32(stream, (uint)instance.SilverExp);
			
			// Field 26 gives 26 << 3 = 208, which is 0xD0 0x01. Keys stay two bytes up to field
			// 2047.
			stream.Write(new byte[]{0xD0, 0x1 }, 0, 2);
			ProtocolParser.WriteUInt32(stream, (uint)instance.SilverLv);
		}
		
		/// <summary>
		/// Serializes into a memory stream and returns its contents. There is no length prefix, so
		/// the result suits Deserialize(byte[]) and not DeserializeLengthDelimited.
		/// </summary>
		public static byte[] SerializeToBytes(PlayerChange instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		/// <summary>
		/// Each property defaults to 0 and is not distinguishable from a received 0 except through
		/// its has flag.
		/// </summary>
		public uint Silver { get; set; }
				
		public uint Gold { get; set; }
				
		public uint Power { get; set; }
				
		public uint Reputation { get; set; }
				
		public uint Lv { get; set; }
				
		public uint Exp { get; set; }
				
		public uint Sign { get; set; }
				
		public uint PrizeLv { get; set; }
				
		public uint ArenaNum { get; set; }
				
		public uint SoulFb { get; set; }
				
		public uint ArenaChallenge { get; set; }
				
		public uint ReliveTime { get; set; }
				
		public uint PvpNum { get; set; }
				
		public uint PvpWin { get; set; }
				
		public uint FirstGift { get; set; }
				
		public uint Answer { get; set; }
				
		public uint ArenaTime { get; set; }
				
		public uint MonSign { get; set; }
				
		public uint FreeRefine { get; set; }
				
		public uint Growup { get; set; }
				
		public uint TalkNum { get; set; }
				
		public uint PayGold { get; set; }
				
		public uint MonthTime { get; set; }
				
		public uint SilverExp { get; set; }
				
		public uint SilverLv { get; set; }
		
	}
	
}
