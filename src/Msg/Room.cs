/*
 * Converts a room description of twelve fields, including a list of nested players, between
 * objects and protocol buffers bytes. Each reader first makes sure Players is a list, then
 * dispatches on single-byte keys. Scalar keys overwrite their property and set its has flag. Each
 * key 0x1a appends one length-delimited RoomPlayer read by that type's own reader. Serialize
 * writes the nine numeric fields every time, the three strings only when they are non-null, and
 * each player as key, length and body. It relies on RoomPlayer.Serialize and
 * RoomPlayer.DeserializeLengthDelimited agreeing on one format.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Msg
{
    /// <summary>
    /// Field numbers run from 1 to 12 with no gaps. Each key byte in the readers is (field number
    /// &lt;&lt; 3) | wire type, so field 12 (Rtime, varint) gives 96, which is 0x60.
    /// </summary>
    public class Room
    {
        #region Fields

        /// <summary>
        /// Pid is field 1 and a string, so its key is (1 &lt;&lt; 3) | 2, which is 0xa, not 0x8.
        /// </summary>
        public const int PidFieldID = 1;

        public const int StateFieldID = 2;

        public const int PlayersFieldID = 3;

        public const int NameFieldID = 4;

        public const int PasswordFieldID = 5;

        public const int TypeFieldID = 6;

        public const int FtypeFieldID = 7;

        public const int IdFieldID = 8;

        public const int MaxNumFieldID = 9;

        public const int CurNumFieldID = 10;

        public const int OwnerFieldID = 11;

		public const int RtimeFieldID = 12;

        public string Pid { get; set; }

        public uint State { get; set; }

        /// <summary>
        /// Null until a reader or the caller sets it. A message with no players still reads back as
        /// an empty list, not null.
        /// </summary>
        public global::System.Collections.Generic.List<RoomPlayer> Players { get; set; }

        public string Name { get; set; }

        public string Password { get; set; }

        public uint Type { get; set; }

        public uint Ftype { get; set; }

        public uint Id { get; set; }

        public uint MaxNum { get; set; }

        public uint CurNum { get; set; }

        public uint Owner { get; set; }

		public uint Rtime {get; set;}

        public bool hasPid;

        public bool hasState;

        /// <summary>
        /// True as soon as at least one player key was read. A message with zero players leaves it
        /// false even though Players is an empty list.
        /// </summary>
        public bool hasPlayers;

        public bool hasName;

        public bool hasPassword;

        public bool hasType;

        public bool hasFtype;

        public bool hasId;

        public bool hasMaxNum;

        public bool hasCurNum;

        public bool hasOwner;

		public bool hasRtime;

        #endregion

        public Room()
        {
        }

        public static Room Deserialize(global::System.IO.Stream stream)
        {
            var instance = new Room();
            Deserialize(stream, instance);
            return instance;
        }

        public static Room DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            var instance = new Room();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Room Deserialize(byte[] buffer)
        {
            var instance = new Room();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Merges into an existing instance. Scalars present in the buffer overwrite, but players
        /// are appended to whatever Players already holds.
        /// </summary>
        public static Room Deserialize(byte[] buffer, Room instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static Room Deserialize(global::System.IO.Stream stream, Room instance)
        {
            // The list is created only when missing, so an existing list keeps its items and new
            // players are added after them.
            if (instance.Players == null)
                instance.Players = new global::System.Collections.Generic.List<RoomPlayer>();
            while (true)
            {
                // Reading runs until the stream ends. Each break below leaves only the switch.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                var field = keyByte;
                switch (field)
                {
                    default:
                        // ReadKey completes keys that need more than one byte, for field numbers
                        // above 15. A field number of 0 indicates corrupt data.
                        global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        // Fields this class does not know are skipped by wire type, so newer
                        // senders with extra fields can still be read.
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        break;
                    case 0xa:
                        instance.Pid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasPid = true;
                        break;
                    case 0x10:
                        instance.State = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        break;
                    case 0x1a:
                        // Each 0x1a key carries one player with its own length prefix.
                        // RoomPlayer's reader consumes exactly that many bytes and leaves the
                        // stream at the next key.
                        instance.Players.Add(RoomPlayer.DeserializeLengthDelimited(stream));
                        instance.hasPlayers = true;
                        break;
                    case 0x22:
                        instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        break;
                    case 0x2a:
                        instance.Password = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasPassword = true;
                        break;
                    case 0x30:
                        instance.Type = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        break;
                    case 0x38:
                        instance.Ftype = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFtype = true;
                        break;
                    case 0x40:
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        break;
                    case 0x48:
                        instance.MaxNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasMaxNum = true;
                        break;
                    case 0x50:
                        instance.CurNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCurNum = true;
                        break;
                    case 0x58:
                        instance.Owner = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasOwner = true;
                        break;
                    case 0x60:
                        // 0x60 is (12 << 3) | 0. Because it still fits in one byte, this field is
                        // matched directly rather than falling to default.
                        instance.Rtime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasRtime = true;
                        break;
                }
            }

            return instance;
        }

        public static Room DeserializeLengthDelimited(global::System.IO.Stream stream, Room instance)
        {
            // Players must exist before the loop, because the 0x1a case adds to it without
            // checking.
            if (instance.Players == null)
                instance.Players = new global::System.Collections.Generic.List<RoomPlayer>();
            // The limit is absolute. For example, a length of 40 read with Position then at 100
            // means reading stops at 140.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Running out of data before the limit is an error here, unlike the unbounded
                // reader where end of stream ends the message.
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();
                var field = keyByte;
                switch (field)
                {
                    default:
                        global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                    case 0xa:
                        instance.Pid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasPid = true;
                        continue;
                    case 0x10:
                        instance.State = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        continue;
                    case 0x1a:
                        // A nested player that overruns its own prefix throws inside RoomPlayer's
                        // reader. One that overruns this message's limit is caught by the check
                        // after the loop.
                        instance.Players.Add(RoomPlayer.DeserializeLengthDelimited(stream));
                        instance.hasPlayers = true;
                        continue;
                    case 0x22:
                        instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;
                    case 0x2a:
                        instance.Password = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasPassword = true;
                        continue;
                    case 0x30:
                        instance.Type = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasType = true;
                        continue;
                    case 0x38:
                        instance.Ftype = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasFtype = true;
                        continue;
                    case 0x40:
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                    case 0x48:
                        instance.MaxNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasMaxNum = true;
                        continue;
                    case 0x50:
                        instance.CurNum = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCurNum = true;
                        continue;
                    case 0x58:
                        instance.Owner = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasOwner = true;
                        continue;
                    case 0x60:
                        instance.Rtime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasRtime = true;
                        continue;
                }
            }

            // Position passes the limit when the last value crossed the boundary. Equality means
            // every byte belonged to this message.
            if (stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");
            return instance;
        }
        
        public static void Serialize(global::System.IO.Stream stream, Room instance)
        {
			// A null Pid is left out, so readers see hasPid false. The numeric fields that follow
			// are always written.
			if (instance.Pid != null)
			{
                stream.WriteByte(0xa);
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Pid));
			}

            // State is written even when it is zero, independent of hasState.
            stream.WriteByte(0x10);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.State);
            // Null and empty lists both write nothing. Each element gets its own 0x1a key, which
            // is how a repeated field is encoded.
            if (instance.Players != null)
            {
                foreach (var instanceItem in instance.Players)
                {
                    stream.WriteByte(0x1a);
                    // Each player is serialized into a scratch stream first, because its byte
                    // length must be written before its bytes.
                    using (var msInstanceItem = new global::System.IO.MemoryStream())
                    {
                        RoomPlayer.Serialize(msInstanceItem, instanceItem);
                        // GetBuffer can return an array longer than the data, so only
                        // sizeInstanceItem bytes from offset 0 are copied.
                        uint sizeInstanceItem = (uint)msInstanceItem.Length;
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, sizeInstanceItem);
                        stream.Write(msInstanceItem.GetBuffer(), 0, (int)sizeInstanceItem);
                    }
                }
            }

			// Name and Password are written only when non-null, as UTF-8 bytes with a length so
			// that ReadString can read them.
			if (instance.Name != null)
			{
                stream.WriteByte(0x22);
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Name));
			}

			if (instance.Password != null)
			{
                stream.WriteByte(0x2a);
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Password));
			}

            // The remaining seven numeric fields are written unconditionally, in ascending
            // field-number order from 6 to 12.
            stream.WriteByte(0x30);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Type);
            stream.WriteByte(0x38);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Ftype);
            stream.WriteByte(0x40);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
            stream.WriteByte(0x48);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.MaxNum);
            stream.WriteByte(0x50);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.CurNum);
            stream.WriteByte(0x58);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Owner);
            stream.WriteByte(0x60);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Rtime);
        }

        public static byte[] SerializeToBytes(Room instance)
        {
            // Collects the full message in memory and returns a copy of exactly the bytes written.
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}
