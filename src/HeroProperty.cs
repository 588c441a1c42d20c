/*
 * Plain data holder for one hero, built around a Msg.Hero message alongside leader and slot
 * numbers, float combat stats, display and sound strings, and skill, type and gift ids. Nothing
 * here computes or checks a value. Whoever creates an instance sets each public field, and readers
 * take it as set.
 */
using UnityEngine;

public class HeroProperty
{
    public Msg.Hero hero;
    public uint leader;
    public uint slot;
    public uint formatSlot;
    public float str;
    public float dex;
    public float inte;
    public float con;
    public float attack;
    public float phydef;
    public float magdef;
    public float hit;
    public float rat;
    public float cri;
    public float criadd;
    public float res;
    public float blo;
    public float pen;
    public string cardName ;
    public string iconName ;
    public string desc;
    public string name;
    public uint stype ;
	public uint id_Skill;
	public uint id_Pugong;
    public uint AttackType;
    public uint color;
    public uint needLeader;
    public string skillDesc;
    public string shouji_soundname;
    public string sound_Dead;
    public string about;
    public uint immunity;
    public bool is_boss;
    public uint sex;
    public uint camp;
    public uint GiftID;
}
