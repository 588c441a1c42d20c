/*
 * Wraps fight data in team entries for the war lists: Creat_Hero_team maps a whole list, keeping
 * its order, and Creat_add_FightData appends one wrapped entry to a list the caller already holds.
 */
using System.Collections.Generic;
using UnityEngine;

public class CData_CtreatHolyHero
{
    public CData_CtreatHolyHero() { }
    public static List<Mes.P_list_Team> Creat_Hero_team(List<UIGlobal.FightData> enemyData)
    {
        List<Mes.P_list_Team> list_Team = new List<Mes.P_list_Team>();
        // One team is made per input entry, so an empty enemyData gives an empty list.
        for (int i = 0; i < enemyData.Count; i++)
        {
            Mes.P_list_Team team = new Mes.P_list_Team();
            team.hero_manage = enemyData[i];
            list_Team.Add(team);
        }
        return list_Team;
    }

    public static void Creat_add_FightData(List<Mes.P_list_Team> list_Team, UIGlobal.FightData enemyData)
    {
        if (list_Team == null)
        {
            list_Team = new List<Mes.P_list_Team>();
        }
        Mes.P_list_Team team = new Mes.P_list_Team();
        team.hero_manage = enemyData;
        list_Team.Add(team);
    }

}
