/*
 * Converts a player record to and from the Protocol Buffers wire format using the SilentOrbit
 * ProtocolParser helpers. Each message field is a public property paired with a has-flag. The
 * Deserialize overloads set a flag whenever its field is read, while Serialize ignores the flags:
 * it writes every unsigned property and adds Nickname and Vip only when they are non-null. Reading
 * uses one tag-dispatch loop in two forms. The plain form reads until the stream ends; the
 * length-delimited form first reads a size prefix and stops at that byte offset, and it is the
 * form used for the nested VipInfo message. The byte[] overloads and SerializeToBytes wrap the
 * stream methods in a MemoryStream.
 */
namespace Msg {
  /// <summary>
  /// A new instance has all flags false, numeric properties at 0, and Nickname and Vip null.
  /// Deserializing into an existing instance overwrites only the fields present in the input. Every
  /// other property and flag keeps its earlier value.
  /// </summary>
  public class PlayerData {
    /// <summary>
    /// These are the field numbers used on the wire. A field's tag is its number shifted left three
    /// bits, with the wire type in the low three bits. So Accid (1, varint type 0) becomes tag 8,
    /// and Gold (4) becomes 32.
    /// </summary>
    public const int AccidFieldID = 1;
    public const int NicknameFieldID = 2;
    public const int SilverFieldID = 3;
    public const int GoldFieldID = 4;
    public const int PowerFieldID = 5;
    public const int LvFieldID = 6;
    public const int ExpFieldID = 7;
    public const int FightCapabilityFieldID = 8;
    public const int VipFieldID = 9;
    public const int BagNumFieldID = 10;
    public const int FactionFieldID = 11;
    public const int HeadIconFieldID = 12;
    public const int PlayerIdFieldID = 13;
    public const int ReputationFieldID = 14;
    public const int SignFieldID = 15;
    public const int PrizeLvFieldID = 16;
    /// <summary>
    /// The numbering skips 17. Union is field 18, so the readers handle its two-byte key in the
    /// extended-key branch, not in the single-byte case 18, which is Nickname's tag.
    /// </summary>
    public const int UnionFieldID = 18;
    public const int ArenaNumFieldID = 19;
    public const int PayGoldFieldID = 20;
    public const int SoulFbFieldID = 21;
    public const int ArenaChallengeFieldID = 22;
    public const int ReliveTimeFieldID = 23;
    public const int PvpNumFieldID = 24;
    public const int PvpWinFieldID = 25;
    public const int FirstGiftFieldID = 26;
    public const int MaxPowerFieldID = 27;
    public const int AnswerFieldID = 28;
    public const int ArenaTimeFieldID = 29;
    public const int MonSignFieldID = 30;
    public const int FreeRefineFieldID = 31;
    public const int GrowupFieldID = 32;
    public const int TalkNumFieldID = 33;
    public const int RegTimeFieldID = 34;
    public const int MonthTimeFieldID = 35;
    public const int SilverExpFieldID = 36;
    public const int SilverLvFieldID = 37;
    /// <summary>
    /// SnTime is field 38, the highest number here, so its key takes two bytes on the wire.
    /// </summary>
    public const int SnTimeFieldID = 38;

    public PlayerData() {
    }
    
    /// <summary>
    /// Each has-flag is set to true by the readers when the matching field arrives. Nothing in this
    /// class clears a flag, and Serialize does not consult them.
    /// </summary>
    public bool hasAccid;
    public uint Accid { get; set; }
    
    public bool hasNickname;
    /// <summary>
    /// Read as a UTF-8 string from a length-delimited field (tag 18). Serialize leaves it out when
    /// it is null.
    /// </summary>
    public string Nickname { get; set; }
    
    public bool hasSilver;
    public uint Silver { get; set; }
    
    public bool hasGold;
    public uint Gold { get; set; }
    
    public bool hasPower;
    public uint Power { get; set; }
    
    public bool hasLv;
    public uint Lv { get; set; }
    
    public bool hasExp;
    public uint Exp { get; set; }
    
    public bool hasFightCapability;
    public uint FightCapability { get; set; }
    
    public bool hasVip;
    /// <summary>
    /// A nested message carried as length-delimited field 9. When a second occurrence arrives, the
    /// readers merge it into the existing VipInfo object instead of replacing it.
    /// </summary>
    public VipInfo Vip { get; set; }
    
    public bool hasBagNum;
    public uint BagNum { get; set; }
    
    public bool hasFaction;
    public uint Faction { get; set; }
    
