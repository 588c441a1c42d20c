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
