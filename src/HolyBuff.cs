using UnityEngine;

/// <summary>
/// A buff made from its config row; each target gets its own copy (ShenClone).
/// </summary>
public class HolyBuff : CBuffBase
{
    public int probability;                                                 //几率(百分比)

    public HolyBuff(ConfigsData.HeroBuff buff)
    {
        ID = buff.id;
        Buff_name = buff.name;
        type = (uint)buff.type;
        result = (uint)buff.result;
        LV = buff.lv;
        bout = buff.bout;
        i_chufacishu = buff.chufacishu;
        harmratio = buff.harmratio;
        addres = buff.addres;
        card = buff.buffeff;
        eff_name = buff.buffeff;
        probability = buff.probability;
    }
    public CBuffBase ShenClone()
    {
        return (CBuffBase)MemberwiseClone();
    }
}