    public bool hasHeadIcon;
    public uint HeadIcon { get; set; }
    
    public bool hasPlayerId;
    public uint PlayerId { get; set; }
    
    public bool hasReputation;
    public uint Reputation { get; set; }
    
    public bool hasSign;
    public uint Sign { get; set; }
    
    public bool hasPrizeLv;
    public uint PrizeLv { get; set; }
    
    public bool hasUnion;
    public uint Union { get; set; }
    
    public bool hasArenaNum;
    public uint ArenaNum { get; set; }
    
    public bool hasPayGold;
    public uint PayGold { get; set; }
    
    public bool hasSoulFb;
    public uint SoulFb { get; set; }
    
    public bool hasArenaChallenge;
    public uint ArenaChallenge { get; set; }
    
    public bool hasReliveTime;
    public uint ReliveTime { get; set; }
    
    public bool hasPvpNum;
    public uint PvpNum { get; set; }
    
    public bool hasPvpWin;
    public uint PvpWin { get; set; }
    
    public bool hasFirstGift;
    public uint FirstGift { get; set; }
    
    public bool hasMaxPower;
    public uint MaxPower { get; set; }
    
    public bool hasAnswer;
    public uint Answer { get; set; }
    
    public bool hasArenaTime;
    public uint ArenaTime { get; set; }
    
    public bool hasMonSign;
    public uint MonSign { get; set; }
    
    public bool hasFreeRefine;
    public uint FreeRefine { get; set; }
    
    public bool hasGrowup;
    public uint Growup { get; set; }
    
    public bool hasTalkNum;
    public uint TalkNum { get; set; }
    
    public bool hasRegTime;
    public uint RegTime { get; set; }
    
    public bool hasMonthTime;
    public uint MonthTime { get; set; }
    
    public bool hasSilverExp;
    public uint SilverExp { get; set; }
    
    public bool hasSilverLv;
    public uint SilverLv { get; set; }
    
    public bool hasSnTime;
    public uint SnTime { get; set; }

		/// <summary>
		/// Creates a new instance and fills it until ReadByte reports end of stream, so the whole
		/// rest of the stream is taken as this one message.
		/// </summary>
		public static PlayerData Deserialize(global::System.IO.Stream stream)
		{
			PlayerData instance = new PlayerData();
			Deserialize(stream, instance);
			return instance;
		}

