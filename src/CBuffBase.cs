using UnityEngine;

/// <summary>
/// One buff on a hero: its kind (type), the phase it triggers in (result), level, the rounds and
/// triggers it has left, its value and effect name. The caster's manager counts its rounds down.
/// </summary>
public class CBuffBase
{
    public int ID;
    public string Buff_name;
    public uint type;                                                       //buff种类
    public uint result;                                                     //触发时机
    public int LV;                                                          //等级,同种高等级替换低等级
    public int bout;                                                        //剩余回合
    public int i_chufacishu;                                                //剩余触发次数
    public int buffdata;                                                    //数值
    public int harmratio;                                                   //百分比
    public int addres;                                                      //1添加时立即生效
    public string card;                                                     //特效
    public string eff_name;
    public string stru_data;                                                //连锁的位置 "3F5"
    public bool m_Delete;                                                   //施法者出手后开始计回合
    public CBuffManager cbuffmanager;                                       //所在英雄的管理器
}
