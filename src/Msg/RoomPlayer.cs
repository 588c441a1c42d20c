/*
 * Encodes one room player as thirteen protocol buffers fields: twelve unsigned varints plus the
 * UTF-8 Name as field 2. Both decoders use one switch on the first byte of each key: known keys
 * store their value and set the matching has flag, and others are skipped through ReadKey and
 * SkipKey. Deserialize with a stream and an instance runs to the end of the stream, while
 * DeserializeLengthDelimited stops at a prefixed byte count. Serialize emits fields in ascending
 * order and writes Name only when it is non-null.
 */
using System;
using System.IO;

namespace Msg
{
	public class RoomPlayer
	{
		/// <summary>
		/// Key bytes below follow field &lt;&lt; 3 | wire type: PlayerId 1 gives 8, Name 2 with
		/// type 2 gives 18, Lv 3 gives 24, and so on up to FightScore 13, which gives 104. Every
		/// key fits in one byte because each field number is at most 15.
		/// </summary>
		public const int PlayerIdFieldID = 1;
		/// <summary>
		/// Stays false until a decoder sees the field; Serialize writes every numeric field
		/// regardless of it.
		/// </summary>
		public bool hasPlayerId;
		public uint PlayerId { get; set; }
		public const int NameFieldID = 2;
		public bool hasName;
		/// <summary>
		/// The only reference-type field. Null is its absent state and survives a round trip, while
		/// an empty string is written and comes back as empty with hasName true.
		/// </summary>
		public string Name { get; set; }
		public const int LvFieldID = 3;
		public bool hasLv;
		public uint Lv { get; set; }
		public const int HeadFieldID = 4;
		public bool hasHead;
		public uint Head { get; set; }
		public const int CampFieldID = 5;
		public bool hasCamp;
		public uint Camp { get; set; }
		public const int SlotFieldID = 6;
		public bool hasSlot;
		public uint Slot { get; set; }
		public const int PostFieldID = 7;
		public bool hasPost;
		public uint Post { get; set; }
		public const int ReadyFieldID = 8;
		public bool hasReady;
		public uint Ready { get; set; }
		public const int TeamFieldID = 9;
		public bool hasTeam;
		public uint Team { get; set; }
		public const int PidSendFieldID = 10;
		public bool hasPidSend;
		public uint PidSend { get; set; }
		public const int PidFieldID = 11;
		public bool hasPid;
		public uint Pid { get; set; }
		public const int FightFieldID = 12;
		public bool hasFight;
		public uint Fight { get; set; }
		public const int FightScoreFieldID = 13;
		public bool hasFightScore;
		public uint FightScore { get; set; }

		public RoomPlayer()
		{
		}

		#region Stream based serialization

		/// <summary>
		/// Treats all remaining bytes in the stream as one message; to read several messages from
		/// one stream, use DeserializeLengthDelimited.
		/// </summary>
		public static RoomPlayer Deserialize(Stream stream)
		{
			var instance = new RoomPlayer();
			Deserialize(stream, instance);
			return instance;
		}

