/*
 * Encodes a record of a UTF-8 Name and five unsigned values, Lv, Head, Camp, Score and Id, as a
 * protocol buffers message with field numbers 1 to 6. Both readers loop over tags, overwriting the
 * fields of the given instance and skipping keys they do not know. FightData uses the framed
 * reader for its tag 34 field. The type has no nested messages or lists, so reading into an
 * existing instance simply replaces the fields whose tags appear. Serialize writes Name only when
 * it is not null, and writes every numeric field unconditionally.
 */
namespace Msg
{
    /// <summary>
    /// 头像信息
    /// </summary>
    public class HeadInfo
    {
        public string Name { get; set; }

        public uint Lv { get; set; }

        public uint Head { get; set; }

        public uint Camp { get; set; }

        public uint Score { get; set; }

        public uint Id { get; set; }

        /// <summary>
        /// These flags mark fields seen while reading. A Name read as an empty string still sets
        /// hasName, which distinguishes it from a missing Name left null.
        /// </summary>
        public bool hasName;
        public bool hasLv;
        public bool hasHead;
        public bool hasCamp;
        public bool hasScore;
        public bool hasId;
        public const int NameFieldID = 1;
        public const int LvFieldID = 2;
        public const int HeadFieldID = 3;
        public const int CampFieldID = 4;
        public const int ScoreFieldID = 5;
        public const int IdFieldID = 6;

        public static HeadInfo Deserialize(System.IO.Stream stream)
        {
            HeadInfo instance = new HeadInfo();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static HeadInfo DeserializeLengthDelimited(System.IO.Stream stream)
        {
            HeadInfo instance = new HeadInfo();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static HeadInfo Deserialize(byte[] buffer)
        {
            HeadInfo instance = new HeadInfo();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }

        public static HeadInfo Deserialize(byte[] buffer, HeadInfo instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }

        /// <summary>
        /// No setup is needed before the loop, since every field is a number or a string.
        /// </summary>
        public static HeadInfo Deserialize(System.IO.Stream stream, HeadInfo instance)
        {
            while (true)
            {
                int num = stream.ReadByte();
                if (num == -1)
                {
                    break;
                }
                switch (num)
                {
                    // 10 is field 1 with wire type 2; ReadString reads the length-delimited bytes
                    // as text.
                    case 10:
                        instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;

                    // 16 is field 2 with wire type 0: 2 << 3 | 0.
                    case 16:
                        instance.Lv = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;

                    case 24:
                        instance.Head = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasHead = true;
                        continue;

                    case 32:
                        instance.Camp = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCamp = true;
                        continue;

                    case 40:
                        instance.Score = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasScore = true;
                        continue;

                    // 48 is field 6 as a varint. Repeated tags overwrite, so the last value wins.
                    case 48:
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                }
                // Tags outside the six above are decoded and skipped, including the longer keys
                // needed for field numbers 16 and up.
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num, stream);
                uint field = key.Field;
                // A zero field number cannot come from a valid encoder and means the stream is out
                // of step.
                if (field == 0)
                {
                    throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                }
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        public static HeadInfo DeserializeLengthDelimited(System.IO.Stream stream, HeadInfo instance)
        {
            // The length prefix bounds this record. For example, Name "ab" plus five one-byte
            // varints is 4 + 10 = 14 bytes, so a prefix that leaves Position at 50 stops reading
            // at 64.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position != limit)
                    {
                        // Going past the limit means the string or a varint ran beyond the
                        // declared size.
                        throw new System.InvalidOperationException("Read past max limit");
                    }
                    break;
                }
                int num2 = stream.ReadByte();
                if (num2 == -1)
                {
                    // The input ended inside the declared length.
                    throw new System.IO.EndOfStreamException();
                }
                switch (num2)
                {
                    case 10:
                        instance.Name = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;

                    case 16:
                        instance.Lv = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;

                    case 24:
                        instance.Head = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasHead = true;
                        continue;

                    case 32:
                        instance.Camp = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCamp = true;
                        continue;

                    case 40:
                        instance.Score = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasScore = true;
                        continue;

                    case 48:
                        instance.Id = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
                }
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num2, stream);
                uint field = key.Field;
                if (field == 0)
                {
                    throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                }
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        public static void Serialize(System.IO.Stream stream, HeadInfo instance)
        {
            // A null Name is left out, so the reader keeps Name null and hasName false. An empty
            // string is still written under tag 10.
            if (instance.Name != null)
            {
                stream.WriteByte(10);
                // The name goes out as its UTF-8 bytes, matching ReadString on the way in.
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Name));
            }
            // Lv through Id are written even when zero, so each costs at least two bytes.
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Lv);
            stream.WriteByte(24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Head);
            stream.WriteByte(32);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Camp);
            // Values of 128 or more need more than one varint byte; a Score of 300, for example,
            // is written as two bytes.
            stream.WriteByte(40);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Score);
            stream.WriteByte(48);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
        }

        /// <summary>
        /// ToArray returns only the written bytes, ready for Deserialize(byte[]).
        /// </summary>
        public static byte[] SerializeToBytes(HeadInfo instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}
