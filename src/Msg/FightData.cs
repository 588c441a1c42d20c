/*
 * Serializes a fight setup in protocol buffers form: an optional HeroTeam, repeated Hero and Rune
 * messages, an optional HeadInfo and two unsigned values, Post and Npc. The two readers share one
 * tag switch. The plain one runs to the end of the stream; the framed one reads a varint length
 * and stops at that offset, which is how ChallengeArena embeds it under tag 18. Nested single
 * messages are merged into any object already present, repeated ones are appended, and unknown
 * keys are skipped. Serialize writes fields in number order 1 to 6, buffering each nested message
 * to learn its length first.
 */
namespace Msg
{
    /// <summary>
    /// 出战数据
    /// </summary>
    public class FightData
    {
        /// <summary>
        /// Field 1, a single nested message. A second tag 10 in the input merges into this object
        /// rather than creating a new one.
        /// </summary>
        public HeroTeam Team { get; set; }

        /// <summary>
        /// Field 2, repeated. Entries are appended, so an instance reused for another read keeps
        /// its earlier heroes.
        /// </summary>
        public System.Collections.Generic.List<Hero> Hero { get; set; }

        /// <summary>
        /// Field 3, repeated like Hero but under tag 26.
        /// </summary>
        public System.Collections.Generic.List<Rune> Rune { get; set; }

        /// <summary>
        /// Field 4, a single nested HeadInfo merged the same way as Team.
        /// </summary>
        public HeadInfo Info { get; set; }

        public uint Post { get; set; }

        public uint Npc { get; set; }

        /// <summary>
        /// These flags only report which tags the reader saw. Serialize writes Post and Npc
        /// regardless, and hasTeam or hasInfo may stay false even when Team or Info was set in
        /// code.
        /// </summary>
        public bool hasTeam;
        public bool hasHero;
        public bool hasRune;
        public bool hasInfo;
        public bool hasPost;
        public bool hasNpc;
        public const int TeamFieldID = 1;
        public const int HeroFieldID = 2;
        public const int RuneFieldID = 3;
        public const int InfoFieldID = 4;
        public const int PostFieldID = 5;
        public const int NpcFieldID = 6;

