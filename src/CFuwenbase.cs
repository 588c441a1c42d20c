/*
 * Holds one rune skill's settings as a plain object. Init looks up the rune skill config by id,
 * keeps it in RuneSkill, and copies its fields into the matching public fields. heroone and
 * fuwencell are not set here. Init is virtual, so subclasses can extend it.
 */
using UnityEngine;

public class CFuwenBase {
    public ConfigsData.TxtRuneSkill RuneSkill;
    public uint runeId;
    public string in_name;
    public uint openLv;
    public uint type;
    public uint lv;
    public string desc;
    public string icon;
    public uint target;
    public uint skillPos;
    public uint targetNum;
	public uint specificHarms;
	public uint PCTHarm;
	public uint realHarm;
    public uint skillConsume;
    public int consumeValue;
    public uint procedureEff;
    public string resultEff;
	public uint buff01;
	public uint buff02;
	public uint buff03;
	public HolyHero heroone;
	public FuwenCell fuwencell;

	public virtual void  Init(uint id){

		RuneSkill =  ConfigsData.Getcfg_runeSkill(id);

		runeId=RuneSkill.runeId;
		in_name=RuneSkill.name;
		openLv=RuneSkill.openLv;
		type=RuneSkill.type;
		lv=RuneSkill.lv;
		desc=RuneSkill.desc;
		icon=RuneSkill.icon;
		target=RuneSkill.target;
		skillPos=RuneSkill.skillPos;
		targetNum=RuneSkill.targetNum;
		specificHarms=RuneSkill.specificHarms;
		PCTHarm=RuneSkill.PCTHarm;
		realHarm=RuneSkill.realHarm;
		skillConsume=RuneSkill.skillConsume;
		consumeValue=RuneSkill.consumeValue;
		procedureEff=RuneSkill.procedureEff;
		resultEff=RuneSkill.resultEff;
		// The config's buff1 to buff3 are stored under the names buff01 to buff03.
		buff01=RuneSkill.buff1;
		buff02=RuneSkill.buff2;
		buff03=RuneSkill.buff3;
	}
}
