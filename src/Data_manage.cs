/*
 * Holds settings for a war, such as its type, player data and chapter, plus a nested container for
 * both sides' team lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class Data_manage : MonoBehaviour {

    public Mes.WarType wartype= Mes.WarType.functionaltest;

    public Msg.PlayerData playerdata;

    public uint WantedMonster = 0;

    public uint Wantedintensity = 0;
    public bool IS_Guide_ChapterMode = false;

    public uint Chapter_num = 10001;

    public int PlayerLR = 1;

    /// <summary>
    /// Left and right lists of P_list_Team, each with its own counter for the current entry.
    /// </summary>
    public class P_War_manage
    {
        //当前自己方上阵
        public int Cur_War_L = 0;
        //当前敌人方上阵
        public int Cur_War_R = 0;
        public List<Mes.P_list_Team> War_manage_L = new List<Mes.P_list_Team>();

        public List<Mes.P_list_Team> War_manage_R = new List<Mes.P_list_Team>();

        public P_War_manage() { }
    }
}