        public static FightData Deserialize(System.IO.Stream stream)
        {
            FightData instance = new FightData();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static FightData DeserializeLengthDelimited(System.IO.Stream stream)
        {
            FightData instance = new FightData();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static FightData Deserialize(byte[] buffer)
        {
            FightData instance = new FightData();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }

        public static FightData Deserialize(byte[] buffer, FightData instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }

        public static FightData Deserialize(System.IO.Stream stream, FightData instance)
        {
            // Only the two lists are created up front. Team and Info stay null until their tags
            // appear, and Serialize skips them while they are null.
            if (instance.Hero == null)
            {
                instance.Hero = new System.Collections.Generic.List<Hero>();
            }
            if (instance.Rune == null)
            {
                instance.Rune = new System.Collections.Generic.List<Rune>();
            }
            while (true)
            {
                // Every known tag here is below 128, so it is a single varint byte and can be
                // matched directly.
                int num = stream.ReadByte();
                if (num == -1)
                {
                    break;
                }
                switch (num)
                {
                    // 10 is field 1 with wire type 2, a length-delimited HeroTeam.
                    case 10:
                        if (instance.Team == null)
                        {
                            // The first Team tag creates the object; a later one reads into the
                            // same object through the overload that takes an instance.
                            instance.Team = HeroTeam.DeserializeLengthDelimited(stream);
                        }
                        else
                        {
                            HeroTeam.DeserializeLengthDelimited(stream, instance.Team);
                        }
                        instance.hasTeam = true;
                        continue;

                    case 18:
                        instance.Hero.Add(Msg.Hero.DeserializeLengthDelimited(stream));
                        instance.hasHero = true;
                        continue;

                    // 26 is field 3 with wire type 2: 3 << 3 | 2.
                    case 26:
                        instance.Rune.Add(Msg.Rune.DeserializeLengthDelimited(stream));
                        instance.hasRune = true;
                        continue;

                    // 34 is field 4 with wire type 2, the HeadInfo block.
                    case 34:
                        if (instance.Info == null)
                        {
                            instance.Info = HeadInfo.DeserializeLengthDelimited(stream);
                        }
                        else
                        {
                            HeadInfo.DeserializeLengthDelimited(stream, instance.Info);
                        }
                        instance.hasInfo = true;
                        continue;

                    // 40 and 48 are fields 5 and 6 as varints. If a tag repeats, the last value
                    // read wins.
                    case 40:
                        instance.Post = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPost = true;
                        continue;

                    case 48:
                        instance.Npc = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasNpc = true;
                        continue;
                }
                // Any byte not matched above is decoded as a full key so its value can be skipped.
                // A known field number arriving with an unexpected wire type is skipped too.
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num, stream);
                uint field = key.Field;
                if (field == 0)
                {
                    throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                }
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }

        public static FightData DeserializeLengthDelimited(System.IO.Stream stream, FightData instance)
        {
            if (instance.Hero == null)
            {
                instance.Hero = new System.Collections.Generic.List<Hero>();
            }
            if (instance.Rune == null)
            {
                instance.Rune = new System.Collections.Generic.List<Rune>();
            }
            // The varint prefix is this message's size in bytes, and adding Position gives the
            // absolute end. For example, size 30 with Position 100 after the prefix gives limit
            // 130.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    // A Position beyond the limit means a nested Team, Hero, Rune or Info read
                    // consumed bytes past this message.
                    if (stream.Position != limit)
                    {
                        throw new System.InvalidOperationException("Read past max limit");
                    }
                    break;
                }
                int num2 = stream.ReadByte();
                if (num2 == -1)
                {
                    // Running out of input before the limit is an error here, whereas the unframed
                    // reader treats it as the end.
                    throw new System.IO.EndOfStreamException();
                }
                switch (num2)
                {
                    case 10:
                        if (instance.Team == null)
                        {
                            instance.Team = HeroTeam.DeserializeLengthDelimited(stream);
                        }
                        else
                        {
                            HeroTeam.DeserializeLengthDelimited(stream, instance.Team);
                        }
                        instance.hasTeam = true;
                        continue;

                    case 18:
                        instance.Hero.Add(Msg.Hero.DeserializeLengthDelimited(stream));
                        instance.hasHero = true;
                        continue;

                    case 26:
                        instance.Rune.Add(Msg.Rune.DeserializeLengthDelimited(stream));
                        instance.hasRune = true;
                        continue;

                    case 34:
                        if (instance.Info == null)
                        {
                            instance.Info = HeadInfo.DeserializeLengthDelimited(stream);
                        }
                        else
                        {
                            HeadInfo.DeserializeLengthDelimited(stream, instance.Info);
                        }
                        instance.hasInfo = true;
                        continue;

                    case 40:
                        instance.Post = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPost = true;
                        continue;

                    case 48:
                        instance.Npc = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasNpc = true;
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

        public static void Serialize(System.IO.Stream stream, FightData instance)
        {
            // A null Team is omitted entirely, so the reader leaves Team null and hasTeam false.
            if (instance.Team != null)
            {
                stream.WriteByte(10);
                // A scratch MemoryStream holds the nested bytes so the length prefix can be
                // written before them.
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    HeroTeam.Serialize(ms, instance.Team);
                    uint length = (uint) ms.Length;
                    SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
                    // GetBuffer may be larger than the data, hence the explicit length.
                    stream.Write(ms.GetBuffer(), 0, (int) length);
                }
            }
            if (instance.Hero != null)
            {
                // Each Hero is framed separately under tag 18. An empty list writes nothing, so
                // the reader sees no tag and hasHero stays false.
                foreach (Hero hero in instance.Hero)
                {
                    stream.WriteByte(18);
                    using (System.IO.MemoryStream ms2 = new System.IO.MemoryStream())
                    {
                        Msg.Hero.Serialize(ms2, hero);
                        uint length2 = (uint) ms2.Length;
                        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length2);
                        stream.Write(ms2.GetBuffer(), 0, (int) length2);
                    }
                }
            }
            if (instance.Rune != null)
            {
                foreach (Rune rune in instance.Rune)
                {
                    // Runes follow the heroes, each with its own tag 26 and length prefix.
                    stream.WriteByte(26);
                    using (System.IO.MemoryStream ms3 = new System.IO.MemoryStream())
                    {
                        Msg.Rune.Serialize(ms3, rune);
                        uint length3 = (uint) ms3.Length;
                        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length3);
                        stream.Write(ms3.GetBuffer(), 0, (int) length3);
                    }
                }
            }
            // Info, like Team, is written only when it is set.
            if (instance.Info != null)
            {
                stream.WriteByte(34);
                using (System.IO.MemoryStream ms4 = new System.IO.MemoryStream())
                {
                    HeadInfo.Serialize(ms4, instance.Info);
                    uint length4 = (uint) ms4.Length;
                    SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length4);
                    stream.Write(ms4.GetBuffer(), 0, (int) length4);
                }
            }
            // Post and Npc are written even when zero, as a tag plus a one-byte varint 0.
            stream.WriteByte(40);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Post);
            stream.WriteByte(48);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Npc);
        }

        /// <summary>
        /// ToArray returns exactly the written bytes, suitable for Deserialize(byte[]).
        /// </summary>
        public static byte[] SerializeToBytes(FightData instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
    }
}