		/// <summary>
		/// Creates a new instance from a message that starts with a varint byte count. The stream
		/// is left just after that message, so more data can follow it.
		/// </summary>
		public static PlayerData DeserializeLengthDelimited(global::System.IO.Stream stream)
		{
			PlayerData instance = new PlayerData();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		/// <summary>
		/// This is the reader for unframed input. Each pass of the loop reads one key and its
		/// value, so fields may arrive in any order. If a scalar field appears twice, its last
		/// value wins. The instance passed in is also what the method returns.
		/// </summary>
		public static PlayerData Deserialize(global::System.IO.Stream stream, PlayerData instance)
		{
			// Each pass handles one field. A continue in either switch comes back here after a
			// field has been stored.
			while (true)
			{
				// Reads the first key byte. Keys for fields 1 to 15 fit in one byte, so the cases
				// below match that byte directly.
				int fieldNumber = stream.ReadByte();
				// Reaching end of stream between fields is the normal way this unframed form
				// finishes.
				if (fieldNumber == -1)
					break;
				switch (fieldNumber)
				{
					// Tag 8 is field 1 with the varint wire type: 1 << 3 | 0.
					case 8:
						instance.Accid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasAccid = true;
						continue;
					// Tag 18 is field 2 with wire type 2 (length-delimited), that is 2 << 3 | 2,
					// so the string's byte count comes before its text.
					case 18:
						instance.Nickname = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            instance.hasNickname = true;
						continue;
					case 24:
						instance.Silver = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasSilver = true;
						continue;
					case 32:
						instance.Gold = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasGold = true;
						continue;
					case 40:
						instance.Power = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPower = true;
						continue;
					case 48:
						instance.Lv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasLv = true;
						continue;
					case 56:
						instance.Exp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasExp = true;
						continue;
					case 64:
						instance.FightCapability = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasFightCapability = true;
						continue;
					// Tag 74 is field 9, length-delimited: 9 << 3 | 2. The nested reader used is
					// the length-delimited one, so it stops at the end of the VipInfo bytes
					// instead of consuming the rest of this message.
					case 74:
              if (instance.Vip == null)
                instance.Vip = Msg.VipInfo.DeserializeLengthDelimited(stream);
              else
                Msg.VipInfo.DeserializeLengthDelimited(stream, instance.Vip);
						// The flag is set only after the nested read returns, so if that read
						// throws, hasVip keeps its earlier value.
						instance.hasVip = true;
            continue;
					case 80:
						instance.BagNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasBagNum = true;
						continue;
					case 88:
						instance.Faction = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasFaction = true;
						continue;
					case 96:
						instance.HeadIcon = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasHeadIcon = true;
						continue;
					case 104:
						instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPlayerId = true;
						continue;
					case 112:
						instance.Reputation = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasReputation = true;
						continue;
					case 120:
						instance.Sign = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasSign = true;
						continue;
          // A byte not matched above is either a key with a different wire type or the first byte
          // of a multi-byte key, such as the keys of fields 16 and up.
          default:
            // ReadKey starts from the byte already consumed and reads the rest of the key varint
            // from the stream. For bytes 0x80 0x01 it yields field 16 with the varint wire type:
            // 128 >> 3 = 16 and 128 & 7 = 0.
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)fieldNumber, stream);
            switch (key.Field)
            {
              // Field number 0 is not valid in the format, so the reader throws an IOException
              // instead of going on.
              case 0:
                throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
              // Fields 16 to 38 are all varint fields here. Each value is read only when the key's
              // wire type is Varint.
              case 16:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.PrizeLv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasPrizeLv = true;
                continue;
              // Field number 18 here is Union. It is distinct from the single-byte tag 18 above,
              // which is the key of field 2.
              case 18:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.Union = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasUnion = true;
                continue;
              case 19:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.ArenaNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasArenaNum = true;
                continue;
              case 20:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.PayGold = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasPayGold = true;
                continue;
              case 21:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.SoulFb = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasSoulFb = true;
                continue;
              case 22:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.ArenaChallenge = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasArenaChallenge = true;
                continue;
              case 23:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.ReliveTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasReliveTime = true;
                continue;
              case 24:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.PvpNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasPvpNum = true;
                continue;
              case 25:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.PvpWin = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasPvpWin = true;
                continue;
              case 26:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.FirstGift = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasFirstGift = true;
                continue;
              case 27:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.MaxPower = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasMaxPower = true;
                continue;
              case 28:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.Answer = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasAnswer = true;
                continue;
              case 29:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.ArenaTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasArenaTime = true;
                continue;
              case 30:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.MonSign = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasMonSign = true;
                continue;
              case 31:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.FreeRefine = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasFreeRefine = true;
                continue;
              case 32:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.Growup = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasGrowup = true;
                continue;
              case 33:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.TalkNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasTalkNum = true;
                continue;
              case 34:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.RegTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasRegTime = true;
                continue;
              case 35:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.MonthTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasMonthTime = true;
                continue;
              case 36:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.SilverExp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasSilverExp = true;
                continue;
              case 37:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.SilverLv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasSilverLv = true;
                continue;
              case 38:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.SnTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasSnTime = true;
                continue;
              // Unknown field numbers go to SkipKey, and so do fields 1 to 15 arriving with a wire
              // type not matched above. SkipKey reads past the value according to its wire type,
              // so the loop can go on to the next key.
              default:
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                break;
            }
            // Leaves the outer switch, and the while loop then reads the next key.
            break;
				}
			}

			// Reached only through the end-of-stream break at the top of the loop.
			return instance;
		}



