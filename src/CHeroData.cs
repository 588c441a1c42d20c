/*
 * Builds and combines stat records for the player's heroes and team slots. InitHeroProperty and
 * AddHero turn server hero messages into HeroProperty entries, using level-based UIMethod formulas
 * and cfg_hero rows. InitSlotProperty totals each slot's equipment, refine lines and jewel stats.
 * InitSlotGift and SlotGift compute a percentage share of chosen equipment slots as a per-hero
 * bonus. GetHeroPro merges a hero's base stats, slot totals and gift bonus into a fresh copy, and
 * GetFormatHeros returns such copies for the occupied formation positions. The static dictionaries
 * are the shared default tables, and the overloads that take dictionaries run the same math on
 * other data.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class CHeroData
{
    /// <summary>
    /// 玩家的英雄数据-
    /// </summary>
    public static Dictionary<uint, HeroProperty> heros = new Dictionary<uint, HeroProperty>();
    /// <summary>
    /// 玩家的队伍数据-属性
    /// </summary>
    public static Dictionary<uint, SlotProperty> slotProperty = new Dictionary<uint, SlotProperty>();
    /// <summary>
    /// 组队碑加成
    /// </summary>
    public static Dictionary<uint, SlotProperty> slotGiftProperty = new Dictionary<uint, SlotProperty>();
    /// <summary>
    /// 初始化英雄基础信息-算好所有属性
    /// </summary>
    public static void InitHeroProperty(List<Msg.Hero> heroList, Dictionary<uint, HeroProperty> _heros)
    {
        // Clears the target first, so each call replaces the whole set rather than merging into
        // it; heroes absent from heroList disappear from _heros.
        _heros.Clear();
        foreach (Msg.Hero hero in heroList)
        {
            HeroProperty hp = new HeroProperty();
            hp.hero = hero;
            // New entries start with slot, formation position and leader at 0. GetHeroPro sets
            // slot and leader on the copies it returns, and GetFormatHeros writes formatSlot.
            hp.slot = 0;
            hp.formatSlot = 0;
            hp.leader = 0;
            // The config row is read once by ActorId and supplies the fixed stats, asset names,
            // sounds and skill ids copied below. The seven primary stats instead come from
            // UIMethod formulas of level and actor id.
            ConfigsData.Hero hd = ConfigsData.cfg_hero[hero.ActorId];
            hp.con = UIMethod.Con(hero.Lv, hero.ActorId);
            hp.attack = UIMethod.Attack(hero.Lv,hero.ActorId);
            hp.phydef = UIMethod.Phydef(hero.Lv, hero.ActorId);
            hp.magdef = UIMethod.Magdef(hero.Lv, hero.ActorId);
            hp.str = UIMethod.Str(hero.Lv, hero.ActorId);
            hp.dex = UIMethod.Dex(hero.Lv, hero.ActorId);
            hp.inte = UIMethod.Int(hero.Lv, hero.ActorId);
            hp.needLeader = hd.leader;
            hp.hit = hd.hit;
            hp.rat = hd.rat;
            hp.cri = hd.cri;
            hp.criadd = hd.criadd;
            hp.res = hd.res;
            hp.blo = hd.blo;
            hp.pen = hd.pen;
            hp.cardName = hd.card;
            hp.iconName = hd.icon;
            hp.desc = hd.feature;
            hp.name = hd.name;
            hp.stype = hd.stype;
            hp.id_Skill = hd.id_Skill;
            hp.id_Pugong = hd.id_Pugong;
            hp.AttackType = hd.AttackType;
            hp.color = hd.color;
            // Builds the skill text as colored hero-name prefix, skill name, a closing "[-]" color
            // tag, a line break, then the skill description. It reads hp.id_Skill, so it must stay
            // after that field is set.
            hp.skillDesc = UIMethod.SetHeroNameColor(hero.ActorId) +
                ConfigsData.cfg_HeroSkill[hp.id_Skill].name + "：[-]\n" + ConfigsData.cfg_HeroSkill[hp.id_Skill].shuoming;
            hp.shouji_soundname = hd.shouji_soundname;
            hp.sound_Dead = hd.sound_Dead;
            hp.about = hd.about;
            hp.GiftID = hd.Gift;
            hp.camp = hd.camp;
            hp.sex = hd.sex;
            AddGift(hp);
            // Entries are keyed by the hero's Cid, so if heroList holds the same Cid twice, only
            // the later hero remains.
            _heros[hp.hero.Cid] = hp;
        }
    }
    /// <summary>
    /// Instance method that edits the static heros table. Dictionary.Remove on an absent cid just
    /// returns false. Slot entries whose heroCid names this hero are left as they are.
    /// </summary>
    public void DeleteHero(uint cid)
    {
        heros.Remove(cid);
    }
    /// <summary>
    /// Adds or replaces one hero in the static heros table with the same fill as InitHeroProperty,
    /// without clearing the other entries.
    /// </summary>
    public static void AddHero(Msg.Hero he)
    {
        HeroProperty hp = new HeroProperty();
        hp.hero = he;
        hp.slot = 0;
        hp.formatSlot = 0;
        hp.leader = 0;
        ConfigsData.Hero hd = ConfigsData.cfg_hero[he.ActorId];
        hp.con = UIMethod.Con(he.Lv, he.ActorId);
        hp.attack = UIMethod.Attack(he.Lv, he.ActorId);
        hp.phydef = UIMethod.Phydef(he.Lv, he.ActorId);
        hp.magdef = UIMethod.Magdef(he.Lv, he.ActorId);
        hp.str = UIMethod.Str(he.Lv, he.ActorId);
        hp.dex = UIMethod.Dex(he.Lv, he.ActorId);
        hp.inte = UIMethod.Int(he.Lv, he.ActorId);
        hp.hit = hd.hit;
        hp.rat = hd.rat;
        hp.cri = hd.cri;
        hp.criadd = hd.criadd;
        hp.res = hd.res;
        hp.blo = hd.blo;
        hp.pen = hd.pen;
        hp.cardName = hd.card;
        hp.iconName = hd.icon;
        hp.desc = hd.feature;
        hp.name = hd.name;
        hp.stype = hd.stype;
        hp.id_Skill = hd.id_Skill;
        hp.id_Pugong = hd.id_Pugong;
        hp.AttackType = hd.AttackType;
        hp.color = hd.color;
        // Unlike InitHeroProperty, the name and description here are joined with no line break
        // after the "[-]" tag.
        hp.skillDesc = UIMethod.SetHeroNameColor(he.ActorId) +
                ConfigsData.cfg_HeroSkill[hp.id_Skill].name + "：[-]" + ConfigsData.cfg_HeroSkill[hp.id_Skill].shuoming;
        hp.shouji_soundname = hd.shouji_soundname;
        hp.sound_Dead = hd.sound_Dead;
        hp.needLeader = hd.leader;
        hp.about = hd.about;
        hp.GiftID = hd.Gift;
        hp.camp = hd.camp;
        hp.sex = hd.sex;
        AddGift(hp);
        // Indexer assignment overwrites any entry with the same Cid, so adding a hero again
        // refreshes its stats.
        heros[hp.hero.Cid] = hp;
    }
    /// <summary>
    /// 初始化槽位装备和属性——算上词条和英雄加成
    /// </summary>
    public static void InitSlotProperty(Msg.HeroTeam ht, Dictionary<uint, SlotProperty> _slotProperty)
    {
        Debuger.Log("InitSlotProperty");
        // The table is rebuilt from scratch and keyed by slot number, not by hero. Slots whose
        // HeroId is 0 still get an entry.
        _slotProperty.Clear();
        foreach (Msg.TeamData td in ht.Team)
        {
            // Each slot's totals start from the SlotProperty defaults and are summed from three
            // sources in turn: refine lines, base item stats with strengthening, then the jewel
            // property.
            SlotProperty sp = new SlotProperty();
            sp.slot = td.Slot;
            sp.leader = td.Leader;
            sp.fightCapability = td.FightCapability;
            sp.heroCid = td.HeroId;
            sp.Lock = td.Lock;
            foreach (Msg.EqSlot eq in td.Eq)
            {
                ConfigsData.ItemDateTxt itd = ConfigsData.GetItemData(eq.Eq.Id);
                // UIMethod.AddRefine turns the item's three refine fields into Refine entries.
                // Each entry adds its Value to one stat chosen by Type.
                foreach (Refine refine in UIMethod.AddRefine(eq.Eq.Refine1, eq.Eq.Refine2, eq.Eq.Refine3))
                {
                    // Type codes 1 to 11 map in order to con, attack, phydef, magdef, hit, rat,
                    // cri, criadd, res, blo and pen. Any other code adds nothing.
                    if (refine.Type == 1)
                    {
                        sp.con += refine.Value;
                    }
                    else if (refine.Type == 2)
                    {
                        sp.attack += refine.Value;
                    }
                    else if (refine.Type == 3)
                    {
                        sp.phydef += refine.Value;
                    }
                    else if (refine.Type == 4)
                    {
                        sp.magdef += refine.Value;
                    }
                    else if (refine.Type == 5)
                    {
                        sp.hit += refine.Value;
                    }
                    else if (refine.Type == 6)
                    {
                        sp.rat += refine.Value;
                    }
                    else if (refine.Type == 7)
                    {
                        sp.cri += refine.Value;
                    }
                    else if (refine.Type == 8)
                    {
                        sp.criadd += refine.Value;
                    }
                    else if (refine.Type == 9)
                    {
                        sp.res += refine.Value;
                    }
                    else if (refine.Type == 10)
                    {
                        sp.blo += refine.Value;
                    }
                    else if (refine.Type == 11)
                    {
                        sp.pen += refine.Value;
                    }

                }
                // A base stat and its strengthening bonus are added only when the item defines
                // that stat, so Strent raises just the stats the item carries. Example: Attack
                // 100, Strent 5, item level 4 adds 100 + 5 × 4 = 120 to attack, while a zero
                // Phydef adds nothing even with Strent 5.
                if (itd.Con != 0)
                {
                    sp.con += itd.Con + itd.Strent * eq.Eq.Lv;
                }
                if (itd.Attack != 0)
                {
                    sp.attack += itd.Attack + itd.Strent * eq.Eq.Lv;
                }
                if (itd.Phydef != 0)
                {
                    sp.phydef += itd.Phydef + itd.Strent * eq.Eq.Lv;
                }
                if (itd.Magdef != 0)
                {
                    sp.magdef += itd.Magdef + itd.Strent * eq.Eq.Lv;
                }
                if (itd.Hit != 0)
                {
                    sp.hit += itd.Hit + itd.Strent * eq.Eq.Lv;
                }
                if (itd.Rat != 0)
                {
                    sp.rat += itd.Rat + itd.Strent * eq.Eq.Lv;
                }
                if (itd.Cri != 0)
                {
                    sp.cri += itd.Cri + itd.Strent * eq.Eq.Lv;
                }
                if (itd.Criadd != 0)
                {
                    sp.criadd += itd.Criadd + itd.Strent * eq.Eq.Lv;
                }
                if (itd.Res != 0)
                {
                    sp.res += itd.Res + itd.Strent * eq.Eq.Lv;
                }
                if (itd.Blo != 0)
                {
                    sp.blo += itd.Blo + itd.Strent * eq.Eq.Lv;
                }
                if (itd.Pen != 0)
                {
                    sp.pen += itd.Pen + itd.Strent * eq.Eq.Lv;
                }
            }
            // Jewel stats are added once per slot after all equipment, with no nonzero check.
            Msg.Property p = td.Jewel.Property;
            sp.attack += p.Attack;
            sp.blo += p.Blo;
            sp.con += p.Con;
            sp.cri += p.Cri;
            sp.criadd += p.Criadd;
            sp.hit += p.Hit;
            sp.magdef += p.Magdef;
            sp.pen += p.Pen;
            sp.phydef += p.Phydef;
            sp.rat += p.Rat;
            sp.res += p.Res;
            // Stored under the slot number; a slot repeated in ht.Team overwrites the earlier
            // entry.
            _slotProperty[sp.slot] = sp;
        }
    }
    /// <summary>
    /// Fills a gift-bonus table keyed by hero Cid, not by slot, for every slot with a nonzero
    /// HeroId. The hero's gift is element [1] of the Giftteam found in cfg_Giftlist under its
    /// GiftID. Every td.HeroId must be a key of _heros, so InitHeroProperty has to fill that table
    /// first.
    /// </summary>
    public static void InitSlotGift(Msg.HeroTeam ht, Dictionary<uint, HeroProperty> _heros, Dictionary<uint, SlotProperty> _slotProperty)
    {

        _slotProperty.Clear();
        foreach (Msg.TeamData td in ht.Team)
        {
            if (td.HeroId != 0)
            {
                SlotProperty sp = new SlotProperty() ;
                sp.heroCid = td.HeroId;
                // _heros is a Dictionary, so a HeroId that is not a key in it throws
                // KeyNotFoundException here.
                ConfigsData.GiftTeam gt = ConfigsData.cfg_Giftlist[_heros[td.HeroId].GiftID].Giftteam[1];
                // The bonus needs hero color at least 2 and a nonzero gift id. Otherwise the hero
                // still gets an entry, but with the default stats of a new SlotProperty.
                if (_heros[td.HeroId].color >= 2 && gt.Gift_id !=0)
                {
                    foreach (Msg.EqSlot eq in td.Eq)
                    {
                        // Only equipment whose slot number appears in the gift's Target list
                        // counts; eq.Slot is cast to int to match that list.
                        if (ConfigsData.cfg_Gift[gt.Gift_id].Target.Contains((int)eq.Slot))
                        {
                            // The config value is a percentage: a value of 20 gives f = 0.2.
                            float f = ConfigsData.cfg_Gift[gt.Gift_id].I_baifangshishu * 0.01f;
                            ConfigsData.ItemDateTxt itd = ConfigsData.GetItemData(eq.Eq.Id);
                            foreach (Refine refine in UIMethod.AddRefine(eq.Eq.Refine1, eq.Eq.Refine2, eq.Eq.Refine3))
                            {
                                // Refine lines count at the same fraction f as the base stats
                                // below.
                                if (refine.Type == 1)
                                {
                                    sp.con += refine.Value * f;
                                }
                                else if (refine.Type == 2)
                                {
                                    sp.attack += refine.Value * f;
                                }
                                else if (refine.Type == 3)
                                {
                                    sp.phydef += refine.Value * f;
                                }
                                else if (refine.Type == 4)
                                {
                                    sp.magdef += refine.Value * f;
                                }
                                else if (refine.Type == 5)
                                {
                                    sp.hit += refine.Value * f;
                                }
                                else if (refine.Type == 6)
                                {
                                    sp.rat += refine.Value * f;
                                }
                                else if (refine.Type == 7)
                                {
                                    sp.cri += refine.Value * f;
                                }
                                else if (refine.Type == 8)
                                {
                                    sp.criadd += refine.Value * f;
                                }
                                else if (refine.Type == 9)
                                {
                                    sp.res += refine.Value * f;
                                }
                                else if (refine.Type == 10)
                                {
                                    sp.blo += refine.Value * f;
                                }
                                else if (refine.Type == 11)
                                {
                                    sp.pen += refine.Value * f;
                                }

                            }
                            if (itd.Con != 0)
                            {
                                // Same sums as InitSlotProperty, scaled by f. Example: Attack 100,
                                // Strent 5, level 4 with f = 0.2 adds (100 + 20) × 0.2 = 24 to
                                // attack.
                                sp.con += (itd.Con + itd.Strent * eq.Eq.Lv) * f;
                            }
                            if (itd.Attack != 0)
                            {
                                sp.attack += (itd.Attack + itd.Strent * eq.Eq.Lv) * f;
                            }
                            if (itd.Phydef != 0)
                            {
                                sp.phydef += (itd.Phydef + itd.Strent * eq.Eq.Lv) * f;
                            }
                            if (itd.Magdef != 0)
                            {
                                sp.magdef += (itd.Magdef + itd.Strent * eq.Eq.Lv) * f;
                            }
                            if (itd.Hit != 0)
                            {
                                sp.hit += (itd.Hit + itd.Strent * eq.Eq.Lv) * f;
                            }
                            if (itd.Rat != 0)
                            {
                                sp.rat += (itd.Rat + itd.Strent * eq.Eq.Lv) * f;
                            }
                            if (itd.Cri != 0)
                            {
                                sp.cri += (itd.Cri + itd.Strent * eq.Eq.Lv) * f;
                            }
                            if (itd.Criadd != 0)
                            {
                                sp.criadd += (itd.Criadd + itd.Strent * eq.Eq.Lv) * f;
                            }
                            if (itd.Res != 0)
                            {
                                sp.res += (itd.Res + itd.Strent * eq.Eq.Lv) * f;
                            }
                            if (itd.Blo != 0)
                            {
                                sp.blo += (itd.Blo + itd.Strent * eq.Eq.Lv) * f;
                            }
                            if (itd.Pen != 0)
                            {
                                sp.pen += (itd.Pen + itd.Strent * eq.Eq.Lv) * f;
                            }
                        }
                    }
                }
                // Keyed by hero Cid, which is the key GetHeroPro matches in its gift loop.
                _slotProperty[td.HeroId] = sp;
            }
        }
    }
    /// <summary>
    /// Computes the same gift bonus as InitSlotGift for one team entry and returns it instead of
    /// storing it. It returns null when HeroId is 0, the hero's color is below 2 or the gift id is
    /// 0, so callers must handle null. heroCid is not set on the result.
    /// </summary>
    public static SlotProperty SlotGift(Msg.TeamData td, Dictionary<uint, HeroProperty> _heros)
    {
        SlotProperty sp = null;
        if (td.HeroId != 0)
        {
            // td.HeroId must be a key of _heros, as in InitSlotGift.
            ConfigsData.GiftTeam gt = ConfigsData.cfg_Giftlist[_heros[td.HeroId].GiftID].Giftteam[1];
            if (_heros[td.HeroId].color >= 2 && gt.Gift_id != 0)
            {
                sp = new SlotProperty();
                foreach (Msg.EqSlot eq in td.Eq)
                {
                    if (ConfigsData.cfg_Gift[gt.Gift_id].Target.Contains((int)eq.Slot))
                    {
                        float f = ConfigsData.cfg_Gift[gt.Gift_id].I_baifangshishu * 0.01f;
                        ConfigsData.ItemDateTxt itd = ConfigsData.GetItemData(eq.Eq.Id);
                        foreach (Refine refine in UIMethod.AddRefine(eq.Eq.Refine1, eq.Eq.Refine2, eq.Eq.Refine3))
                        {
                            if (refine.Type == 1)
                            {
                                sp.con += refine.Value * f;
                            }
                            else if (refine.Type == 2)
                            {
                                sp.attack += refine.Value * f;
                            }
                            else if (refine.Type == 3)
                            {
                                sp.phydef += refine.Value * f;
                            }
                            else if (refine.Type == 4)
                            {
                                sp.magdef += refine.Value * f;
                            }
                            else if (refine.Type == 5)
                            {
                                sp.hit += refine.Value * f;
                            }
                            else if (refine.Type == 6)
                            {
                                sp.rat += refine.Value * f;
                            }
                            else if (refine.Type == 7)
                            {
                                sp.cri += refine.Value * f;
                            }
                            else if (refine.Type == 8)
                            {
                                sp.criadd += refine.Value * f;
                            }
                            else if (refine.Type == 9)
                            {
                                sp.res += refine.Value * f;
                            }
                            else if (refine.Type == 10)
                            {
                                sp.blo += refine.Value * f;
                            }
                            else if (refine.Type == 11)
                            {
                                sp.pen += refine.Value * f;
                            }

                        }
                        if (itd.Con != 0)
                        {
                            sp.con += (itd.Con + itd.Strent * eq.Eq.Lv) * f;
                        }
                        if (itd.Attack != 0)
                        {
                            sp.attack += (itd.Attack + itd.Strent * eq.Eq.Lv) * f;
                        }
                        if (itd.Phydef != 0)
                        {
                            sp.phydef += (itd.Phydef + itd.Strent * eq.Eq.Lv) * f;
                        }
                        if (itd.Magdef != 0)
                        {
                            sp.magdef += (itd.Magdef + itd.Strent * eq.Eq.Lv) * f;
                        }
                        if (itd.Hit != 0)
                        {
                            sp.hit += (itd.Hit + itd.Strent * eq.Eq.Lv) * f;
                        }
                        if (itd.Rat != 0)
                        {
                            sp.rat += (itd.Rat + itd.Strent * eq.Eq.Lv) * f;
                        }
                        if (itd.Cri != 0)
                        {
                            sp.cri += (itd.Cri + itd.Strent * eq.Eq.Lv) * f;
                        }
                        if (itd.Criadd != 0)
                        {
                            sp.criadd += (itd.Criadd + itd.Strent * eq.Eq.Lv) * f;
                        }
                        if (itd.Res != 0)
                        {
                            sp.res += (itd.Res + itd.Strent * eq.Eq.Lv) * f;
                        }
                        if (itd.Blo != 0)
                        {
                            sp.blo += (itd.Blo + itd.Strent * eq.Eq.Lv) * f;
                        }
                        if (itd.Pen != 0)
                        {
                            sp.pen += (itd.Pen + itd.Strent * eq.Eq.Lv) * f;
                        }
                    }
                }
            }
        }
        return sp;
    }
    /// <summary>
    /// Applies a partial team message to the static slotProperty entry for td.Slot, reading each
    /// part only when its has-flag is set. Equipment base stats are added onto the entry's existing
    /// totals without resetting them. The entry for td.Slot must already exist, because the indexer
    /// reads throw KeyNotFoundException otherwise.
    /// </summary>
    public static void ChangeSlotPro(Msg.TeamData td)
    {
        if (td.hasEq)
        {
            foreach (Msg.EqSlot eq in td.Eq)
            {
                // Equipment positions with item id 0 are skipped.
                if (eq.Eq.Id != 0)
                {
                    ConfigsData.ItemDateTxt itd = ConfigsData.GetItemData(eq.Eq.Id);
                    // Every nonzero base stat is counted. Refines and jewels are not added here,
                    // unlike in InitSlotProperty.
                    if (itd.Con != 0)
                    {
                        slotProperty[td.Slot].con += itd.Con + itd.Strent * eq.Eq.Lv;
                    }
                    if (itd.Attack != 0)
                    {
                        slotProperty[td.Slot].attack += itd.Attack + itd.Strent * eq.Eq.Lv;
                    }
                    if (itd.Phydef != 0)
                    {
                        slotProperty[td.Slot].phydef += itd.Phydef + itd.Strent * eq.Eq.Lv; ;
                    }
                    if (itd.Magdef != 0)
                    {
                        slotProperty[td.Slot].magdef += itd.Magdef + itd.Strent * eq.Eq.Lv;
                    }
                    if (itd.Hit != 0)
                    {
                        slotProperty[td.Slot].hit += itd.Hit + itd.Strent * eq.Eq.Lv;
                    }
                    if (itd.Rat != 0)
                    {
                        slotProperty[td.Slot].rat += itd.Rat + itd.Strent * eq.Eq.Lv;
                    }
                    if (itd.Cri != 0)
                    {
                        slotProperty[td.Slot].cri += itd.Cri + itd.Strent * eq.Eq.Lv;
                    }
                    if (itd.Criadd != 0)
                    {
                        slotProperty[td.Slot].criadd += itd.Criadd + itd.Strent * eq.Eq.Lv;
                    }
                    if (itd.Res != 0)
                    {
                        slotProperty[td.Slot].res += itd.Res + itd.Strent * eq.Eq.Lv;
                    }
                    if (itd.Blo != 0)
                    {
                        slotProperty[td.Slot].blo += itd.Blo + itd.Strent * eq.Eq.Lv;
                    }
                    if (itd.Pen != 0)
                    {
                        slotProperty[td.Slot].pen += itd.Pen + itd.Strent * eq.Eq.Lv;
                    }
                }
            }

        }
        // Fight capability, hero and leader are replaced, not summed, and only when the message
        // carries them.
        if (td.hasFightCapability)
        {
            slotProperty[td.Slot].fightCapability = td.FightCapability;
        }
        if (td.hasHeroId)
        {
            slotProperty[td.Slot].heroCid = td.HeroId;
        }
        if (td.hasLeader)
        {
            slotProperty[td.Slot].leader = td.Leader;
        }
    }
    /// <summary>
    /// Runs the merge on the static hero, slot and gift tables.
    /// </summary>
    public static HeroProperty GetHeroPro(uint cid)
    {
        return GetHeroPro(cid, heros, slotProperty, slotGiftProperty);
    }
    /// <summary>
    /// Returns a new HeroProperty, so the stored base entry is never changed by the merge. cid must
    /// be a key of _heros. A hero that no slot names keeps its base combat stats plus any gift
    /// bonus, with slot and leader left at 0.
    /// </summary>
    public static HeroProperty GetHeroPro(uint cid, Dictionary<uint, HeroProperty> _heros, Dictionary<uint, SlotProperty> _slotProperty,
        Dictionary<uint, SlotProperty> _slotGiftProperty)
    {
        // Copies base fields field by field into real_hp; leader, slot and formatSlot are reset to
        // 0 and filled only by a slot match below.
        HeroProperty hero_pro = _heros[cid];
        HeroProperty real_hp = new HeroProperty();
        real_hp.str = hero_pro.str;
        real_hp.dex = hero_pro.dex;
        real_hp.inte = hero_pro.inte;
        real_hp.attack = hero_pro.attack;
        real_hp.blo = hero_pro.blo;
        real_hp.con = hero_pro.con;
        real_hp.cri = hero_pro.cri;
        real_hp.criadd = hero_pro.criadd;
        real_hp.hit = hero_pro.hit;
        real_hp.magdef = hero_pro.magdef;
        real_hp.pen = hero_pro.pen;
        real_hp.phydef = hero_pro.phydef;
        real_hp.rat = hero_pro.rat;
        real_hp.res = hero_pro.res;
        real_hp.hero = hero_pro.hero;
        real_hp.leader = 0;
        real_hp.formatSlot = 0;
        real_hp.AttackType = hero_pro.AttackType;
        real_hp.stype = hero_pro.stype;
        real_hp.slot = 0;
        real_hp.desc = hero_pro.desc;
        real_hp.iconName = hero_pro.iconName;
        real_hp.id_Skill = hero_pro.id_Skill;
        real_hp.id_Pugong = hero_pro.id_Pugong;
        real_hp.shouji_soundname = hero_pro.shouji_soundname;
        real_hp.sound_Dead = hero_pro.sound_Dead;
        real_hp.name = hero_pro.name;
        real_hp.cardName = hero_pro.cardName;
        real_hp.color = hero_pro.color;
        real_hp.needLeader = hero_pro.needLeader;
        real_hp.skillDesc = hero_pro.skillDesc;
        real_hp.GiftID = hero_pro.GiftID;
        real_hp.camp = hero_pro.camp;
        real_hp.sex = hero_pro.sex;
        foreach (KeyValuePair<uint, SlotProperty> value in _slotProperty)
        {
            if (value.Value.heroCid == cid)
            {
                Property pJ = new Property();
                Property wDH = new Property();
                // Example: base attack 200 and slot attack 120 give 320 here; a gift entry with
                // attack 24 later raises it to 344.
                real_hp.attack = hero_pro.attack + value.Value.attack + pJ.Attack + wDH.Attack;
                real_hp.blo = hero_pro.blo + value.Value.blo + pJ.Blo + wDH.Blo;
                real_hp.con = hero_pro.con + value.Value.con + pJ.Con + wDH.Con;
                real_hp.cri = hero_pro.cri + value.Value.cri + pJ.Cri + wDH.Cri;
                real_hp.criadd = hero_pro.criadd + value.Value.criadd + pJ.Criadd + wDH.Criadd;
                real_hp.hit = hero_pro.hit + value.Value.hit + pJ.Hit + wDH.Hit;
                real_hp.magdef = hero_pro.magdef + value.Value.magdef + pJ.Magdef + wDH.Magdef;
                real_hp.pen = hero_pro.pen + value.Value.pen + pJ.Pen + wDH.Pen;
                real_hp.phydef = hero_pro.phydef + value.Value.phydef + pJ.Phydef + wDH.Phydef;
                real_hp.rat = hero_pro.rat + value.Value.rat + pJ.Rat + wDH.Rat;
                real_hp.res = hero_pro.res + value.Value.res + pJ.Res + wDH.Res;
                real_hp.leader = value.Value.leader;
                real_hp.slot = value.Value.slot;
                // Stops at the first slot whose heroCid is cid, so a hero named in two slots gets
                // only one slot's totals.
                break;
            }
        }
        // Gift bonuses are added to the values merged above, so they stack on the slot totals.
        // Keys are unique, so at most one entry matches.
        foreach (KeyValuePair<uint, SlotProperty> value in _slotGiftProperty)
        {
            if (value.Key == cid)
            {
                real_hp.attack = real_hp.attack + value.Value.attack;
                real_hp.blo = real_hp.blo + value.Value.blo;
                real_hp.con = real_hp.con +  value.Value.con;
                real_hp.cri = real_hp.cri +  value.Value.cri;
                real_hp.criadd = real_hp.criadd +  value.Value.criadd;
                real_hp.hit = real_hp.hit +  value.Value.hit;
                real_hp.magdef = real_hp.magdef + value.Value.magdef;
                real_hp.pen = real_hp.pen +  value.Value.pen;
                real_hp.phydef = real_hp.phydef + value.Value.phydef;
                real_hp.rat = real_hp.rat +  value.Value.rat;
                real_hp.res = real_hp.res + value.Value.res;
            }
        }
        return real_hp;
    }
    
    /// <summary>
    /// Returns merged copies for each formation position whose id is nonzero, in formation order.
    /// It reads UIGlobal.heroTeam, and every nonzero formation id must be a key of heros.
    /// </summary>
    public static List<HeroProperty> GetFormatHeros()
    {
        List<HeroProperty> herosList = new List<HeroProperty>();
        foreach (Msg.FormatSlot fs in UIGlobal.heroTeam.Formation.Slot)
        {
            if (fs.Id != 0 )
                {
                HeroProperty hp = GetHeroPro(fs.Id);
                heros[fs.Id].formatSlot = fs.Slot;
                // GetHeroPro resets formatSlot to 0 on its copy, so the position is set after the
                // call. The line before writes it into the stored hero as well, so later reads of
                // that entry see it.
                hp.formatSlot = fs.Slot;
                herosList.Add(hp);
            }
        }
        return herosList;
    }
    
    /// <summary>
    /// Computes formation heroes for any hero list and team without touching the static tables, by
    /// building local dictionaries and passing them down. InitHeroProperty must run before
    /// InitSlotGift, which reads each hero's GiftID and color from the hero table.
    /// </summary>
    public static List<HeroProperty> GetFormatHeros(List<Msg.Hero> hero, Msg.HeroTeam heroTeam)
    {
        // These locals shadow the static fields of the same names, so every use below, including
        // the formatSlot write, goes to the local tables.
        Dictionary<uint, HeroProperty> heros = new Dictionary<uint, HeroProperty>();
        Dictionary<uint, SlotProperty> slotProperty = new Dictionary<uint, SlotProperty>();
        Dictionary<uint, SlotProperty> slotGiftProperty = new Dictionary<uint, SlotProperty>();
        CHeroData.InitHeroProperty(hero, heros);
        CHeroData.InitSlotProperty(heroTeam, slotProperty);
        CHeroData.InitSlotGift(heroTeam, heros, slotGiftProperty);
        List<HeroProperty> herosList = new List<HeroProperty>();
        foreach (Msg.FormatSlot fs in heroTeam.Formation.Slot)
        {
            if (fs.Id != 0)
            {
                HeroProperty hp = GetHeroPro(fs.Id, heros, slotProperty, slotGiftProperty);
                heros[fs.Id].formatSlot = fs.Slot;
                hp.formatSlot = fs.Slot;
                herosList.Add(hp);
            }
        }
        return herosList;
    }
    public static void AddGift(HeroProperty hp)
    {
    }
}