		public static RoomPlayer DeserializeLengthDelimited(Stream stream)
		{
			var instance = new RoomPlayer();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		#endregion

		#region byte[] based serialization

		public static RoomPlayer Deserialize(byte[] buffer)
		{
			var instance = new RoomPlayer();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Overlays onto an existing object: fields absent from the buffer keep their earlier
		/// values and has flags, and nothing is reset.
		/// </summary>
		public static RoomPlayer Deserialize(byte[] buffer, RoomPlayer instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		#endregion

		public static RoomPlayer Deserialize(Stream stream, RoomPlayer instance)
		{
            while (true) {
                // ReadByte returns only the first byte of a key, and each key here is a single
                // byte, so the switch compares it directly. A -1 between fields is the normal end
                // of the message.
                int num = stream.ReadByte();
                if (num == -1) {
                    break;
                }
                switch (num) {
                    // When a key repeats, the later value overwrites the earlier one; for example,
                    // 08 05 08 07 leaves PlayerId at 7.
                    case 8:
                        instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
                    case 18:
                        instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;
                    case 24:
                        instance.Lv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;
                    case 32:
                        instance.Head = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasHead = true;
                        continue;
                    case 40:
                        instance.Camp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCamp = true;
                        continue;
                    case 48:
                        instance.Slot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;
                    case 56:
                        instance.Post = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPost = true;
                        continue;
                    case 64:
                        instance.Ready = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasReady = true;
                        continue;
                    case 72:
                        instance.Team = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTeam = true;
                        continue;
                    case 80:
                        instance.PidSend = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPidSend = true;
                        continue;
                    case 88:
                        instance.Pid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPid = true;
                        continue;
                    case 96:
                        instance.Fight = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFight = true;
                        continue;
                    // Key 104 is field 13 as a varint. A value such as 300 takes more than one
                    // byte (AC 02), so the next key is found only after ReadUInt32 returns.
                    case 104:
                        instance.FightScore = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFightScore = true;
                        continue;
                    // Covers unknown fields and any key with an unexpected wire type. For example,
                    // field 1 sent as type 2 (key 10) is skipped rather than misread.
                    default:
                        {
                            var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                            uint field = key.Field;
                            // A zero field number cannot appear in valid input and means the
                            // reader lost alignment.
                            if (field == 0)
                            {
                                throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                            }
                            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            continue;
                        }
                }
            }
            return instance;
        }


        public static RoomPlayer DeserializeLengthDelimited(Stream stream, RoomPlayer instance)
        {
            // The byte-count prefix plus the current Position gives the end offset; a prefix of 20
            // with Position 3 after it gives a limit of 23. The stream's Position must be
            // readable.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int num = stream.ReadByte();

                // Inside the bounds, end of data means the prefix promised more bytes than exist.
                if (num == -1)
                {
                    throw new global::System.IO.EndOfStreamException();
                }
                switch (num) {
                    case 8:
                        instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
                    case 18:
                        instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;
                    case 24:
                        instance.Lv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;
                    case 32:
                        instance.Head = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasHead = true;
                        continue;
                    case 40:
                        instance.Camp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCamp = true;
                        continue;
                    case 48:
                        instance.Slot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;
                    case 56:
                        instance.Post = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPost = true;
                        continue;
                    case 64:
                        instance.Ready = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasReady = true;
                        continue;
                    case 72:
                        instance.Team = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasTeam = true;
                        continue;
                    case 80:
                        instance.PidSend = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPidSend = true;
                        continue;
                    case 88:
                        instance.Pid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPid = true;
                        continue;
                    case 96:
                        instance.Fight = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFight = true;
                        continue;
                    case 104:
                        instance.FightScore = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFightScore = true;
                        continue;
                    default:
                        {
                            var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                            uint field = key.Field;
                            if (field == 0)
                            {
                                throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                            }
                            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            continue;
                        }
                }
            }
            // Going past the limit means a field payload crossed the boundary, so the parse is
            // rejected instead of returning a partly read object.
            if (stream.Position != limit)
            {
                throw new global::System.InvalidOperationException("Read past max limit");
            }
            return instance;
        }


		
        /// <summary>
        /// Output is in ascending field order. Because has flags are ignored, an all-default player
        /// with a null Name still produces twelve numeric fields of one key byte plus one zero
        /// byte, 24 bytes in all.
        /// </summary>
        public static void Serialize(Stream stream, RoomPlayer instance)
		{
            stream.WriteByte(8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PlayerId);
            // Name is the only optional field; when present it is written as key 18, a varint byte
            // count and the UTF-8 bytes.
            if (instance.Name != null)
            {
                stream.WriteByte(18);
                // The byte count is written, not the character count: a name of two three-byte
                // UTF-8 characters is sent with length 6.
                var bytes = System.Text.Encoding.UTF8.GetBytes(instance.Name);
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, bytes);
            }
            // From here on, each numeric value goes out as its key byte and then a varint, zero
            // included, so the receiver sets every numeric has flag.
            stream.WriteByte(24);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Lv);
            stream.WriteByte(32);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Head);
            stream.WriteByte(40);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Camp);
            stream.WriteByte(48);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Slot);
            stream.WriteByte(56);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Post);
            stream.WriteByte(64);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Ready);
            stream.WriteByte(72);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Team);
            stream.WriteByte(80);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.PidSend);
            stream.WriteByte(88);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Pid);
            stream.WriteByte(96);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Fight);
            stream.WriteByte(104);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.FightScore);
		}

		/// <summary>
		/// The result has no length prefix and matches Deserialize(byte[]).
		/// DeserializeLengthDelimited would instead read its first bytes as a length.
		/// </summary>
		public static byte[] SerializeToBytes(RoomPlayer instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
}