		/// <summary>
		/// This framed reader uses the same dispatch as the unframed one, but a byte count read
		/// first bounds it. That lets a message sit inside a larger stream. It needs a stream whose
		/// Position can be read, such as a MemoryStream.
		/// </summary>
		public static PlayerData DeserializeLengthDelimited(global::System.IO.Stream stream, PlayerData instance)
		{
			// The prefix is a varint byte count for the message body, not counting the prefix
			// itself.
			long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			// Turns the count into an absolute end offset. If Position is 10 after the prefix and
			// the count is 5, limit is 15, and the loop stops once Position reaches 15.
			limit += stream.Position;
			while (true)
			{
				// This check runs before each key, so a body of length 0 returns at once with
				// nothing changed.
				if (stream.Position >= limit)
				{
					// Landing exactly on the limit means success. Being past it means the last
					// value ran beyond the declared size, which raises InvalidOperationException.
					if (stream.Position == limit)
						break;
					else
						throw new global::System.InvalidOperationException("Read past max limit");
				}
				int fieldNumber = stream.ReadByte();
				// Unlike in the unframed reader, running out of input here is an error, because
				// the prefix promised more bytes.
				if (fieldNumber == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (fieldNumber)
				{
					case 8:
						instance.Accid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasAccid = true;
						continue;
					case 18:
						instance.Nickname = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            instance.hasNickname = true;
						continue;
					case 24:
						instance.Silver = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasSilver = true;
						continue;
					case 32:
						instance.Gold = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasGold = true;
						continue;
					case 40:
						instance.Power = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPower = true;
						continue;
					case 48:
						instance.Lv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasLv = true;
						continue;
					case 56:
						instance.Exp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasExp = true;
						continue;
					case 64:
						instance.FightCapability = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasFightCapability = true;
						continue;
					// The nested VipInfo carries its own length prefix, which bounds how much of
					// this message's body it reads. The outer limit check then resumes after it.
					case 74:
              if (instance.Vip == null)
                instance.Vip = Msg.VipInfo.DeserializeLengthDelimited(stream);
              else
                Msg.VipInfo.DeserializeLengthDelimited(stream, instance.Vip);
						// As in the unframed reader, the flag is set only once the nested read has
						// completed.
						instance.hasVip = true;
            continue;
					case 80:
						instance.BagNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasBagNum = true;
						continue;
					case 88:
						instance.Faction = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasFaction = true;
						continue;
					case 96:
						instance.HeadIcon = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasHeadIcon = true;
						continue;
					case 104:
						instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasPlayerId = true;
						continue;
					case 112:
						instance.Reputation = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasReputation = true;
						continue;
					case 120:
						instance.Sign = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            instance.hasSign = true;
						continue;
          default:
            // From here on, fields 16 to 38 get the same extended-key handling as in the unframed
            // reader above.
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)fieldNumber, stream);
            switch (key.Field)
            {
              case 0:
                throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
              case 16:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.PrizeLv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasPrizeLv = true;
                continue;
              case 18:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.Union = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasUnion = true;
                continue;
              case 19:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.ArenaNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasArenaNum = true;
                continue;
              case 20:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.PayGold = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasPayGold = true;
                continue;
              case 21:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.SoulFb = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasSoulFb = true;
                continue;
              case 22:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.ArenaChallenge = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasArenaChallenge = true;
                continue;
              case 23:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.ReliveTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasReliveTime = true;
                continue;
              case 24:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.PvpNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasPvpNum = true;
                continue;
              case 25:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.PvpWin = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasPvpWin = true;
                continue;
              case 26:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.FirstGift = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasFirstGift = true;
                continue;
              case 27:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.MaxPower = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasMaxPower = true;
                continue;
              case 28:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.Answer = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasAnswer = true;
                continue;
              case 29:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.ArenaTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasArenaTime = true;
                continue;
              case 30:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.MonSign = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasMonSign = true;
                continue;
              case 31:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.FreeRefine = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasFreeRefine = true;
                continue;
              case 32:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.Growup = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasGrowup = true;
                continue;
              case 33:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.TalkNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasTalkNum = true;
                continue;
              case 34:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.RegTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasRegTime = true;
                continue;
              case 35:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.MonthTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasMonthTime = true;
                continue;
              case 36:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.SilverExp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasSilverExp = true;
                continue;
              case 37:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.SilverLv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasSilverLv = true;
                continue;
              case 38:
                if(key.WireType != global::SilentOrbit.ProtocolBuffers.Wire.Varint) break;
                instance.SnTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasSnTime = true;
                continue;
              default:
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
				}
			}

			// Reached only when Position equals the limit, which leaves the stream at the first
			// byte after this message.
			return instance;
		}
	

