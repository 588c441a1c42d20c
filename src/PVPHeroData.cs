/*
 * Supplies hero lineups and runes for PVP matches from two sources. Init fills five fixed lineups
 * of HeroID records, SetSystem expands each into HeroData using the hero config table and
 * UIMethod's level-based stat functions, and SetHero converts those into the HeroProperty lists
 * that GetData picks from at random. That order matters, since each step reads the lists the
 * previous one fills. Separately, get_npc_hp_list and GetHeroProperty build HeroProperty records
 * straight from config with stats that grow linearly with level, and GetRune and get_npc_rune
 * return fixed rune sets. Before Init runs, GetData returns empty lists.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class PVPHeroData
{
	/// <summary>
	/// Identifies one hero in a fixed lineup: config id, level, awake value, formation position and
	/// whether it leads. Init reuses the same instances across lineups, so an edit to one shows in
	/// every list that holds it.
	/// </summary>
	public class HeroID
	{
		public int ID;
		public int Lv;
		public int Awake;
		public int formatSlot;
		public bool leader;

		public HeroID()
		{

		}
	}

	/// <summary>
	/// Flat stat record built by SetSystem and turned into HeroProperty by SetHeroG, which casts
	/// its int fields to uint and its leader to 1 or 0. SetSystem never assigns desc or skillDesc,
	/// so both reach HeroProperty as null.
	/// </summary>
	public class HeroData
	{
		public bool leader;
		public uint slot;
		public int formatSlot;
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
		public string cardName;
		public string iconName;
		public string desc;
		public string name;
		public int stype;
		public int id_Skill;
		public int id_Pugong;
		public uint AttackType;
		public int color;
		public int needLeader;
		public string skillDesc;
		public string shouji_soundname;
		public string sound_dead;
		public int sex;
		public int camp;
		public int GiftID;

		public HeroData()
		{

		}
	}

    /// <summary>
    /// Raw lineups filled by Init. Each feeds the testHero list with the same suffix, which in turn
    /// feeds the listHer list with that suffix.
    /// </summary>
    public List<HeroID> HeroL_2 = new List<HeroID>();
    public List<HeroID> HeroL_3 = new List<HeroID>();
    public List<HeroID> HeroR_1 = new List<HeroID>();
    public List<HeroID> HeroR_2 = new List<HeroID>();
    public List<HeroID> HeroR_3 = new List<HeroID>();

    /// <summary>
    /// Stat records derived by SetSystem, cleared and rebuilt on each call.
    /// </summary>
    public List<HeroData> testHeroL2 = new List<HeroData>();
    public List<HeroData> testHeroL3 = new List<HeroData>();
    public List<HeroData> testHeroR1 = new List<HeroData>();
    public List<HeroData> testHeroR2 = new List<HeroData>();
    public List<HeroData> testHeroR3 = new List<HeroData>();

    /// <summary>
    /// Final lineups rebuilt by SetHero. GetData returns these list objects themselves, so a caller
    /// that edits one changes the stored lineup until the next SetHero.
    /// </summary>
    public List<HeroProperty> listHerL2 = new List<HeroProperty>();
    public List<HeroProperty> listHerL3 = new List<HeroProperty>();
    public List<HeroProperty> listHerR1 = new List<HeroProperty>();
    public List<HeroProperty> listHerR2 = new List<HeroProperty>();
    public List<HeroProperty> listHerR3 = new List<HeroProperty>();

    /// <summary>
    /// Clears the five lineups and refills each with three heroes, then rebuilds both derived
    /// layers, so a second call replaces rather than appends.
    /// </summary>
    public void Init()
    {
        HeroL_2.Clear();
        HeroL_3.Clear();
        HeroR_1.Clear();
        HeroR_2.Clear();
        HeroR_3.Clear();

        #region
        // id and id2 go into every lineup, and id2 is the only one with leader true, so each
        // lineup has exactly one leader.
        HeroID id = new HeroID();
        id.ID = 200501;
        id.Lv = 20;
        id.Awake = 1;
        id.formatSlot = 1;
        id.leader = false;
        HeroL_2.Add(id);

        HeroID id2 = new HeroID();
        id2.ID = 201201;
        id2.Lv = 20;
        id2.Awake = 1;
        id2.formatSlot = 2;
        id2.leader = true;
        HeroL_2.Add(id2);

        HeroID id3 = new HeroID();
        id3.ID = 201601;
        id3.Lv = 20;
        id3.Awake = 1;
        id3.formatSlot = 3;
        id3.leader = false;
        HeroL_2.Add(id3);

        // id4 goes into L_3, R_2 and R_3 in place of id3, so id3 appears only in L_2 and R_1. For
        // example, R_2 holds ids 200501, 201201 and 202001 at formation slots 1, 2 and 4.
        HeroID id4 = new HeroID();
        id4.ID = 202001;
        id4.Lv = 20;
        id4.Awake = 1;
        id4.formatSlot = 4;
        id4.leader = false;
        HeroL_3.Add(id);
        HeroL_3.Add(id2);
        HeroL_3.Add(id4);

        HeroR_1.Add(id);
        HeroR_1.Add(id2);
        HeroR_1.Add(id3);

        HeroR_2.Add(id);
        HeroR_2.Add(id2);
        HeroR_2.Add(id4);

        HeroR_3.Add(id);
        HeroR_3.Add(id2);
        HeroR_3.Add(id4);
        #endregion

        // SetHero reads the testHero lists that SetSystem fills, so this order is needed. Swapped,
        // SetHero would convert the previous or empty records.
        SetSystem();
        SetHero();
    }

    /// <summary>
    /// Runs one identical mapping over each of the five lineups. Level-dependent stats (attack,
    /// con, dex, inte, magdef, phydef, str) come from UIMethod called with level and id. Flat stats
    /// and names come straight from the hero config, and formatSlot and leader come from the
    /// HeroID.
    /// </summary>
    public void SetSystem()
    {
        testHeroL2.Clear();
        for (int i = 0; i < HeroL_2.Count; i++)
        {
            HeroData data = new HeroData();
            ConfigsData.Hero h = ConfigsData.Getcfg_heros((uint)HeroL_2[i].ID);
            data.attack = UIMethod.Attack((uint)HeroL_2[i].Lv, (uint)HeroL_2[i].ID);
            data.AttackType = h.AttackType;
            data.blo = h.blo;
            data.camp = (int)h.camp;
            data.cardName = h.card;
            data.color = (int)h.color;
            data.con = UIMethod.Con((uint)HeroL_2[i].Lv, (uint)HeroL_2[i].ID);
            data.cri = h.cri;
            data.criadd = h.criadd;
            data.dex = UIMethod.Dex((uint)HeroL_2[i].Lv, (uint)HeroL_2[i].ID);
            data.formatSlot = HeroL_2[i].formatSlot;
            data.GiftID = (int)h.Gift;
            data.hit = h.hit;
            data.iconName = h.icon;
            data.id_Pugong = (int)h.id_Pugong;
            data.id_Skill = (int)h.id_Skill;
            data.inte = UIMethod.Int((uint)HeroL_2[i].Lv, (uint)HeroL_2[i].ID);
            data.leader = HeroL_2[i].leader;
            data.magdef = UIMethod.Magdef((uint)HeroL_2[i].Lv, (uint)HeroL_2[i].ID);
            data.name = h.name;
            // needLeader copies the config's leader value, which is separate from the lineup's own
            // leader flag set above.
            data.needLeader = (int)h.leader;
            data.pen = h.pen;
            data.phydef = UIMethod.Phydef((uint)HeroL_2[i].Lv, (uint)HeroL_2[i].ID);
            data.rat = h.rat;
            data.res = h.res;
            data.sex = (int)h.sex;
            data.shouji_soundname = h.shouji_soundname;
            data.sound_dead = h.sound_Dead;
            // slot is 1 for every hero of every lineup; only formatSlot differs between members.
            data.slot = 1;
            data.str = UIMethod.Str((uint)HeroL_2[i].Lv, (uint)HeroL_2[i].ID);
            data.stype = (int)h.stype;

            testHeroL2.Add(data);
        }

        // Same mapping for HeroL_3. Clearing first keeps repeated calls from appending.
        testHeroL3.Clear();
        for (int l = 0; l < HeroL_3.Count; l++)
        {
            HeroData data = new HeroData();
            ConfigsData.Hero h = ConfigsData.Getcfg_heros((uint)HeroL_3[l].ID);
            data.attack = UIMethod.Attack((uint)HeroL_3[l].Lv, (uint)HeroL_3[l].ID);
            data.AttackType = h.AttackType;
            data.blo = h.blo;
            data.camp = (int)h.camp;
            data.cardName = h.card;
            data.color = (int)h.color;
            data.con = UIMethod.Con((uint)HeroL_3[l].Lv, (uint)HeroL_3[l].ID);
            data.cri = h.cri;
            data.criadd = h.criadd;
            data.dex = UIMethod.Dex((uint)HeroL_3[l].Lv, (uint)HeroL_3[l].ID);
            data.formatSlot = HeroL_3[l].formatSlot;
            data.GiftID = (int)h.Gift;
            data.hit = h.hit;
            data.iconName = h.icon;
            data.id_Pugong = (int)h.id_Pugong;
            data.id_Skill = (int)h.id_Skill;
            data.inte = UIMethod.Int((uint)HeroL_3[l].Lv, (uint)HeroL_3[l].ID);
            data.leader = HeroL_3[l].leader;
            data.magdef = UIMethod.Magdef((uint)HeroL_3[l].Lv, (uint)HeroL_3[l].ID);
            data.name = h.name;
            data.needLeader = (int)h.leader;
            data.pen = h.pen;
            data.phydef = UIMethod.Phydef((uint)HeroL_3[l].Lv, (uint)HeroL_3[l].ID);
            data.rat = h.rat;
            data.res = h.res;
            data.sex = (int)h.sex;
            data.shouji_soundname = h.shouji_soundname;
            data.sound_dead = h.sound_Dead;
            data.slot = 1;
            data.str = UIMethod.Str((uint)HeroL_3[l].Lv, (uint)HeroL_3[l].ID);
            data.stype = (int)h.stype;

            testHeroL3.Add(data);
        }

        // Same mapping for HeroR_1 into testHeroR1.
        testHeroR1.Clear();
        for (int r1 = 0; r1 < HeroR_1.Count; r1++)
        {
            HeroData data = new HeroData();
            ConfigsData.Hero h = ConfigsData.Getcfg_heros((uint)HeroR_1[r1].ID);
            data.attack = UIMethod.Attack((uint)HeroR_1[r1].Lv, (uint)HeroR_1[r1].ID);
            data.AttackType = h.AttackType;
            data.blo = h.blo;
            data.camp = (int)h.camp;
            data.cardName = h.card;
            data.color = (int)h.color;
            data.con = UIMethod.Con((uint)HeroR_1[r1].Lv, (uint)HeroR_1[r1].ID);
            data.cri = h.cri;
            data.criadd = h.criadd;
            data.dex = UIMethod.Dex((uint)HeroR_1[r1].Lv, (uint)HeroR_1[r1].ID);
            data.formatSlot = HeroR_1[r1].formatSlot;
            data.GiftID = (int)h.Gift;
            data.hit = h.hit;
            data.iconName = h.icon;
            data.id_Pugong = (int)h.id_Pugong;
            data.id_Skill = (int)h.id_Skill;
            data.inte = UIMethod.Int((uint)HeroR_1[r1].Lv, (uint)HeroR_1[r1].ID);
            data.leader = HeroR_1[r1].leader;
            data.magdef = UIMethod.Magdef((uint)HeroR_1[r1].Lv, (uint)HeroR_1[r1].ID);
            data.name = h.name;
            data.needLeader = (int)h.leader;
            data.pen = h.pen;
            data.phydef = UIMethod.Phydef((uint)HeroR_1[r1].Lv, (uint)HeroR_1[r1].ID);
            data.rat = h.rat;
            data.res = h.res;
            data.sex = (int)h.sex;
            data.shouji_soundname = h.shouji_soundname;
            data.sound_dead = h.sound_Dead;
            data.slot = 1;
            data.str = UIMethod.Str((uint)HeroR_1[r1].Lv, (uint)HeroR_1[r1].ID);
            data.stype = (int)h.stype;

            testHeroR1.Add(data);
        }

        // Same mapping for HeroR_2. Its members match those of HeroL_3 and HeroR_3, so all three
        // are built from the same inputs.
        testHeroR2.Clear();
        for (int r2 = 0; r2 < HeroR_2.Count; r2++)
        {
            HeroData data = new HeroData();
            ConfigsData.Hero h = ConfigsData.Getcfg_heros((uint)HeroR_2[r2].ID);
            data.attack = UIMethod.Attack((uint)HeroR_2[r2].Lv, (uint)HeroR_2[r2].ID);
            data.AttackType = h.AttackType;
            data.blo = h.blo;
            data.camp = (int)h.camp;
            data.cardName = h.card;
            data.color = (int)h.color;
            data.con = UIMethod.Con((uint)HeroR_2[r2].Lv, (uint)HeroR_2[r2].ID);
            data.cri = h.cri;
            data.criadd = h.criadd;
            data.dex = UIMethod.Dex((uint)HeroR_2[r2].Lv, (uint)HeroR_2[r2].ID);
            data.formatSlot = HeroR_2[r2].formatSlot;
            data.GiftID = (int)h.Gift;
            data.hit = h.hit;
            data.iconName = h.icon;
            data.id_Pugong = (int)h.id_Pugong;
            data.id_Skill = (int)h.id_Skill;
            data.inte = UIMethod.Int((uint)HeroR_2[r2].Lv, (uint)HeroR_2[r2].ID);
            data.leader = HeroR_2[r2].leader;
            data.magdef = UIMethod.Magdef((uint)HeroR_2[r2].Lv, (uint)HeroR_2[r2].ID);
            data.name = h.name;
            data.needLeader = (int)h.leader;
            data.pen = h.pen;
            data.phydef = UIMethod.Phydef((uint)HeroR_2[r2].Lv, (uint)HeroR_2[r2].ID);
            data.rat = h.rat;
            data.res = h.res;
            data.sex = (int)h.sex;
            data.shouji_soundname = h.shouji_soundname;
            data.sound_dead = h.sound_Dead;
            data.slot = 1;
            data.str = UIMethod.Str((uint)HeroR_2[r2].Lv, (uint)HeroR_2[r2].ID);
            data.stype = (int)h.stype;

            testHeroR2.Add(data);
        }

        // Same mapping for HeroR_3, the last lineup.
        testHeroR3.Clear();
        for (int r3 = 0; r3 < HeroR_3.Count; r3++)
        {
            HeroData data = new HeroData();
            ConfigsData.Hero h = ConfigsData.Getcfg_heros((uint)HeroR_3[r3].ID);
            data.attack = UIMethod.Attack((uint)HeroR_3[r3].Lv, (uint)HeroR_3[r3].ID);
            data.AttackType = h.AttackType;
            data.blo = h.blo;
            data.camp = (int)h.camp;
            data.cardName = h.card;
            data.color = (int)h.color;
            data.con = UIMethod.Con((uint)HeroR_3[r3].Lv, (uint)HeroR_3[r3].ID);
            data.cri = h.cri;
            data.criadd = h.criadd;
            data.dex = UIMethod.Dex((uint)HeroR_3[r3].Lv, (uint)HeroR_3[r3].ID);
            data.formatSlot = HeroR_3[r3].formatSlot;
            data.GiftID = (int)h.Gift;
            data.hit = h.hit;
            data.iconName = h.icon;
            data.id_Pugong = (int)h.id_Pugong;
            data.id_Skill = (int)h.id_Skill;
            data.inte = UIMethod.Int((uint)HeroR_3[r3].Lv, (uint)HeroR_3[r3].ID);
            data.leader = HeroR_3[r3].leader;
            data.magdef = UIMethod.Magdef((uint)HeroR_3[r3].Lv, (uint)HeroR_3[r3].ID);
            data.name = h.name;
            data.needLeader = (int)h.leader;
            data.pen = h.pen;
            data.phydef = UIMethod.Phydef((uint)HeroR_3[r3].Lv, (uint)HeroR_3[r3].ID);
            data.rat = h.rat;
            data.res = h.res;
            data.sex = (int)h.sex;
            data.shouji_soundname = h.shouji_soundname;
            data.sound_dead = h.sound_Dead;
            data.slot = 1;
            data.str = UIMethod.Str((uint)HeroR_3[r3].Lv, (uint)HeroR_3[r3].ID);
            data.stype = (int)h.stype;

            testHeroR3.Add(data);
        }
    }

    /// <summary>
    /// Random.Range with int arguments excludes its upper bound, so index is 0 to 4, each lineup
    /// has a one-in-five chance and the default branch is never taken. Before Init runs, the chosen
    /// list is empty.
    /// </summary>
    public List<HeroProperty> GetData()
    {
        int index = UnityEngine.Random.Range(0, 5);
        switch (index)
        {
            case 0:
                return listHerL2;
            case 1:
                return listHerL3;
            case 2:
                return listHerR1;
            case 3:
                return listHerR2;
            case 4:
                return listHerR3;
            default:
                return listHerL2;
        }
    }

    /// <summary>
    /// Each null check and Clear acts on the old list object, which is then replaced by the new
    /// list from SetHeroG. A list obtained earlier from GetData is therefore left empty, not
    /// updated.
    /// </summary>
    public void SetHero()
    {
        if (listHerL2 == null)
            listHerL2 = new List<HeroProperty>();
        listHerL2.Clear();
        listHerL2 = SetHeroG(testHeroL2);

        if (listHerL3 == null)
            listHerL3 = new List<HeroProperty>();
        listHerL3.Clear();
        listHerL3 = SetHeroG(testHeroL3);

        if (listHerR1 == null)
            listHerR1 = new List<HeroProperty>();
        listHerR1.Clear();
        listHerR1 = SetHeroG(testHeroR1);

        if (listHerR2 == null)
            listHerR2 = new List<HeroProperty>();
        listHerR2.Clear();
        listHerR2 = SetHeroG(testHeroR2);

        if (listHerR3 == null)
            listHerR3 = new List<HeroProperty>();
        listHerR3.Clear();
        listHerR3 = SetHeroG(testHeroR3);
    }

    /// <summary>
    /// Builds a fresh list with one HeroProperty per HeroData, in the same order; an empty input
    /// gives an empty list. The hero member is not set here, unlike in get_npc_hp_list and
    /// GetHeroProperty.
    /// </summary>
    public List<HeroProperty> SetHeroG(List<HeroData> testHero)
    {
        List<HeroProperty> list = new List<HeroProperty>();
        for (int i = 0; i < testHero.Count; i++)
        {
            HeroProperty proper = new HeroProperty();
            proper.attack = testHero[i].attack;
            proper.AttackType = testHero[i].AttackType;
            proper.blo = testHero[i].blo;
            proper.camp = (uint)testHero[i].camp;
            proper.cardName = testHero[i].cardName;
            proper.color = (uint)testHero[i].color;
            proper.con = testHero[i].con;
            proper.cri = testHero[i].cri;
            proper.criadd = testHero[i].criadd;
            proper.desc = testHero[i].desc;
            proper.dex = testHero[i].dex;
            proper.formatSlot = (uint)testHero[i].formatSlot;
            proper.GiftID = (uint)testHero[i].GiftID;
            proper.hit = testHero[i].hit;
            proper.iconName = testHero[i].iconName;
            proper.id_Pugong = (uint)testHero[i].id_Pugong;
            proper.id_Skill = (uint)testHero[i].id_Skill;
            proper.inte = testHero[i].inte;
            // HeroProperty stores leader as a number, 1 for the leader and 0 otherwise, the same
            // encoding get_npc_hp_list uses.
            if (testHero[i].leader == true)
                proper.leader = 1;
            else
                proper.leader = 0;
            proper.magdef = testHero[i].magdef;
            proper.name = testHero[i].name;
            proper.needLeader = (uint)testHero[i].needLeader;
            proper.pen = testHero[i].pen;
            proper.phydef = testHero[i].phydef;
            proper.rat = testHero[i].rat;
            proper.res = testHero[i].res;
            proper.sex = (uint)testHero[i].sex;
            proper.shouji_soundname = testHero[i].shouji_soundname;
            proper.sound_Dead = testHero[i].sound_dead;
            proper.skillDesc = testHero[i].skillDesc;
            // slot is copied as is, so every converted hero keeps the 1 that SetSystem assigned.
            proper.slot = testHero[i].slot;
            proper.str = testHero[i].str;
            proper.stype = (uint)testHero[i].stype;

            list.Add(proper);
        }

        return list;
    }


	/// <summary>
	/// Returns six runes carrying only an Id. Slot is not assigned, unlike in get_npc_rune, and the
	/// order here starts with 10040 rather than being ascending.
	/// </summary>
	public List<Rune> GetRune()
	{
		List<Rune> listRune = new List<Rune>();

		Rune rune1 = new Rune();
		rune1.Id = 10040;

		Rune rune2 = new Rune();
		rune2.Id = 10020;

		Rune rune3 = new Rune();
		rune3.Id = 10030;

		Rune rune4 = new Rune();
		rune4.Id = 10100;

		Rune rune5 = new Rune();
		rune5.Id = 10110;

		Rune rune6 = new Rune();
		rune6.Id = 10130;

		listRune.Add(rune1);
		listRune.Add(rune2);
		listRune.Add(rune3);
		listRune.Add(rune4);
		listRune.Add(rune5);
		listRune.Add(rune6);

		return listRune;
	}


    // npc
    public List<HeroProperty> get_npc_hp_list(uint slot)
    {
        // Builds a random NPC team whose strength depends on slot. For example, slot 50 falls in
        // 11 to 100, so it gets five level-35 heroes from the ids ending in 05. Slot 0, 1 or
        // anything above 500 gets four level-10 heroes from this first array.
        List<HeroProperty> hp_list = new List<HeroProperty>();

        uint[] ids = { 
                         200401,200501,200701,201101,201201,
                         201601,201901,202001,202101,202301,
                         202401,202701,203001,203301,203601,
                         203701,204001,204101,204301,204401,
                         204501,200901,201401,201501
                     };

        // Every branch below sets lv and num_heros, so these starting values never reach the team;
        // ids keeps this first array only in the last branch.
        uint lv = 1;
        uint num_heros = 4;

        if (slot > 1 && slot <= 10)
        {
            lv = 48;
            num_heros = 5;
            ids = new uint[] {
                                200407,200507,200707,201107,201207,
                                201607,201907,202007,202107,202307, 
                                202407,202707,203007,203307,203607,
                                203707,204007,204107,204307,204407,
                                204507,200907,201407,201507
                             };
        }
        else if (slot > 10 && slot <= 100)
        {
            lv = 35;
            num_heros = 5;
            ids = new uint[] {
                                200405,200505,200705,201105,201205,
                                201605,201905,202005,202105,202305,
                                202405,202705,203005,203305,203605,
                                203705,204005,204105,204305,204405,
                                204505,200905,201405,201505
                             };
        }
        else if (slot > 100 && slot <= 500)
        {
            lv = 20;
            num_heros = 5;
            ids = new uint[] {
                                200403,200503,200703,201103,201203,
                                201603,201903,202003,202103,202303, 
                                202403,202703,203003,203303,203603,
                                203703,204003,204103,204303,204403,
                                204503,200903,201403,201503
                             };
        }
        else
        {
            lv = 10;
            num_heros = 4;
        }

        // 随机队长
        int rand_leader = UnityEngine.Random.Range(1, (int)num_heros + 1);

        // Used ids and slots collected so far. The helpers below redraw on any repeat, so both
        // stay unique within the team.
        List<uint> used_ids = new List<uint>();
        List<uint> used_slots = new List<uint>();

        // rand_leader lies in 1 to num_heros because the int Range excludes its upper bound, so
        // exactly one member, the i-th, gets leader 1. i also becomes proper.slot, numbering the
        // team 1 to num_heros.
        for (uint i = 1; i <= num_heros; i++)
        {
            uint leader = (rand_leader == i) ? (uint)1 : 0;
            uint id = get_rand_hero_id(used_ids, ids);
            uint format_slot = get_rand_format_slot(used_slots);

            used_ids.Add(id);
            used_slots.Add(format_slot);

            ConfigsData.Hero h = ConfigsData.cfg_hero[id];

            HeroProperty proper = new HeroProperty();
            // The Hero record gets fixed values apart from id, quality and level: ActorId and Cid
            // both hold the config id, with no player, no exp and FightCapability 10000.
            Hero _hero = new Hero();
            _hero.ActorId = id;
            _hero.Cid = id;
            _hero.Exp = 0;
            _hero.Fight = 1;
            _hero.Quality = h.quality;
            _hero.PlayerId = 0;
            _hero.Lv = lv;
            _hero.Sid = 0;
            _hero.FightCapability = 10000;

            // Growing stats follow base plus per-level increment times level. For instance, a
            // config str of 10 with addStr 2 at level 35 gives 10 + 2 × 35 = 80.
            proper.str = (float)(h.str + h.addStr * _hero.Lv);
            proper.dex = (float)(h.dex + h.addDex * _hero.Lv);
            proper.inte = (float)(h.inte + h.addInt * _hero.Lv);
            proper.attack = (float)(h.attack + h.addAttack * _hero.Lv);
            // blo, cri, criadd, hit, pen, rat and res keep their config values at every level.
            proper.blo = (float)(h.blo);
            proper.con = (float)(h.con + h.addCon * _hero.Lv);
            proper.cri = (float)h.cri;
            proper.criadd = (float)h.criadd;
            proper.hit = (float)h.hit;
            proper.magdef = (float)(h.magdef+h.addMagdef*_hero.Lv);
            proper.pen = (float)h.pen;
            proper.phydef = (float)(h.phydef+h.addPhydef*_hero.Lv);
            proper.rat = (float)h.rat;
            proper.res = (float)h.res;
            proper.hero = _hero;

            // AttackType, stype, needLeader, camp and sex are set to 0 and desc and skillDesc to
            // empty here, instead of being taken from config as SetSystem does.
            proper.leader = leader;
            proper.formatSlot = format_slot;
            proper.AttackType = 0;
            proper.stype = 0;
            proper.slot = i;
            proper.desc = string.Empty;
            proper.iconName = h.icon;
            proper.id_Skill = h.id_Skill;
            proper.id_Pugong = h.id_Pugong;
            proper.shouji_soundname = h.shouji_soundname;
            proper.sound_Dead = h.sound_Dead;
            proper.name = h.name;
            proper.cardName = h.card;
            proper.color = h.color;
            proper.needLeader = 0;
            proper.skillDesc = string.Empty;
            proper.GiftID = h.Gift;
            proper.camp = 0;
            proper.sex = 0;
            hp_list.Add(proper);
        }

        return hp_list;
    }

    /// <summary>
    /// Draws an index from 0 to 23, so heros must hold at least 24 ids and only the first 24 can
    /// come up; each tier array has exactly 24. On a clash with an already used id it recurses for
    /// a fresh draw, and the loop then keeps checking the rest of the list against that new value.
    /// </summary>
    private uint get_rand_hero_id(List<uint> list,uint[] heros)
    {
        int index = UnityEngine.Random.Range(0, 24);
        uint rand_id = heros[index];

        foreach (var i in list)
        {
            if (i == rand_id)
            {
                rand_id = get_rand_hero_id(list,heros);
            }
        }

        return rand_id;
    }

    /// <summary>
    /// Draws a formation slot from 1 to 5 and redraws on a repeat, so it can only finish while
    /// fewer than five slots are used. get_npc_hp_list asks for at most five per team.
    /// </summary>
    private uint get_rand_format_slot(List<uint> slots)
    {
        uint rand_slot = (uint)UnityEngine.Random.Range(1, 6);

        foreach (var i in slots)
        {
            if (i == rand_slot)
            {
                rand_slot = get_rand_format_slot(slots);
            }
        }

        return rand_slot;
    }


    // rune
    public List<Rune> get_npc_rune(uint slot)
    {
        // Slot 0 or 1 gets an empty list. Any higher slot gets the same six runes in ascending id
        // order, placed in rune slots 1 to 6.
        List<Rune> rune_list = new List<Rune>();

        if (slot > 1)
        {
            uint[] rune_ids = { 
                                  10020, 	
                                  10030,
                                  10040, 
                                  10100,  
                                  10110,
                                  10130	
                              };

            // i starts at 1 because it doubles as the rune's Slot, and i-1 maps it back to the
            // array index.
            for (uint i = 1; i <= 6; i++)
            {
                Rune _rune = new Rune();
                _rune.Id = rune_ids[i-1];
                _rune.Slot = i;
                rune_list.Add(_rune);
            }
        }

        return rune_list;
    }

    /// <summary>
    /// Builds one hero from config id and level with the same formulas and fixed values as
    /// get_npc_hp_list, using the caller's leader (1 or 0) and formatSlot. slot is always 2 here
    /// instead of a team position. For example, level 20 multiplies each per-level increment by 20.
    /// </summary>
    public HeroProperty GetHeroProperty(uint hero_id,uint lv,uint leader,uint formatSlot)
    {
        ConfigsData.Hero h = ConfigsData.cfg_hero[hero_id];

        Hero _hero = new Hero();
        _hero.ActorId = hero_id;
        _hero.Cid = hero_id;
        _hero.Exp = 0;
        _hero.Fight = 1;
        _hero.Quality = h.quality;
        _hero.PlayerId = 0;
        _hero.Lv = lv;
        _hero.Sid = 0;
        _hero.FightCapability = 10000;

        HeroProperty proper = new HeroProperty();
        proper.str = (float)(h.str + h.addStr * _hero.Lv);
        proper.dex = (float)(h.dex + h.addDex * _hero.Lv);
        proper.inte = (float)(h.inte + h.addInt * _hero.Lv);
        proper.attack = (float)(h.attack + h.addAttack * _hero.Lv);
        proper.blo = (float)(h.blo);
        proper.con = (float)(h.con + h.addCon * _hero.Lv);
        proper.cri = (float)h.cri;
        proper.criadd = (float)h.criadd;
        proper.hit = (float)h.hit;
        proper.magdef = (float)(h.magdef + h.addMagdef * _hero.Lv);
        proper.pen = (float)h.pen;
        proper.phydef = (float)(h.phydef + h.addPhydef * _hero.Lv);
        proper.rat = (float)h.rat;
        proper.res = (float)h.res;

        proper.hero = _hero;
        proper.leader = leader;
        proper.formatSlot = formatSlot;

        proper.AttackType = 0;
        proper.stype = 0;
        proper.slot = 2;
        proper.desc = string.Empty;
        proper.iconName = h.icon;
        proper.id_Skill = h.id_Skill;
        proper.id_Pugong = h.id_Pugong;
        proper.shouji_soundname = h.shouji_soundname;

        proper.sound_Dead = h.sound_Dead;
        proper.name = h.name;
        proper.cardName = h.card;
        proper.color = h.color;
        proper.needLeader = 0;
        proper.skillDesc = string.Empty;
        proper.GiftID = h.Gift;
        proper.camp = 0;
        proper.sex = 0;
        return proper;
    }

}
