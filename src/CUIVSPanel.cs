/*
 * Drives a versus screen with two head-to-head portraits and attack values, a round counter, left
 * and right team rosters with ring and death markers, and per-player speech bubbles that fade out.
 * Initplayers copies each team's name, ID and avatar from HolyManager's game data into the roster
 * slots and gathers those slots into D_player. SetPlayestestL and SetPlayestestR mark progress
 * through a team, DialogueData opens a bubble for a player ID, and Update counts the bubble down
 * and fades it. The roster methods depend on the team counts, which only Initplayers sets.
 */
using UnityEngine;
using System.Collections.Generic;
using Mes;


public class CUIVSPanel : MonoBehaviour
{
    public UILabel UIhueheshi;               //第几回合
    [System.Serializable]
    public class CVSpanel                     //VS界面头像数据
    {
        public UISprite UItouxiang;             //头像框
        public UILabel UItouxiangname;          //名字
        public UILabel UIattack;                //攻击力
    }
    public CVSpanel L_player = new CVSpanel();  //初始化头像数据
    public CVSpanel R_player = new CVSpanel();  //初始化头像数据

    [System.Serializable]
    public class Hero_data                    //人物数据
    {
        public GameObject  players;             //人物节点
        public UILabel heroname;              //人物名字
        public UISprite guangquan;            //光圈
        public UISprite death;                //死亡
        public UISprite herot;                //头像
        public UISprite dialogue;             //对话
        public UILabel Label;                 //内容
        public uint play_ID;                //玩家ID
        /// <summary>
        /// ShowDia marks a bubble that Update should count down, and Showtime holds the seconds
        /// left on it; DialogueData sets them to true and 3.5.
        /// </summary>
        public bool ShowDia;
        public float Showtime;
    }
    [System.Serializable]
    public class PlayersTeam                 //队伍数据
    {
        public List<Hero_data> player = new List<Hero_data>();
    }
    public PlayersTeam PlayersTeamL;
    public PlayersTeam PlayersTeamR;
    public GameObject VS_3V3;
    /// <summary>
    /// These counts stay zero until Initplayers runs, so SetPlayestestL and SetPlayestestR do
    /// nothing before then.
    /// </summary>
    private int TeamL_num;
    private int TeamR_num;
    /// <summary>
    /// Holds the slots of both teams, left team first. DialogueData searches it by play_ID, and
    /// Update ticks it.
    /// </summary>
    public List<Hero_data> D_player;
    public GameObject bt_chat;


    private float CUI_Time = 0f;           //计时器

    void Initplayers()
    {
        // Only the sequential team PVP mode fills the rosters; in any other mode the slots, counts
        // and D_player are left unchanged.
        if (HolyManager._instance.wartype == WarType.VS_TeamPVPSeq)
        {
            TeamL_num = HolyManager._instance.GameData.War_manage_L.Count;
            TeamR_num = HolyManager._instance.GameData.War_manage_R.Count;
            // Each slot list must hold at least as many entries as the matching War_manage list,
            // or the indexing throws. Each call appends to D_player without clearing it.
            for (int i = 0; i < TeamL_num; i++)
            {
                PlayersTeamL.player[i].players.SetActive(true);
                PlayersTeamL.player[i].heroname.text = HolyManager._instance.GameData.War_manage_L[i].hero_manage.Playername;
                PlayersTeamL.player[i].play_ID= HolyManager._instance.GameData.War_manage_L[i].hero_manage.PlayerID;
                PlayersTeamL.player[i].guangquan.alpha = 0f;
                PlayersTeamL.player[i].death.alpha = 0f;
                UIMethod.SetPlayerHeadIcon(HolyManager._instance.GameData.War_manage_L[i].hero_manage.PlayerAvatar, PlayersTeamL.player[i].herot);
                D_player.Add(PlayersTeamL.player[i]);
            }
            for (int i = 0; i < TeamR_num; i++)
            {
                PlayersTeamR.player[i].players.SetActive(true);
                PlayersTeamR.player[i].heroname.text = HolyManager._instance.GameData.War_manage_R[i].hero_manage.Playername;
                PlayersTeamR.player[i].play_ID = HolyManager._instance.GameData.War_manage_R[i].hero_manage.PlayerID;
                PlayersTeamR.player[i].guangquan.alpha = 0f;
                PlayersTeamR.player[i].death.alpha = 0f;
                UIMethod.SetPlayerHeadIcon(HolyManager._instance.GameData.War_manage_R[i].hero_manage.PlayerAvatar, PlayersTeamR.player[i].herot);
                D_player.Add(PlayersTeamR.player[i]);
            }
            if (bt_chat != null)
            {
                bt_chat.SetActive(true);
            }
        }
    }
    void SetPlayestestL(int N_num)
    {      
        // Slots before N_num show death, slot N_num shows the ring, and later slots are left
        // alone. With N_num = 1 and three slots, slot 0 is dead, slot 1 is ringed and slot 2 is
        // unchanged. An N_num of at least the count marks every slot dead.
        for (int i = 0; i < TeamL_num; i++)
        {
            if (i < N_num)
            {
                PlayersTeamL.player[i].guangquan.alpha = 0f;
                PlayersTeamL.player[i].death.alpha = 1f;
            }
            else if (i == N_num)
            {
                PlayersTeamL.player[i].guangquan.alpha = 1f;
                PlayersTeamL.player[i].death.alpha = 0f;
            }
        }

    }
    void SetPlayestestR(int N_num)
    {      
        for (int i = 0; i < TeamR_num; i++)
        {
            if (i < N_num)
            {
                PlayersTeamR.player[i].guangquan.alpha = 0f;
                PlayersTeamR.player[i].death.alpha = 1f;
            }
            else if (i == N_num)
            {
                PlayersTeamR.player[i].guangquan.alpha = 1f;
                PlayersTeamR.player[i].death.alpha = 0f;
            }
        }
    }
    void Start()
    {
        
    }

