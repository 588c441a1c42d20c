using System.Collections.Generic;

/// <summary>
/// Rune bar state of a battle: the two decks the player's runes are dealt from (runes aimed at
/// the own side go left, the others right), the bar size and the rounds until the next deal.
/// </summary>
public class MFuwen
{
    public bool Is_useFuwen;
    public int m_Nfuwen = 7;                                                //每边最多符文数
    public int N_luenghuigeshu = 3;                                         //每几次出手发一张符文
    public int m_luenhuishu;                                                //离下次发符文的出手数
    public CALGRuneBase CALGRune = new CALGRuneBase();

    public void OnsetFuwen(List<Msg.Rune> rune)
    {
        List<uint> left = new List<uint>();
        List<uint> right = new List<uint>();
        for (int i = 0; i < rune.Count; i++)
        {
            if (rune[i].Id > 0)
            {
                if (ConfigsData.Getcfg_runeSkill(rune[i].Id).target == 1)
                {
                    left.Add(rune[i].Id);
                }
                else
                {
                    right.Add(rune[i].Id);
                }
            }
        }
        CALGRune.InitLeftPlayOne(left);
        CALGRune.InitRightPlayOne(right);
    }
}
