/// <summary>
/// Values follow declaration order from 0, so inserting a member renumbers all that follow.
/// </summary>
public enum ActivityType
{
    DayPay,
    ConsumeRank,
    AddPay,
    LimitedLvUp,
    Cornucopia,
    LoopPay,
    CheckIn,
    LuckyRoller,
    CtsConsume,
    FirsPay,
    DayGoldNum,
    VIPGift
}

public enum RankType
{
    TOTAL,
    LM,
    BL
}

/// <summary>
/// Primary attribute, the same number as Hero.stype and the key of cfg_properties.
/// </summary>
public enum ActorType
{
    STR = 1,
    SPEED = 2,
    INT = 3
}

/// <summary>
/// FB_Chapter.type.
/// </summary>
public enum ChapterType
{
    CHATPER_TYPE_NORMAL = 1,
    CHAPTER_TYPE_HARD = 2
}

/// <summary>
/// Equipment slot, the same numbers as UIHeroSlot.SlotSType.
/// </summary>
public enum EquiptmentType
{
    WEAPON = 1,
    ARMOUR = 2,
    NECKLACE = 3,
    BOOT = 4
}

/// <summary>
/// Hero.color, as in UIMethod.SetHeroColorIcon: 3 blue, 4 purple.
/// </summary>
public enum HeroColor
{
    Blue = 3,
    Plus = 4
}

/// <summary>
/// Task.State of a finished task: 0 not yet claimed, 1 claimed.
/// </summary>
public enum HeroGrowUp
{
    DoneNoGet = 0,
    DoneAlreadyGet = 1
}

/// <summary>
/// Item Stype. Props: the UIBackSack lists; equipment: the UIEqGuideMsg slot names 52008-52011.
/// </summary>
public enum ItemSType
{
    CONSUMABLE = 1,
    MATERIAL = 2,
    PIECE = 3,
    SOUL = 4,
    GEN = 5,
    EXP = 6,
    WEAPON = 1,
    HELM = 2,
    ARMOR = 3,
    SHOES = 4
}

/// <summary>
/// Item Type: 1 equipment, 2 props, 3 virtual resources.
/// </summary>
public enum ItemType
{
    EQUIP = 1,
    PROP = 2,
    VIRTUAL = 3
}

/// <summary>
/// Keys of cfg_openLv, the same numbers as UIConstValue.ActionEvent.
/// </summary>
public enum OpenLvType
{
    InensifyEquip = 2,
    GOLD_DUNGEON = 25
}

/// <summary>
/// GameSDKConfig.PT_ID of the YYB channel, the two ids whose payments are reported with PayOk.
/// </summary>
public enum PlatformType
{
    YYBIOS = 122,
    YYBANDROID = 124
}

/// <summary>
/// Ids of the virtual resources (VirtualItem rows), which mail shows with a fixed sprite.
/// </summary>
public enum SpecialType
{
    SILVER = 1001,
    GOLD = 1002,
    HORN = 1003,
    MARS = 1004,
    POWER = 1008,
    EXP = 1006
}

/// <summary>
/// Task.Type of the hero grow-up tasks, and TxtTask.eventType of an online-time task.
/// </summary>
public enum TaskConfig
{
    HeroGrowUp = 6,
    OnLine = 11
}

/// <summary>
/// HurtHero.hurttype, as set in CALGSKILL: 4 dodge, 6 crit, 7 heal.
/// </summary>
public enum WARTYPE
{
    Hurt_Dodge = 4,
    Hurt_crit = 6,
    Hurt_Doc = 7
}

/// <summary>
/// WarEndData.Finish of a synced fight, in ServerClinet's case order: 0 this side is done, 1/2 the
/// left/right side won, 4 both sides change teams, 5/6 the sender's own/other side changes team.
/// </summary>
public enum NomalWarState
{
    Type_In_Wait,
    Type_in_L,
    Type_in_R,
    Type_Null,
    Type_Dui_Huan,
    Type_Dui_L,
    Type_Dui_R,
    Type_Wait_L,
    Type_Wait_R
}

/// <summary>
/// Side numbers of PlayerLR and M_Teamzhanghao: 1 left, 2 right.
/// </summary>
public class PlayerType
{
    public const int LEFT = 1;
    public const int RIGHT = 2;
}