    void Update()
    {
        // Any exception is swallowed. If one is thrown before CUI_Time is reset, the whole
        // countdown is retried on the next frame.
        try
        {
            // Time is collected into CUI_Time and spent in batches of just over 0.1 s, so each
            // active Showtime drops by the full batch at once.
            if (CUI_Time > 0.1f)
            {
                if (D_player.Count > 0)
                {
                    for (int i = 0; i < D_player.Count; i++)
                    {
                        if (D_player[i].ShowDia)
                        {
                            D_player[i].Showtime -= CUI_Time;
                            if ((D_player[i].Showtime) > 0)
                            {
                                if (D_player[i].Showtime < 2)
                                {
                                    // The bubble fades linearly over its last 2 seconds. Starting
                                    // from 3.5, it stays opaque for about 1.5 s, and at Showtime
                                    // 1.0 its alpha is 0.5.
                                    D_player[i].dialogue.alpha = (D_player[i].Showtime) / 2;
                                }
                                D_player[i].ShowDia = true;
                            }
                            else
                            {
                                // ShowDia stays true after expiry, so later ticks push Showtime
                                // below zero again and land back here, holding it at 0.
                                D_player[i].dialogue.alpha = 0f;
                                D_player[i].Showtime = 0f;
                            }

                        }

                    }

                }

                CUI_Time = 0f;
            }
            else
            {
                CUI_Time += GameTime.deltaTime;
            }
        }
        catch { }
    }
    /// <summary>
    /// 显示3V3
    /// </summary>
    /// <param name="b_show"></param>
    void Set3V3(bool b_show)
    {

        if (VS_3V3 != null)
        {
            VS_3V3.SetActive(b_show);
        }
    }
    /// <summary>
    /// Takes a sprite name as it stands. SetLplaytouxiang instead resolves a numeric avatar ID
    /// through UIMethod.
    /// </summary>
    void SettouxiangL(string txname, string playname, int at)       //设置左玩家名字,
    {
        L_player.UItouxiang.spriteName = txname;
        L_player.UItouxiangname.text = playname;
        L_player.UIattack.text = at.ToString();
    }

    void SetLplayname(string playname)                             //设置左玩家名字
    {
        L_player.UItouxiangname.text = playname;
    }
    void SetLplaytouxiang(uint txname)                           //设置左角色头像
    {
        UIMethod.SetPlayerHeadIcon(txname, L_player.UItouxiang);
    }
    void SetLplayUIattack(int at)                                  //设置左玩家攻击
    {
        L_player.UIattack.text = at.ToString();
    }


    void SettouxiangR(string txname, string playname, int at)       //设置右玩家名字,
    {
        R_player.UItouxiang.spriteName = txname;
        R_player.UItouxiangname.text = playname;
        R_player.UIattack.text = at.ToString();
    }

    void SetRplayname(string playname)                          //设置右玩家名字
    {
        R_player.UItouxiangname.text = playname;
    }
    void SetRplaytouxiang(uint txname)                           //设置右角色头像
    {
        UIMethod.SetPlayerHeadIcon(txname, R_player.UItouxiang);
    }
    void SetRplayUIattack(int at)                                  //设置右玩家攻击
    {
        R_player.UIattack.text = at.ToString();
    }

    void sendBout(int he)
    {                                       //第几回合
        UIhueheshi.text = he.ToString();
    }
    void DialogueData(VSData data)                                      //显示对话内容
    {
        for (int i = 0; i < D_player.Count; i++)
        {
            // Only the first slot with a matching ID is updated, and an unknown ID changes
            // nothing.
            if (data.Play_ID == D_player[i].play_ID)
            {
                D_player[i].dialogue.alpha = 1f;
                // The text is padded with three spaces on each side inside the bubble.
                D_player[i].Label.text = "   " + data.Str_data + "   ";
                D_player[i].ShowDia = true;
                D_player[i].Showtime = 3.5f;
                return;
            }
        }

    }


}
