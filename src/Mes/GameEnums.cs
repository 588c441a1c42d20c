/*
 * Enums and small structs used across combat, buffs, SDK selection, asset loading and war flow.
 * Many members carry explicit numbers, so reordering them keeps their values; members without one
 * count up from zero.
 */
namespace Mes
{
    public enum At_property
    {
        phyattack = 1,
        magattcak = 2,
        assist = 3
    }

    public enum AttackType
    {
        /// <summary>
        /// Remote is 1 and short range is 2 here, the reverse of HolyAttackType, so a number from
        /// one enum does not carry over to the other.
        /// </summary>
        remote = 1,
        shortrange = 2
    }

    public enum Buff
    {
        /// <summary>
        /// Numbering starts at 1, so default(Buff), which is 0, names no buff.
        /// </summary>
        poison = 1,
        aswoon = 2,
        god = 3,
        seal = 4,
        chaos = 5,
        lethargy = 6,
        petrifaction = 7,
        nofury = 8,
        kp_uparrow = 9,
        add_attack = 10,
        cut_attack = 11,
        add_phydef = 12,
        add_magdef = 13,
        cut_phydef = 14,
        cut_magdef = 15,
        add_cri = 16,
        add_blo = 17,
        add_rat = 18,
        add_hit = 19,
        add_lift = 20,
        add_fury = 21,
        cut_fury = 22
    }

    public enum Bufftype
    {
        cur_eff,
        bout,
        alone
    }

    public enum CGameSdk
    {
        NULL,
        IOS_SDK,
        Android_SDK
    }

    /// <summary>
    /// Side number of a rune AI and of TxtRuneSkill.target: 1 left, 2 right.
    /// </summary>
    public enum ClientCamp
    {
        Left = 1,
        Right = 2
    }

    public struct DownResourceXMl
    {
        public int TypeResource;
        public string ResName;
        public string Downpath;
        public int VerNum;
        public string ObjName;
    }

    public enum E_stateWar
    {
        AI_AIWar,
        Speed_SWar
    }

    /// <summary>
    /// HolyHero.TeamID: 1 left, 2 right.
    /// </summary>
    public enum HeroTeam
    {
        Left = 1,
        Right = 2
    }

    public enum HolyAt_property
    {
        phyattack = 1,
        magattcak = 2,
        assist = 3
    }

    public enum HolyAttackType
    {
        shortrange = 1,
        remote = 2,
        disseat = 3,
        remotetodisseat = 4,
        middle = 5
    }

    public enum HolyHeroState
    {
        NULL,
        takesplace,
        stand,
        attack_reserve,
        attack_runing,
        attack_end,
        dead,
        win,
        cleat
    }

    public enum HolyType
    {
        mmonster = 1,
        heros = 2
    }

    public enum HolypropertyType
    {
        none,
        str,
        dex,
        inte
    }

    public enum LoadType
    {
        None = 0,
        TE_HeroCard = 1,
        TE_HeroColor = 2,
        TE_HeroBg = 3,
        TE_City = 4,
        TE_Map = 5,
        GO_UI = 6,
        AL_HEROICON = 7,
        /// <summary>
        /// Max is 8, the exclusive bound of DownLoadManager's bucket loops, so only 1 to 7 are
        /// cached there. TXT_CONFIG and the later values come after it.
        /// </summary>
        Max = 8,
        TXT_CONFIG = 9,
        SCENEMAP = 10,
        HERO_MODE = 11,
        HERO_EFF = 12,
        SOUND = 13
    }

    public enum LoadeState
    {
        NULL,
        Loading,
        finish
    }

    public struct SRune
    {
        public uint ID;
        public uint DIR;
    }

    public enum SpeedX
    {
        None,
        /// <summary>
        /// None takes 0, so SpeedX1 to SpeedX3 equal 1 to 3.
        /// </summary>
        SpeedX1,
        SpeedX2,
        SpeedX3
    }

    public struct VSData
    {
        public uint Play_ID;
        public string Str_data;
    }

    public enum WarState
    {
        Loading,
        Ready,
        Stand,
        Move,
        War,
        Haswar,
        Win,
        Fail,
        Init,
        Clearinghouse,
        Takesplace,
        Over,
        Dialogue
    }

    public enum WarType
    {
        /// <summary>
        /// None is 0 and the last member, Wanted, is 18.
        /// </summary>
        None,
        Chapter,
        Arena,
        Tiltyard,
        Contend,
        Wilderness,
        Resource,
        functionaltest,
        Guide,
        ChapterMode,
        BossMode,
        HeroWar,
        VSMODE,
        VSPVP,
        VS_TeamPVPSeq,
        VS_TeamPVPCheck,
        VS_TeamPvPTest,
        VS_FriendPk,
        Wanted
    }

    public enum attackprotasis
    {
        none,
        liftmin,
        liftmax,
        leader,
        houpai,
        liftminBB
    }

    public enum attackscope
    {
        none,
        single,
        group,
        multiple,
        cross,
        crosswise,
        tandem
    }
}