		/// <summary>
		/// Serialize the instance into the stream
		/// </summary>
		public static void Serialize(global::System.IO.Stream stream, PlayerData instance)
		{
			// Writes fields in ascending field order, each as its tag bytes followed by its value.
			// Every uint property is written even when it is zero or its has-flag is false. As a
			// result, reading the output back sets every numeric has-flag.
			stream.WriteByte(0x8);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Accid);
			// Nickname is skipped when null, so a reader of this output leaves hasNickname false.
			// A non-null string is written as its UTF-8 bytes.
			if (instance.Nickname != null)
			{
				// 0x12 is tag 18: field 2 with the length-delimited wire type.
				stream.WriteByte(0x12);
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Nickname));
			}
			stream.WriteByte(0x18);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Silver);
			stream.WriteByte(0x20);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Gold);
			stream.WriteByte(0x28);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Power);
			stream.WriteByte(0x30);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Lv);
			stream.WriteByte(0x38);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Exp);
			stream.WriteByte(0x40);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.FightCapability);
      if (instance.Vip != null)
      {
        // 0x4a is tag 74: field 9 with wire type 2. The VipInfo body goes first into a scratch
        // MemoryStream, because its length prefix has to be written before its bytes.
        stream.WriteByte(0x4a);
        using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
        {
          Msg.VipInfo.Serialize(ms, instance.Vip);
          // Length is the number of bytes VipInfo.Serialize wrote.
          uint length = (uint) ms.Length;
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
          // GetBuffer returns the stream's internal array, which can be larger than the data, so
          // only the first length bytes are copied.
          stream.Write(ms.GetBuffer(), 0, (int)length);
        }
      }
			stream.WriteByte(0x50);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.BagNum);
			stream.WriteByte(0x58);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Faction);
			stream.WriteByte(0x60);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.HeadIcon);
			stream.WriteByte(0x68);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.PlayerId);
			stream.WriteByte(0x70);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Reputation);
			stream.WriteByte(0x78);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Sign);
			// From field 16 on, the key no longer fits in one byte and is written as a two-byte
			// varint. For field 16, 16 << 3 = 128, which is encoded as 0x80 (low seven bits 0 plus
			// the continuation bit) followed by 0x01.
			stream.Write(new byte[]{0x80,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.PrizeLv);
			// 0x90 0x01 decodes to 16 + 128 = 144, which is 18 << 3. This is Union's key, since
			// field 17 does not appear.
			stream.Write(new byte[]{0x90,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Union);
			stream.Write(new byte[]{0x98,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.ArenaNum);
			stream.Write(new byte[]{0xa0,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.PayGold);
			stream.Write(new byte[]{0xa8,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.SoulFb);
			stream.Write(new byte[]{0xb0,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.ArenaChallenge);
			stream.Write(new byte[]{0xb8,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.ReliveTime);
			stream.Write(new byte[]{0xc0,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.PvpNum);
			stream.Write(new byte[]{0xc8,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.PvpWin);
			stream.Write(new byte[]{0xd0,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.FirstGift);
			stream.Write(new byte[]{0xd8,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.MaxPower);
			stream.Write(new byte[]{0xe0,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Answer);
			stream.Write(new byte[]{0xe8,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.ArenaTime);
			stream.Write(new byte[]{0xf0,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.MonSign);
			stream.Write(new byte[]{0xf8,0x1}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.FreeRefine);
			// For field 32, 32 << 3 = 256 = 2 << 7. The first byte is 0x80, carrying no payload
			// bits, and the second byte becomes 0x02.
			stream.Write(new byte[]{0x80,0x2}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Growup);
			stream.Write(new byte[]{0x88,0x2}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.TalkNum);
			stream.Write(new byte[]{0x90,0x2}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.RegTime);
			stream.Write(new byte[]{0x98,0x2}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.MonthTime);
			stream.Write(new byte[]{0xa0,0x2}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.SilverExp);
			stream.Write(new byte[]{0xa8,0x2}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.SilverLv);
			// For field 38, 38 << 3 = 304. Then 304 & 0x7f = 0x30, which becomes 0xb0 with the
			// continuation bit, and 304 >> 7 = 2.
			stream.Write(new byte[]{0xb0,0x2}, 0, 2);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.SnTime);
		}
	
		/// <summary>
		/// Serializes into a fresh MemoryStream. ToArray copies only the bytes written, with no
		/// length prefix, so the result fits the byte[] Deserialize overloads.
		/// </summary>
		public static byte[] SerializeToBytes(PlayerData instance)
		{
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	
		/// <summary>
		/// Reads the whole buffer as one unframed message into a new instance. The end of the
		/// buffer acts as the end of the message.
		/// </summary>
		public static PlayerData Deserialize(byte[] buffer)
		{
			PlayerData instance = new PlayerData();
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
			    Deserialize(ms, instance);
			return instance;
		}
	
		/// <summary>
		/// Fills an instance supplied by the caller. Fields absent from the buffer keep their
		/// earlier values and has-flags.
		/// </summary>
		public static PlayerData Deserialize(byte[] buffer, PlayerData instance)
		{
			using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
			    Deserialize(ms, instance);
			return instance;
		}
	
	}
}
