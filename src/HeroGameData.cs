/*
 * A serializable set of public fields that carry player data, two team lists with their counters,
 * a war type and a chapter number, each with its starting value.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Net.Sockets;

[Serializable]
public class HeroGameData
{
    public Msg.PlayerData playerdata;
    public uint WantedMonster;
    public uint Wantedintensity = 0;
    public bool IS_Guide_ChapterMode;
    public int Cur_War_L = 0;
    public int Cur_War_R = 0;
    public int All_War_L;
    public int All_War_R;
    /// <summary>
    /// Both team lists start empty rather than null, so callers can add entries without creating
    /// them first.
    /// </summary>
    public List<Mes.P_list_Team> War_manage_R = new List<Mes.P_list_Team>();
    public List<Mes.P_list_Team> War_manage_L = new List<Mes.P_list_Team>();
    public Mes.WarType wartype = Mes.WarType.functionaltest;
    public uint Chapter_num = 10001u;
    public int PlayerLR = 1;
}
