/*
 * Static helpers used by the game's UI screens, all reading configuration tables in ConfigsData
 * and live player state in UIGlobal. The helpers turn numeric config codes (quality, color, type)
 * into sprite names, texture paths and colored labels. They compute hero attributes and power
 * ratings from per-level growth values, and build reward lists scaled by level. Many small
 * predicates return whether a notification badge should show; aggregators such as TeamSign,
 * HasActivity and OpenServiceSign call them in a fixed order and stop at the first true result.
 * CloseAllUI and ResetLoing unwind the open-screen stack and the login state held in UIGlobal.
 */
using System.Collections.Generic;
using Config;

/// <summary>
/// Only static members, so it is never instantiated; every method reads shared globals, which must
/// already be filled from server messages before the badge predicates are called.
/// </summary>
public class UIMethod
{
    /// <summary>
    /// 英雄品质
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static string SetQualityIcon(uint quality)
    {
        // Unmatched codes (0 or anything above 12) fall through the switch and return the empty
        // string, so callers get no sprite rather than an exception.
        string icon = string.Empty;
        switch (quality)
        {
            case 1:
                icon = "ui_dw_xxjm_b";
                break;
            case 2:
                icon = "ui_dw_xxjm_a";
                break;
            case 3:
                icon = "ui_dw_xxjm_s";
                break;
            case 4:
                icon = "ui_dw_xxjm_ss";
                break;
            case 5:
                icon = "ui_dw_xxjm_sss";
                break;
            case 6:
                icon = "ui_dw_xxjm_cheng_04";
                break;
            case 7:
                icon = "ui_dw_xxjm_cheng_05";
                break;
            case 8:
                icon = "ui_dw_xxjm_cheng_06";
                break;
            case 9:
                icon = "ui_dw_xxjm_cheng_07";
                break;
            case 10:
                icon = "ui_dw_xxjm_cheng_08";
                break;
            case 11:
                icon = "ui_dw_xxjm_cheng_09";
                break;
            case 12:
                icon = "ui_dw_xxjm_cheng_10";
                break;
        }

        return icon;
    }

    /// <summary>
    /// 获取英雄星级
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static string SetHeroStar(uint quality)
    {
        string icon = string.Empty;
        // The star count cycles every three quality steps; for example quality 5 gives 5 % 3 = 2
        // and returns "2", while quality 6 gives 0 and returns "3".
        int star = (int)(quality) % 3;
        switch (star)
        {
            case 0:
                icon = "3";
                break;
            case 1:
                icon = "1";
                break;
            case 2:
                icon = "2";
                break;
        }
        return icon;
    }

    /// <summary>
    /// 获取英雄进阶等级图片
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static string SetHeroAdvancedLv(uint quality)
    {
        string icon = string.Empty;
        // Groups quality into tiers of three: 1–3 give tier 0, 4–6 tier 1, 7–9 tier 2 and 10–12
        // tier 3; quality 13 or more gives tier 4 or higher and returns the empty string.
        int lv = (int)(quality - 1) / 3;
        switch (lv)
        {
            case 0:
                icon = "ui_yxjj_dj_tie";
                break;
            case 1:
                icon = "ui_yxjj_dj_tong";
                break;
            case 2:
                icon = "ui_yxjj_dj_yin";
                break;
            case 3:
                icon = "ui_yxjj_dj_jin";
                break;
        }
        return icon;
    }

    /// <summary>
    /// 获取英雄进阶等级描述
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static string SetHeroAdvancedLvName(uint quality)
    {
        string icon = string.Empty;
        // Uses the same tier grouping as SetHeroAdvancedLv, so the name and the icon always agree
        // for a given quality.
        int lv = (int)(quality - 1) / 3;
        switch (lv)
        {
            case 0:
                // The first, second and fourth tiers get a color prefix from UIConstValue placed
                // before the text; the third tier has no prefix.
                icon = UIConstValue.Gray + "黑铁";
                break;
            case 1:
                icon = UIConstValue.Greed + "青铜";
                break;
            case 2:
                icon = "白银";
                break;
            case 3:
                icon = UIConstValue.Yellow + "黄金";
                break;
        }
        // Appends the star suffix using the same modulo rule as SetHeroStar; for example quality 5
        // gives tier (5-1)/3 = 1 and star 5 % 3 = 2, so the result is the second tier's prefixed
        // name followed by "+2".
        int star = (int)(quality) % 3;
        switch (star)
        {
            case 0:
                icon += "+3";
                break;
            case 1:
                icon += "+1";
                break;
            case 2:
                icon += "+2";
                break;
        }
        return icon;
    }

    /// <summary>
    /// 英雄品阶 图标 考评
    /// </summary>
    /// <param name="color"></param>
    /// <returns></returns>
    public static string SetHeroColorIcon(uint color = 1)
    {
        string icon = string.Empty;
        // The default parameter of 1 lets callers omit the color and still get the first frame;
        // codes outside 1–5 yield an empty string.
        switch (color)
        {
            case 1:
                icon = "ui_txk_k_bai";
                break;
            case 2:
                icon = "ui_txk_k_lv";
                break;
            case 3:
                icon = "ui_txk_k_lan";
                break;
            case 4:
                icon = "ui_txk_k_zi";
                break;
            case 5:
                icon = "ui_txk_k_cheng";
                break;
        }
        return icon;
    }

    /// <summary>
    /// 英雄技能
    /// </summary>
    /// <param name="color"></param>
    /// <returns></returns>
    public static string SetHeroSkillIcon(uint color)
    {
        string icon = string.Empty;
        switch (color)
        {
            // Only codes 2 and 3 get their own icon; every other code, including 0 and 1, falls to
            // the third icon through either the 4/5 case or the default.
            case 2:
                icon = "item_skill_01";
                break;
            case 3:
                icon = "item_skill_02";
                break;
            case 4:
            case 5:
                icon = "item_skill_03";
                break;
            default:
                icon = "item_skill_03";
                break;
        }
        return icon;
    }

    /// <summary>
    /// 英雄属性
    /// </summary>
    /// <param name="stype"></param>
    /// <returns></returns>
    public static string SetHeroStype(uint stype)
    {
        string st = string.Empty;
        // Codes 1–3 match the attribute type used in Attack's switch; any other code returns the
        // empty string.
        switch(stype)
        {
            case 1:
                st = "ui_yxpz_li";
                break;
            case 2:
                st = "ui_yxpz_min";
                break;
            case 3:
                st = "ui_yxpz_zhi";
                break;
        }
        return st;
    }

    /// <summary>
    /// 英雄力量
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="actorId"></param>
    /// <returns></returns>
    public static float Str(uint lv,uint actorId)
    {
        // Linear growth: the base value applies at level 1 and each further level adds addStr
        // once, e.g. str 10, addStr 2, lv 5 gives 10 + 2 × 4 = 18. The level is expected to be at
        // least 1; the indexer on cfg_hero must contain actorId.
        return ConfigsData.cfg_hero[actorId].str + ConfigsData.cfg_hero[actorId].addStr * (lv - 1);
    }

    /// <summary>
    /// 英雄智慧
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="actorId"></param>
    /// <returns></returns>
    public static float Int(uint lv, uint actorId)
    {
        // Same linear growth as Str, using the inte and addInt columns.
        return ConfigsData.cfg_hero[actorId].inte + ConfigsData.cfg_hero[actorId].addInt * (lv - 1);
    }

    /// <summary>
    /// 英雄敏捷
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="actorId"></param>
    /// <returns></returns>
    public static float Dex(uint lv, uint actorId)
    {
        // Same linear growth as Str, using the dex and addDex columns.
        return ConfigsData.cfg_hero[actorId].dex + ConfigsData.cfg_hero[actorId].addDex * (lv - 1);
    }

    /// <summary>
    /// 攻击力
    /// </summary>
    /// <returns></returns>
    public static float Attack(uint lv, uint actorId)
    {
        // Starts from base attack plus per-level growth, then adds a bonus from the hero's primary
        // attribute.
        float fAttack = ConfigsData.cfg_hero[actorId].attack + ConfigsData.cfg_hero[actorId].addAttack * (lv - 1);
        // The hero's stype picks which attribute feeds attack, and the same stype indexes
        // cfg_properties for the multiplier; stype 1 uses strength, 2 dexterity and 3
        // intelligence, and any other value adds no bonus.
        switch(ConfigsData.cfg_hero[actorId].stype)
        {
            case 1:
                fAttack += Str(lv, actorId) * ConfigsData.cfg_properties[ConfigsData.cfg_hero[actorId].stype].attack;
                break;
            case 2:
                fAttack += Dex(lv, actorId) * ConfigsData.cfg_properties[ConfigsData.cfg_hero[actorId].stype].attack;
                break;
            case 3:
                fAttack += Int(lv, actorId) * ConfigsData.cfg_properties[ConfigsData.cfg_hero[actorId].stype].attack;
                break;
        }
        return fAttack;
    }
    
    /// <summary>
    /// 生命值
    /// </summary>
    /// <returns></returns>
    public static float Con(uint lv, uint actorId)
    {
        float con = ConfigsData.cfg_hero[actorId].con + ConfigsData.cfg_hero[actorId].addCon * (lv - 1);
        // Unlike Attack, all three attributes contribute, each weighted by its own cfg_properties
        // row; dexterity is weighted by the ActorType.SPEED row.
        con += Str(lv, actorId) * ConfigsData.cfg_properties[(uint)ActorType.STR].con;
        con += Dex(lv, actorId) * ConfigsData.cfg_properties[(uint)ActorType.SPEED].con;
        con += Int(lv, actorId) * ConfigsData.cfg_properties[(uint)ActorType.INT].con;
        return con;
    }
    /// <summary>
    /// 护甲
    /// </summary>
    /// <returns></returns>
    public static float Phydef(uint lv, uint actorId)
    {
        // Same structure as Con: base plus growth, then each attribute times its properties row's
        // phydef factor.
        float phydef = ConfigsData.cfg_hero[actorId].phydef + (lv - 1) * ConfigsData.cfg_hero[actorId].addPhydef;
        phydef += Str(lv, actorId) * ConfigsData.cfg_properties[(uint)ActorType.STR].phydef;
        phydef += Dex(lv, actorId) * ConfigsData.cfg_properties[(uint)ActorType.SPEED].phydef;
        phydef += Int(lv, actorId) * ConfigsData.cfg_properties[(uint)ActorType.INT].phydef;
        return phydef;
    }
    /// <summary>
    /// 魔抗
    /// </summary>
    /// <returns></returns>
    public static float Magdef(uint lv, uint actorId)
    {
        // Same structure as Con, reading the Magdef factor from each properties row.
        float magdef = ConfigsData.cfg_hero[actorId].magdef + ConfigsData.cfg_hero[actorId].addMagdef * (lv - 1);
        magdef += Str(lv, actorId) * ConfigsData.cfg_properties[(uint)ActorType.STR].Magdef;
        magdef += Dex(lv, actorId) * ConfigsData.cfg_properties[(uint)ActorType.SPEED].Magdef;
        magdef += Int(lv, actorId) * ConfigsData.cfg_properties[(uint)ActorType.INT].Magdef;
        return magdef;
    }

    /// <summary>
    /// 战力计算
    /// </summary>
    /// <returns></returns>
    public static float Power(uint lv, uint actorId)
    {
        // Combines the derived stats with fixed weights: health ×1, attack ×10, each defense ×5.
        // For example Con 1000, Attack 100, Phydef 50, Magdef 40 gives 1000 + 1000 + 250 + 200 =
        // 2450 before the secondary stats are added.
        float fight = 0;
        fight += Con(lv, actorId) * 1;
        fight += Attack(lv, actorId) * 10;
        fight += Phydef(lv, actorId) * 5;
        fight += Magdef(lv, actorId) * 5;

        // Secondary stats come straight from the hero config row without level growth; hit is
        // weighted 1.5 and the other four 15 each.
        fight += ConfigsData.cfg_hero[actorId].hit * 1.5f;
        fight += ConfigsData.cfg_hero[actorId].rat * 15;
        fight += ConfigsData.cfg_hero[actorId].cri * 15;
        fight += ConfigsData.cfg_hero[actorId].res * 15;
        fight += ConfigsData.cfg_hero[actorId].blo * 15;
        return fight;
    }

    /// <summary>
    /// 获取Tips
    /// </summary>
    /// <returns></returns>
    public static string Tips(uint id)
    {
        // Returns the text stored under cncontent for the id; an id absent from cfg_boxTip makes
        // the indexer fail.
        return ConfigsData.cfg_boxTip[id].cncontent;
    }

    /// <summary>
    /// 获取Item 底图
    /// </summary>
    /// <returns></returns>
    public static string SetItemColorIcon(uint color)
    {
        string icon = string.Empty;
        // Unlike the hero frames, this mapping also covers code 0; codes above 5 return the empty
        // string.
        switch (color)
        {
            case 0:
                icon = "ui_bb_tbk_hui";
                break;
            case 1:
                icon = "ui_bb_tbk_bai";
                break;
            case 2:
                icon = "ui_bb_tbk_lv";
                break;
            case 3:
                icon = "ui_bb_tbk_lan";
                break;
            case 4:
                icon = "ui_bb_tbk_zi";
                break;
            case 5:
                icon = "ui_bb_tbk_cheng";
                break;
        }
        return icon;
    }

    /// <summary>
    /// 统率
    /// </summary>
    /// <returns></returns>
    public static uint CurrentLeadership()
    {
        // Sums the leadership cost of every hero placed in the team; empty slots (HeroId 0) add
        // nothing.
        uint leader = 0;
        foreach (Msg.TeamData data in UIGlobal.heroTeam.Team)
        {
            if (data.HeroId != 0)
            {
                // Team slots store the hero's instance id (Cid), so the owned-hero dictionary is
                // scanned for the entry whose Cid matches; a slot whose hero is not found
                // contributes nothing.
                foreach(KeyValuePair<uint,HeroProperty> key in CHeroData.heros)
                {
                    if(key.Value.hero.Cid == data.HeroId)
                    {
                        leader += key.Value.needLeader;
                        // Stops scanning after the first match so each slot is counted at most
                        // once.
                        break;
                    }
                }
            }
        }
        return leader;
    }

    public static bool SearchAtlas(UIAtlas atlas, string spName)
    {
        // Linear scan of the atlas's sprite list; returns true on the first sprite whose name
        // equals spName exactly.
        bool sign = false;
        foreach (UISpriteData sp in atlas.spriteList)
        {
            if (sp.name == spName)
            {
                sign = true;
                break;
            }
        }
        return sign;
    }

    public static UIAtlas SearchAtlas(UIAtlas[] atlas, string spName)
    {
        UIAtlas rAtlas = null;
        // The break only leaves the inner loop, so scanning continues through later atlases and,
        // if several hold the sprite, the last one in array order is returned; null means no atlas
        // has it.
        foreach (UIAtlas a in atlas)
        {
            foreach (UISpriteData sp in a.spriteList)
            {
                if (sp.name == spName)
                {
                    rAtlas = a;
                    break;
                }
            }
        }
        return rAtlas;
    }

    /// <summary>
    /// Same search as the array overload over a List, with the same last-match result and null when
    /// nothing matches.
    /// </summary>
    public static UIAtlas SearchAtlas(List<UIAtlas> atlas, string spName)
    {
        UIAtlas rAtlas = null;
        foreach (UIAtlas a in atlas)
        {
            foreach (UISpriteData sp in a.spriteList)
            {
                if (sp.name == spName)
                {
                    rAtlas = a;
                    break;
                }
            }
        }
        return rAtlas;
    }

    public static UnityEngine.Texture SearchHeroTexture(uint heroId)
    {
        UnityEngine.Texture tex = null;
        // Resources.Load is called once to test existence (a Unity object converts to false when
        // missing) and again to fetch the texture, so a present asset is loaded twice.
        if (UnityEngine.Resources.Load("Texture/Hero/" + ConfigsData.cfg_hero[heroId].card, typeof(UnityEngine.Texture)))
        {
            tex = UnityEngine.Resources.Load("Texture/Hero/" + ConfigsData.cfg_hero[heroId].card, typeof(UnityEngine.Texture)) as UnityEngine.Texture;
        }
        else
        {
            // When the hero's card texture is missing, a fixed default hero texture from the same
            // folder is returned instead.
            tex = UnityEngine.Resources.Load("Texture/Hero/hero_nvjing_09", typeof(UnityEngine.Texture)) as UnityEngine.Texture;
        }
        return tex;
    }

    public static UnityEngine.Texture SearchHeroTexture(string picName)
    {
        // Same existence test and fallback as the id overload, but takes the file name directly
        // instead of reading it from cfg_hero.
        UnityEngine.Texture tex =(UnityEngine.Resources.Load("Texture/Hero/" + picName, typeof(UnityEngine.Texture))) ? (UnityEngine.Resources.Load("Texture/Hero/" + picName, typeof(UnityEngine.Texture))as UnityEngine.Texture) :(UnityEngine.Resources.Load("Texture/Hero/hero_nvjing_09", typeof(UnityEngine.Texture))as UnityEngine.Texture);
        return tex;
    }

    /// <summary>
    /// Looks up the hero's bg column under the herobackground folder and falls back to a fixed
    /// background when absent.
    /// </summary>
    public static UnityEngine.Texture SearchHeroBGTexture(uint heroId)
    {
        UnityEngine.Texture tex = null;
        if (UnityEngine.Resources.Load("Texture/herobackground/" + ConfigsData.cfg_hero[heroId].bg, typeof(UnityEngine.Texture)))
        {
            tex = UnityEngine.Resources.Load("Texture/herobackground/" + ConfigsData.cfg_hero[heroId].bg, typeof(UnityEngine.Texture)) as UnityEngine.Texture;
        }
        else
        {
            tex = UnityEngine.Resources.Load("Texture/herobackground/herobg_chengbao_08", typeof(UnityEngine.Texture)) as UnityEngine.Texture;
        }
        return tex;
    }

    /// <summary>
    /// Reads the chapter's card column from cfg_FB_Chapter and falls back to a fixed mini-map
    /// texture in the same folder.
    /// </summary>
    public static UnityEngine.Texture SearchChapterMiniMapTexture(uint ChapterId)
    {
        UnityEngine.Texture tex = null;
        if (UnityEngine.Resources.Load("Texture/miniMap/" + ConfigsData.cfg_FB_Chapter[ChapterId].card, typeof(UnityEngine.Texture)))
        {
            tex = UnityEngine.Resources.Load("Texture/miniMap/" + ConfigsData.cfg_FB_Chapter[ChapterId].card, typeof(UnityEngine.Texture)) as UnityEngine.Texture;
        }
        else
        {
            tex = UnityEngine.Resources.Load("Texture/miniMap/minimap_chuanbo_06", typeof(UnityEngine.Texture)) as UnityEngine.Texture;
        }
        return tex;
    }

    //关卡战斗图加载
    public static UnityEngine.Texture SearchCityTexture(uint cityId)
    {
        // Reads cityIcon from cfg_city under the City folder, falling back to a fixed city texture
        // when missing.
        UnityEngine.Texture tex = null;
        if (UnityEngine.Resources.Load("Texture/City/" + ConfigsData.cfg_city[cityId].cityIcon, typeof(UnityEngine.Texture)))
        {
            tex = UnityEngine.Resources.Load("Texture/City/" + ConfigsData.cfg_city[cityId].cityIcon, typeof(UnityEngine.Texture)) as UnityEngine.Texture;
        }
        else
        {
            tex = UnityEngine.Resources.Load("Texture/City/item_chengzhen_02", typeof(UnityEngine.Texture)) as UnityEngine.Texture;
        }
        return tex;
    }

    public static UnityEngine.Texture SetHeroColorTexture(uint heroId)
    {
        string path = "Texture/heroColor/";
        // Only colors 2–5 append a file name; for any other color the path stays the bare folder
        // name and there is no fallback texture.
        switch (ConfigsData.cfg_hero[heroId].color)
        {
            case 2:
                path += "ui_kp_l";
                break;
            case 3:
                path += "ui_kp_ls";
                break;
            case 4:
                path += "ui_kp_z";
                break;
            case 5:
                path += "ui_kp_c";
                break;
        }
        // The as cast yields null if the loaded object is not a Texture.
        UnityEngine.Texture tex =UnityEngine.Resources.Load(path, typeof(UnityEngine.Texture))as UnityEngine.Texture;
        return tex;
    }

    public static UnityEngine.Texture SetHeroBgColorTexture(uint heroId)
    {
        string path = "Texture/herobackground/";
        // Same color-to-file pattern as SetHeroColorTexture but under the herobackground folder;
        // colors outside 2–5 append nothing.
        switch (ConfigsData.cfg_hero[heroId].color)
        {
            case 2:
                path += "herobg_lv_01";
                break;
            case 3:
                path += "herobg_lan_02";
                break;
            case 4:
                path += "herobg_zi_03";
                break;
            case 5:
                path += "herobg_cheng_04";
                break;
        }
        UnityEngine.Texture tex = UnityEngine.Resources.Load(path, typeof(UnityEngine.Texture)) as UnityEngine.Texture;
        return tex;
    }

    public static UnityEngine.GameObject InsHeroModel(uint heroId)
    {
        UnityEngine.GameObject model = null;
        // Builds the path from the hero's card name, the same key the hero texture uses, so the
        // model and portrait share naming.
        string path = "Holy/" + ConfigsData.cfg_hero[heroId].card;
        model = UnityEngine.Resources.Load(path, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
        // A missing prefab falls back to a default model; the result is the loaded asset itself
        // and is not instantiated here.
        if(model == null)
        {
            model = UnityEngine.Resources.Load("Holy/hero_nvjing_09", typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
        }
        return model;
    }

    public static UnityEngine.GameObject InsHeroModel(string name)
    {
        UnityEngine.GameObject model = null;
        string path = "Holy/" + name;
        // Same load and fallback as the id overload, using a caller-supplied name.
        model = UnityEngine.Resources.Load(path, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
        if (model == null)
        {
            model = UnityEngine.Resources.Load("Holy/hero_nvjing_09", typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
        }
        return model;
    }

    public static string ItemStringColor(uint color)
    {
        string str = string.Empty;
        // Returns only the color-tag prefix for the item color; colors outside 1–5 give an empty
        // prefix.
        switch(color)
        {
            case 1:
                str = UIConstValue.White;
                break;
            case 2:
                str = UIConstValue.Greed;
                break;
            case 3:
                str = UIConstValue.Blue;
                break;
            case 4:
                str = UIConstValue.Purple;
                break;
            case 5:
                str = UIConstValue.Orange;
                break;
        }
        return str;
    }

    public static string SetHeroNameAndColor(uint heroId)
    {
        string str = string.Empty;
        switch (ConfigsData.cfg_hero[heroId].color)
        {
            case 1:
                // Wraps the hero name in its color tag and closes it with "[-]"; a hero color
                // outside 1–5 returns the empty string, not the plain name.
                str = UIConstValue.White + ConfigsData.cfg_hero[heroId].name + "[-]";
                break;
            case 2:
                str = UIConstValue.Greed + ConfigsData.cfg_hero[heroId].name + "[-]";
                break;
            case 3:
                str = UIConstValue.Blue + ConfigsData.cfg_hero[heroId].name + "[-]";
                break;
            case 4:
                str = UIConstValue.Purple + ConfigsData.cfg_hero[heroId].name + "[-]";
                break;
            case 5:
                str = UIConstValue.Orange + ConfigsData.cfg_hero[heroId].name + "[-]";
                break;
        }
        return str;
    }

    public static string SetHeroNameColor(uint heroId)
    {
        string str = string.Empty;
        // Same color mapping as SetHeroNameAndColor but returns the prefix alone so callers can
        // append their own text.
        switch (ConfigsData.cfg_hero[heroId].color)
        {
            case 1:
                str = UIConstValue.White;
                break;
            case 2:
                str = UIConstValue.Greed;
                break;
            case 3:
                str = UIConstValue.Blue;
                break;
            case 4:
                str = UIConstValue.Purple;
                break;
            case 5:
                str = UIConstValue.Orange;
                break;
        }
        return str;
    }

    public static string SetCampSpName(uint type)
    {
        string spName = string.Empty;
        // Only type 1 selects the first sprite; every other value, including 0, selects the
        // second.
        if (type == 1)
        {
            spName = "ui_kp_zy_lm";
        }
        else
        {
            spName = "ui_kp_zy_hd";
        }
        return spName;
    }

    public static string SetCampName(uint type)
    {
        string name = string.Empty;
        // The camp label comes from the localized UI text table; type 1 reads entry 52046, any
        // other type 52047.
        if (type == 1)
        {
            name = LoadUIText(52046);
        }
        else
        {
            name = LoadUIText(52047);
        }
        return name;
    }

    /// <summary>
    /// 设置英雄及装备属性图标
    /// </summary>
    /// <returns></returns>
    public static string SetHeroPropertyIcon(string property)
    {
        string icon = string.Empty;
        // Matches on the exact property label text; labels not listed return an empty sprite name.
        switch(property)
        {
            case "生命":
                icon = "ui_xxjm_tb_sm";
                break;
            case "攻击":
                icon = "ui_xxjm_tb_gj";
                break;
            case "物防":
                icon = "ui_xxjm_tb_wf";
                break;
            case "法防":
                icon = "ui_xxjm_tb_ff";
                break;
            case "格挡":
                icon = "ui_xxjm_tbgd";
                break;
            case "暴击":
                icon = "ui_xxjm_tb_bj";
                break;
            case "暴击伤害":
                icon = "ui_xxjm_tb_bs";
                break;
            case "命中":
                icon = "ui_xxjm_tb_mz";
                break;
            case "穿透":
                icon = "ui_xxjm_tb_ct";
                break;
            case "闪避":
                icon = "ui_xxjm_tb_sb";
                break;
            case "韧性":
                icon = "ui_xxjm_tb_rx";
                break;
        }
        return icon;
    }

    public static List<ConfigsData.TxtReward> GetReward(uint listId,RewardType type)
    {
        // Defaults to level 1 so challenge and compound rewards, and any failed lookup below,
        // scale from the first level.
        uint lv = 1;
        try
        {
            if (type == RewardType.OTHER)
            {
                // For OTHER rewards the level comes from the current dungeon section's sectionLv,
                // or 1 when no section is selected.
                lv = (UIGlobal.curSection != null) ? ConfigsData.cfg_FB_Section[UIGlobal.curSection.SectionId].sectionLv : 1;
            }
            else if (type == RewardType.HEROSROAD)
            {
                // For HEROSROAD rewards the level is that of the player's current floor in
                // cfg_herosRoad.
                lv = ConfigsData.cfg_herosRoad[UIGlobal.herosRoad.CurFloor].lv;
            }
        }
        catch (System.Exception e)
        {
            // A failed lookup (for example a missing config key) is only logged; lv keeps whatever
            // value it had, normally 1, and the rewards are still built.
            Debuger.Log("!!!!!!!!!!Err:" + e.ToString());
        }
        // Delegates to the explicit-level overload, which does the copying and scaling.
        return GetReward(listId, lv, type);
    }

    public static List<ConfigsData.TxtReward> GetReward(uint listId, uint lv, RewardType type)
    {
        // Always returns a new list; the caller may modify it freely.
        List<ConfigsData.TxtReward> rewards = new List<ConfigsData.TxtReward>();
        // A list id of 0 means no reward and returns the empty list without touching any table.
        if (listId == 0)
        {
            return rewards;
        }
        if (type == RewardType.OTHER)
        {
            // OTHER uses the Getcfg_Reward accessor, while the other three types index their
            // dictionaries directly and fail on a missing id.
            foreach (ConfigsData.TxtReward reg in ConfigsData.Getcfg_Reward(listId).rewards)
            {
                // Each config entry is copied into a new TxtReward because the scaling loop below
                // adds to num; changing the shared config objects would make rewards grow on every
                // call.
                ConfigsData.TxtReward reward = new ConfigsData.TxtReward();
                CopyReward(reg, reward);
                rewards.Add(reward);
            }
        }
        else if (type == RewardType.COMPOUND)
        {
            foreach (ConfigsData.TxtReward reg in ConfigsData.cfg_compoundReward[listId].rewards)
            {
                ConfigsData.TxtReward reward = new ConfigsData.TxtReward();
                CopyReward(reg, reward);
                rewards.Add(reward);
            }
        }
        else if (type == RewardType.CHALLENG)
        {
            foreach (ConfigsData.TxtReward reg in ConfigsData.cfg_challengReward[listId].rewards)
            {
                ConfigsData.TxtReward reward = new ConfigsData.TxtReward();
                CopyReward(reg, reward);
                rewards.Add(reward);
            }
        }
        else if (type == RewardType.HEROSROAD)
        {
            foreach (ConfigsData.TxtReward reg in ConfigsData.cfg_herosroadReward[listId].rewards)
            {
                ConfigsData.TxtReward reward = new ConfigsData.TxtReward();
                CopyReward(reg, reward);
                rewards.Add(reward);
            }
        }
        // addType selects the scaling rule: 0 and 2 keep num unchanged, 1 scales by the player's
        // level and 3 by the lv argument; other values are also left unchanged.
        foreach (ConfigsData.TxtReward reward in rewards)
        {
            switch (reward.addType)
            {
                case 0:
                    break;
                case 1:
                    // Adds addFactor for each level above 1, e.g. num 100, addFactor 5, player
                    // level 10 gives 100 + 9 × 5 = 145.
                    reward.num += (UIGlobal.playerdata.Lv - 1) * reward.addFactor;
                    break;
                case 2:
                    break;
                case 3:
                    // Same formula with the supplied level, e.g. num 50, addFactor 2, lv 4 gives
                    // 50 + 3 × 2 = 56.
                    reward.num += (lv - 1) * reward.addFactor;
                    break;
            }
        }
        return rewards;
    }

    /// <summary>
    /// Field-by-field copy into an existing object; it must list every TxtReward field the UI
    /// reads, since any field left out stays at the target's default.
    /// </summary>
    static void CopyReward(ConfigsData.TxtReward from, ConfigsData.TxtReward to)
    {
        to.addFactor = from.addFactor;
        to.addType = from.addType;
        to. broadcast = from. broadcast;
        to.desc = from.desc;
        to.itemId = from.itemId;
        to.itemType = from.itemType;
        to.num = from.num;
        to.showSlot = from.showSlot;
        to.teamReward = from.teamReward;
    }
    
    public static string SetNum(uint value)
    {
        string num = string.Empty;
        float floatNum = 0;

        // Values of 100,000,000 or more are shown in that unit; e.g. 123,456,789 / 100,000,000 =
        // 1.23456789, formatted as "1.23" plus the suffix.
        if (value >= 100000000)
        {
            floatNum = (float)value / 100000000.0f;
            // The "#.##" format drops trailing zeros, so an exact multiple shows as a whole number
            // such as "2".
            num = floatNum.ToString("#.##") + "亿";
        }
        else if (value >= 10000)
        {
            floatNum = (float)value / 10000.0f;
            // Values from 10,000 upward are shown in units of 10,000; e.g. 25,000 becomes "2.5"
            // plus the suffix.
            num = floatNum.ToString("#.##") + "万";
        }
        else
        {
            // Below 10,000 the plain integer is shown unchanged.
            num = value.ToString();
        }

        return num;
    }

    /// <summary>
    /// The four reward sources GetReward can read; only OTHER and HEROSROAD get a level from global
    /// state in the two-argument overload.
    /// </summary>
    public enum RewardType
    {
        CHALLENG,
        COMPOUND,
        HEROSROAD,
        OTHER,
    };
    
    /// <summary>
    /// Equipment badge: true if the slot can be evolved, has a refine row ready to open, or can be
    /// strengthened, checked in that order.
    /// </summary>
    public static bool Icon_Eq(Msg.EqSlot eqS)
    {
        if (Icon_EqEvolution(eqS))
        {
            return true;
        } 

        if(HasRefineOpen(eqS))
        {
            return true;
        }

        if(Icon_EqIntesify(eqS))
        {
            return true;
        }
        return false;
    }

    public static bool Icon_EqIntesify(Msg.EqSlot eqs)
    {
        // Below the feature's unlock level the shared showIntesifySign flag is cleared as a side
        // effect, so later checks also see the badge off.
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[2].lv)
        {
            UIState.showIntesifySign = false;
            return false;
        }

        // The badge is only considered while UIState.showIntesifySign is set by other screens;
        // equipment at or above the player's level never qualifies.
        if (UIState.showIntesifySign)
        {
            if (UIGlobal.playerdata.Lv > eqs.Eq.Lv)
            {
                uint color = 0;
                // The cost row is the one for the next level (Lv + 1), and the item's color picks
                // the column; the local named color holds that silver cost.
                switch (ConfigsData.GetItemData(eqs.Eq.Id).Color)
                {
                    case 1:
                        color = ConfigsData.cfg_IntesifyMoney[eqs.Eq.Lv + 1].color1;
                        break;
                    case 2:
                        color = ConfigsData.cfg_IntesifyMoney[eqs.Eq.Lv + 1].color2;
                        break;
                    case 3:
                        color = ConfigsData.cfg_IntesifyMoney[eqs.Eq.Lv + 1].color3;
                        break;
                    case 4:
                        color = ConfigsData.cfg_IntesifyMoney[eqs.Eq.Lv + 1].color4;
                        break;
                    case 5:
                        color = ConfigsData.cfg_IntesifyMoney[eqs.Eq.Lv + 1].color5;
                        break;
                }
                // Item colors outside 1–5 leave the cost at 0, so the silver check then passes for
                // any balance.
                if (color <= UIGlobal.playerdata.Silver)
                {
                    return true;
                }
                else 
                {
                    return false;
                }
            }
            else 
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public static bool Icon_EqEvolution(Msg.EqSlot eqS)
    {
        ConfigsData.ItemDateTxt tData = ConfigsData.GetItemData(eqS.Eq.Id);

        // Equipment below the evolve level cannot evolve, regardless of materials.
        if (eqS.Eq.Lv < tData.evolveLv)
        {
            return false;
        }

        // Every material row with a nonzero itemId must be satisfied; rows with itemId 0 are
        // treated as unused.
        foreach (ConfigsData.TxtItem tItem in tData.evolveItem)
        {
            if (tItem.itemId != 0)
            {
                bool isHave = false;
                foreach (Msg.Item stuff in UIGlobal.stuffData)
                {
                    // Each inventory stack with the matching id is checked on its own; if any
                    // single stack holds fewer than needed the method returns false, even when the
                    // stacks together would be enough.
                    if (stuff.ItemId == tItem.itemId)
                    {
                        isHave = true;

                        if (stuff.Num < tItem.itemNum)
                        {
                            return false;
                        }
                    }
                }
                // A required material with no stack in the inventory at all also fails the check.
                if (!isHave)
                {
                    return false;
                }
            }
        }

        return true;
    }

    public static bool HasRefineOpen(Msg.EqSlot eqS)
    {
        // Higher item colors unlock more refine rows: color 2 and up checks row 1, 3 and up also
        // row 2, 4 and up also row 3; any row ready to open returns true.
        if (ConfigsData.GetItemData(eqS.Eq.Id).Color >= 2 && HasRefineOpen(eqS.Eq.Refine1,eqS.Eq.Id))
        {
            return true;
        }

        if (ConfigsData.GetItemData(eqS.Eq.Id).Color >= 3 && HasRefineOpen(eqS.Eq.Refine2, eqS.Eq.Id))
        {
            return true;
        }

        if (ConfigsData.GetItemData(eqS.Eq.Id).Color >= 4 && HasRefineOpen(eqS.Eq.Refine3, eqS.Eq.Id))
        {
            return true;
        }
        return false;
    }

    public static bool HasRefineOpen(List<Msg.Refine> rf,uint eqId)
    {
        // A row is ready when it has no refine entries yet and the player has at least the first
        // silver cost listed for the item's color.
        if(rf.Count == 0 && UIGlobal.playerdata.Silver >= ConfigsData.cfg_openRefineProperty[ConfigsData.GetItemData(eqId).Color].silver[0])
        {
            return true;
        }
        return false;
    }

    public static bool Icon_JewelSlot(Msg.JewelSlot slot)
    {
        // An empty slot (Id 0) qualifies if the player owns any gem whose Sstype is 1, whatever
        // the slot's own type.
        if (slot.Id == 0)
        {
            foreach (Msg.Item jewel in UIGlobal.gemData)
            {
                if (ConfigsData.GetItemData(jewel.ItemId).Sstype == 1)
                {
                    return true;
                }
            }
        }
        else
        {
            foreach (Msg.Item jewel in UIGlobal.gemData)
            {
                // A filled slot qualifies only if some owned gem of the slot's type has a strictly
                // higher Quality than the inlaid gem.
                if (slot.Slot == ConfigsData.GetItemData(jewel.ItemId).Sstype && ConfigsData.GetItemData(jewel.ItemId).Quality > ConfigsData.GetItemData(slot.Id).Quality)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public static bool Icon_formatIntesify()
    {
        // Same gating pattern as Icon_EqIntesify: below unlock level entry 28 the shared flag is
        // cleared and false is returned.
        if (UIGlobal.playerdata.Lv < ConfigsData.cfg_openLv[28].lv)
        {
            UIState.showFormatIntesifySign = false;
            return false;
        }

        if (UIState.showFormatIntesifySign)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool Icon_GemCompound()
    {
        foreach (Msg.Item g in UIGlobal.gemData)
        {
            // Gem compounding needs at least three of one gem plus enough silver for that gem's
            // composeMoney.
            if (g.Num >= 3)
            {
                if (UIGlobal.playerdata.Silver >= ConfigsData.GetItemData(g.ItemId).composeMoney)
                {
                    return true;
                }
            }
        }

        // Any entry in colourfulGemDate alone is enough to show the badge, without a silver check.
        if(UIGlobal.colourfulGemDate.Count > 0)
        {
            return true;
        }

        return false;
    }

    public static bool Icon_stuffCompound()
    {
        foreach (Msg.Item m in UIGlobal.compStuffData)
        {
            // Each material's required count comes from its own composeValue rather than a fixed
            // three.
            if (m.Num >= ConfigsData.GetItemData(m.ItemId).composeValue)
            {
                if (UIGlobal.playerdata.Silver >= ConfigsData.GetItemData(m.ItemId).composeMoney)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public static bool Icon_Jewel(Msg.TeamData td)
    {
        // A missing team entry or missing jewel data means no badge rather than an exception.
        if (td == null || td.Jewel == null)
        {
            return false;
        }
        foreach (Msg.JewelSlot slot in td.Jewel.Slots)
        {
            // Unlike Icon_JewelSlot, an empty slot here requires a gem whose Sstype matches that
            // slot's type.
            if (slot.Id == 0)
            {
                foreach (Msg.Item jewel in UIGlobal.gemData)
                {
                    if (ConfigsData.GetItemData(jewel.ItemId).Sstype == slot.Slot)
                    {
                        return true;
                    }
                }
            }
            else
            {
                // A filled slot needs an owned gem of the same type with strictly higher Quality,
                // as in Icon_JewelSlot.
                foreach (Msg.Item jewel in UIGlobal.gemData)
                {
                    if (slot.Slot == ConfigsData.GetItemData(jewel.ItemId).Sstype &&
                        ConfigsData.GetItemData(jewel.ItemId).Quality > ConfigsData.GetItemData(slot.Id).Quality)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public static bool Icon_HeroAdvanced(Msg.Hero hero)
    {
        // Heroes already at UIConstValue.MaxQuality or above can never advance.
        if (ConfigsData.cfg_hero[hero.ActorId].quality >= UIConstValue.MaxQuality)
        {
            return false;
        }
        // Silver and hero level are checked before materials so the cheaper tests fail first.
        if (UIGlobal.playerdata.Silver < ConfigsData.cfg_hero[hero.ActorId].advanced_money)
        {
            return false;
        }
        if (hero.Lv < ConfigsData.cfg_hero[hero.ActorId].advanced_Lv)
        {
            return false;
        }
        // The required materials are listed on the hero's config row; rows with itemId 0 are
        // skipped.
        List<ConfigsData.TxtAdvanced_item> advancedItems = ConfigsData.cfg_hero[hero.ActorId].advanced_items;

        foreach (ConfigsData.TxtAdvanced_item tItem in advancedItems)
        {
            if (tItem.itemId != 0)
            {
                bool isHave = false;
                // Materials come from the general item inventory, not stuffData as in
                // Icon_EqEvolution; as there, any single short stack fails the check.
                foreach (Msg.Item stuff in UIGlobal.itemData.Items)
                {
                    if (stuff.ItemId == tItem.itemId)
                    {
                        isHave = true;

                        if (stuff.Num < tItem.itemNum)
                        {
                            return false;
                        }
                    }
                }
                if (!isHave)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public static uint GetBinary(uint value,int num)
    {
        byte a = 1;
        // Returns bit num of value counted from 1 at the lowest bit; e.g. value 5 (binary 101)
        // gives 1 for num 1 and 3 and 0 for num 2. C# keeps only the low five bits of a uint shift
        // count, so num 32 reads the top bit.
        uint lot = value>>(num - 1);
        if ((lot & a) == 0)
        {
            return 0;
        }
        return 1;
    }

    public static bool HasAdamWarCompound()
    {
        foreach (Msg.Item adamWarData in UIGlobal.adamWarData)
        {
            ConfigsData.ItemDateTxt data = ConfigsData.GetItemData(adamWarData.ItemId);
            bool hasHero = false;
            // A null hero list is replaced by an empty one, which changes global state; it lets
            // the loop below run when the player owns no heroes.
            if (UIGlobal.heroData.Hero == null)
            {
                UIGlobal.heroData.Hero = new List<Msg.Hero>();
            }
            foreach (Msg.Hero hero in UIGlobal.heroData.Hero)
            {
                // Compares hero types, not ids, so owning any hero of the same type as the
                // composed one counts as already having it.
                if (ConfigsData.cfg_hero[hero.ActorId].type == ConfigsData.cfg_hero[data.compose].type)
                {
                    hasHero = true;
                    break;
                }
            }
            // A badge shows when the player lacks that hero type and holds at least composeValue
            // pieces; the hero name is logged and the first match ends the scan.
            if (!hasHero && data.composeValue <= adamWarData.Num)
            {
                Debuger.Log(ConfigsData.cfg_hero[data.compose].name);
                return true;
            }
        }
        return false;
    }

    public static bool HasHeroBattle(Msg.TeamData teamData)
    {
        bool b = false;
        // Only an unlocked slot (Lock 1) with no hero assigned can take a new hero.
        if (teamData.Lock == 1 && teamData.HeroId == 0)
        {
            b = true;
        }
        if (b)
        {
            if (UIGlobal.heroData.Hero != null)
            {
                foreach (Msg.Hero hero in UIGlobal.heroData.Hero)
                {
                    // A hero is free when no team slot holds its Cid; if any owned hero is free
                    // the empty slot gets a badge.
                    bool sign = true;
                    foreach (Msg.TeamData tds in UIGlobal.heroTeam.Team)
                    {
                        if (hero.Cid == tds.HeroId)
                        {
                            sign = false;
                        }
                    }
                    if (sign)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public static bool TeamSign()
    {
        // Checks run in a fixed order — hero advancement, open slots, then per-member jewels and
        // equipment, then the formation flag — and the first hit returns true; the log lines show
        // which check fired.
        List<HeroProperty> heroPro = CHeroData.GetFormatHeros();
        foreach(HeroProperty hero in heroPro)
        {
            if(Icon_HeroAdvanced(hero.hero))
            {
                Debuger.Log("advanced");
                return true;
            }
        }

        // Empty unlocked slots are checked over the whole team before any member's gear is
        // examined.
        foreach (Msg.TeamData teamData in UIGlobal.heroTeam.Team)
        {
            if (HasHeroBattle(teamData))
            {
                return true;
            }
        }
        // Jewel and equipment checks only run for occupied slots and only for equipment slots
        // holding an item (Id not 0).
        foreach (Msg.TeamData teamData in UIGlobal.heroTeam.Team)
        {
            if (teamData.HeroId != 0)
            {
                if (Icon_Jewel(teamData))
                {
                    Debuger.Log("jewel");
                    return true;
                }
                foreach (Msg.EqSlot eqSlot in teamData.Eq)
                {
                    if (eqSlot.Eq.Id != 0)
                    {
                        if (Icon_EqEvolution(eqSlot))
                        {
                            Debuger.Log("eqEvolution");
                            return true;
                        }
                        if (HasRefineOpen(eqSlot))
                        {
                            Debuger.Log("eqRefine");
                            return true;
                        }
                        if (Icon_EqIntesify(eqSlot))
                        {
                            Debuger.Log("eqIntesify");
                            return true;
                        }
                    }
                }
            }
        }
        // The formation badge is checked last and depends only on the level gate and the shared UI
        // flag.
        if (Icon_formatIntesify())
        {
            return true;
        }
        return false;
    }

    public static bool HasTask()
    {
        foreach (Msg.Task t in UIGlobal.taskData.Tasks)
        {
            // Task type 6 is left out here and handled by HeroGrowUpSign; TaskId 0 marks an empty
            // entry.
            if (t.TaskId != 0 && t.Type != 6)
            {
                ConfigsData.TxtTask task = ConfigsData.cfg_task[t.TaskId];
                // A task is claimable when its State is 0 and its progress Num has reached the
                // config's taskTime target.
                if (t.State == 0 && task.taskTime <= t.Num)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public static bool HasAchievement()
    {
        foreach (Msg.Achievement t in UIGlobal.achievementData.Aches)
        {
            // Same claimable rule as HasTask, but every achievement is looked up in
            // cfg_achievement with no type filter.
            ConfigsData.TxtTask task = ConfigsData.cfg_achievement[t.AchId];
            if (t.State == 0 && task.taskTime <= t.Num)
            {
                return true;
            }
        }
        return false;
    }

    public static bool HasCheckIn()
    {
        // Bit 8 of Sign being 0 means today's check-in is still open; unlock level entry 14 must
        // also be reached.
        if (GetBinary(UIGlobal.playerdata.Sign, 8) == 0)
        {
            if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[14].lv)
            {
                return true;
            }
        }
        return false;
    }

    public static bool HasMonCheckIn()
    {
        // Uses bit 32 of MonSign and unlock entry 26 in the same way as HasCheckIn.
        if (GetBinary(UIGlobal.playerdata.MonSign, 32) == 0)
        {
            if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[26].lv)
            {
                return true;
            }
        }
        return false;
    }

    public static bool HasLevelUpRewards()
    {
        // One level-up reward per ten levels; e.g. level 35 gives 3, so bits 1–3 of PrizeLv are
        // checked, capped at the number of configured rewards.
        int sign = (int)UIGlobal.playerdata.Lv / 10;
        if (sign > ConfigsData.cfg_levelUpRewards.Count)
        {
            sign = ConfigsData.cfg_levelUpRewards.Count;
        }
        // Any reached tier whose bit is still 0 is unclaimed and shows the badge.
        for (int i = 1; i <= sign; i++)
        {
            if (GetBinary(UIGlobal.playerdata.PrizeLv, i) == 0)
            {
                Debuger.Log("HasLevelUpRewards");
                return true;
            }
        }
        return false;
    }

    public static bool HasLiveness()
    {
        // Each 20 points of liveness reaches one more tier, capped at 5; e.g. score 65 gives tier
        // 3.
        int lv = (int)UIGlobal.LivenessData.Score / 20;
        if (lv > 5)
        {
            lv = 5;
        }
        // Only the highest reached tier's bit is tested, so an unclaimed lower tier alone does not
        // show the badge; a score under 20 never does.
        if (lv > 0 && GetBinary(UIGlobal.LivenessData.Prize, lv) == 0)
        {
            return true;
        }
        return false;
    }

    public static bool HasOnline()
    {
        // When Id equals 11 no badge is shown regardless of State; otherwise State 1 shows it.
        if (UIGlobal.onlineData.Id == 11)
        {
            return false;
        }
        else if (UIGlobal.onlineData.State == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Aggregates the activity badges in order: level-up rewards, monthly check-in, liveness,
    /// online reward, then growth fund; the daily check-in is not part of it.
    /// </summary>
    public static bool HasActivity()
    {
        if (HasLevelUpRewards())
        {
            return true;
        }
        if (HasMonCheckIn())
        {
            return true;
        }
        if (HasLiveness())
        {
            return true;
        }
        if (HasOnline())
        {
            return true;
        }
        if (GrowUpSign())
        {
            return true;
        }
        return false;
    }

    public static bool HasChapterSign()
    {
        // True if any chapter the player has data for holds an unclaimed box that its score now
        // reaches.
        foreach (Msg.Chapter chapter in UIGlobal.dungeronData.Chapters)
        {
            if (HasSectionBox(chapter))
            {
                return true;
            }
        }
        return false;
    }

    public static bool HasSectionBox(Msg.Chapter chapter)
    {
        // Compares the player's earned score in the chapter with the three box thresholds.
        uint cur = CurChapterAllScore(chapter.ChapterId);
        ConfigsData.FB_Chapter data = ConfigsData.cfg_FB_Chapter[chapter.ChapterId];
        // Bits 1–3 of chapter.Reward record claimed boxes; box i uses demand10, demand20 or
        // demand30, and an unclaimed box whose threshold is met returns true.
        for (int i = 1; i <= 3; i++)
        {
            if (GetBinary(chapter.Reward, i) == 0)
            {
                switch (i)
                {
                    case 1:
                        if (cur >= data.demand10)
                        {
                            return true;
                        }
                        break;
                    case 2:
                        if (cur >= data.demand20)
                        {
                            return true;
                        }
                        break;
                    case 3:
                        if (cur >= data.demand30)
                        {
                            return true;
                        }
                        break;
                }
            }
        }
        return false;
    }

    public static bool HasAltar()
    {
        // The normal altar needs State 1 and at least one free draw; the high altar only needs its
        // State to be 1.
        if (UIGlobal.altar.NormalState == 1 && UIGlobal.altar.FreeNum > 0)
        {
            return true;
        }
        else if (UIGlobal.altar.HighState == 1)
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// 寻找父类的组件
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public static T FindInParents<T>(UnityEngine.GameObject go) where T : UnityEngine.Component
    {
        T comp = null;

        if (comp == null)
        {
            // Starts from the parent and walks up to the root, so a component on go itself is
            // never returned; null means no ancestor has one.
            UnityEngine.Transform parent = go.transform.parent;
            while (parent != null && comp == null)
            {
                comp = parent.gameObject.GetComponent<T>();
                parent = parent.parent;
            }
        }
        return comp;
    }

    /// <summary>
    /// 精炼属性加成
    /// </summary>
    /// <param name="re1"></param>
    /// <param name="re2"></param>
    /// <param name="re3"></param>
    /// <returns></returns>
    public static List<Msg.Refine> AddRefine(List<Msg.Refine> re1, List<Msg.Refine> re2, List<Msg.Refine> re3)
    {
        // Concatenates the three refine rows, then merges entries of the same Type by summing
        // Value.
        List<Msg.Refine> allRefine = new List<Msg.Refine>();
        foreach (Msg.Refine refine in re1)
        {
            allRefine.Add(refine);
        }
        foreach (Msg.Refine refine in re2)
        {
            allRefine.Add(refine);
        }
        foreach (Msg.Refine refine in re3)
        {
            allRefine.Add(refine);
        }
        List<Msg.Refine> result = new List<Msg.Refine>();
        foreach (Msg.Refine tmpRefine in allRefine)
        {
            // A fresh Refine is created for each first-seen Type so the summing below changes
            // copies, never the caller's lists.
            Msg.Refine tmp = new Msg.Refine();
            bool sign = true;
            foreach (Msg.Refine ar in result)
            {
                // Later entries of the same Type add their Value to the first copy; Num and Slot
                // keep the first occurrence's values. E.g. types A(5), B(2), A(3) merge into A(8),
                // B(2).
                if (ar.Type == tmpRefine.Type)
                {
                    sign = false;
                    ar.Value += tmpRefine.Value;
                    break;
                }
            }
            if (sign)
            {
                tmp.Type = tmpRefine.Type;
                tmp.Num = tmpRefine.Num;
                tmp.Slot = tmpRefine.Slot;
                tmp.Value = tmpRefine.Value;
                result.Add(tmp);
            }
        }

        return result;
    }
    
    public static void CloseAllUI()
    {
        Debuger.Log(" closed all ui!");
        // Nothing is closed when no UI is current or a fight is running.
        if (UIGlobal.currentUI == UIGlobal.UI.NULL || UIGlobal.currentUI == UIGlobal.UI.FIGHTING)
        {
            return;
        }
        string str ;
        // Walks the open-screen stack from the top down and stops before index 0, so the bottom
        // screen always stays open.
        for (int i = UIGlobal.openUI.Count - 1; i > 0; i--)
        {
            str = string.Empty;
            switch (UIGlobal.openUI[i])
            {
                case UIGlobal.UI.ACHIEVEMENT:
                    str = UIAchievement.instance.GetType().Name;
                    break;
                case UIGlobal.UI.ACIVITYFB:
                    str = UIActivityFB.instance.GetType().Name;
                    break;
                case UIGlobal.UI.ALTAR:
                    str = UIAltar.instance.GetType().Name;
                    break;
                case UIGlobal.UI.ARENA:
                    str = UIArena.instance.GetType().Name;
                    break;
                case UIGlobal.UI.BACKPACK:
                    str = UIBackSackManager.instance.GetType().Name;
                    break;
                case UIGlobal.UI.BOSS:
                    str = UIBoss.instance.GetType().Name;
                    break;
                case UIGlobal.UI.CHAT:
                    str = UIChat.instance.GetType().Name;
                    break;
                case UIGlobal.UI.CITY:
                    str = UICity.instance.GetType().Name;
                    break;
                case UIGlobal.UI.DUNGEON:
                    str = UIDungeonManager.instance.GetType().Name;
                    break;
                case UIGlobal.UI.DUNGEONSECTION:
                    str = UIDungeonSection.instance.GetType().Name;
                    break;
                case UIGlobal.UI.EMAIL:
                    str = UIMail.instance.GetType().Name;
                    break;
                case UIGlobal.UI.EQEVOLUTION:
                    // The three equipment screens are exited and hidden here directly, without the
                    // close animation, and leave str empty so the generic exit below is skipped.
                    UIManager.mUIScript[UIEqEvolution.instance.GetType().Name].ExitCurUI();
                    UIEqEvolution.instance.ui_cur.SetActive(false);
                    break;
                case UIGlobal.UI.EQINTENSIFY:
                    UIManager.mUIScript[UIIntesify.instance.GetType().Name].ExitCurUI();
                    UIIntesify.instance.ui_cur.SetActive(false);
                    break;
                case UIGlobal.UI.EQREFINE:
                    UIManager.mUIScript[UIEqRefine.instance.GetType().Name].ExitCurUI();
                    UIEqRefine.instance.ui_cur.SetActive(false);
                    break;
                case UIGlobal.UI.FIGHTREADY:
                    str = UIFightReady.instance.GetType().Name;
                    // Some screens also hide an auxiliary panel that the generic exit does not
                    // close.
                    if (UIFightReady.instance.ui_mop_up.activeSelf)
                    {
                        UIFightReady.instance.ui_mop_up.SetActive(false);
                    }
                    break;
                case UIGlobal.UI.FRIEND:
                    str = UIFriend.instance.GetType().Name;
                    break;
                case UIGlobal.UI.HERO:
                    str = UIHeroBag.instance.GetType().Name;
                    if (UIHeroBag.instance.ui_moreHeroInfomation.activeSelf)
                    {
                        UIHeroBag.instance.ui_moreHeroInfomation.SetActive(false);
                    }
                    break;
                case UIGlobal.UI.HEROADVANCE:
                    str = UIHeroAdvanced.instance.GetType().Name;
                    break;
                case UIGlobal.UI.HEROARMS:
                    str = UIHerosArms.instance.GetType().Name;
                    UIHeroChallenge.instance.ui.SetActive(false);
                    break;
                case UIGlobal.UI.JEWEL:
                    str = UIJewelInlay.instance.GetType().Name;
                    break;
                case UIGlobal.UI.HEROLVUP:
                    str = UIHeroLvUp.instance.GetType().Name;
                    break;
                case UIGlobal.UI.HOF:
                    str = UIHallofFame.instance.GetType().Name;
                    break;
                case UIGlobal.UI.SHOP:
                    str = UIShop.instance.GetType().Name;
                    break;
                case UIGlobal.UI.TASK:
                    str = UITask.instance.GetType().Name;
                    break;
                case UIGlobal.UI.TEAM:
                    str = UITeamManager.instance.GetType().Name;
                    break;
                case UIGlobal.UI.VIP:
                    str = UIVipShop.instance.GetType().Name;
                    break;
                case UIGlobal.UI.ITEMCOMPOUND:
                    str = UICompound.instance.GetType().Name;
                    UICompoundSetting.instance.ui.SetActive(false);
                    break;
                case UIGlobal.UI.TEAMPVP:
                    str = UITeamPVP.instance.GetType().Name;
                    break;
                case UIGlobal.UI.LUCKYROOLER:
                    str = UILuckyRoller.instance.GetType().Name;
                    break;
                case UIGlobal.UI.LEVELUPREWARDS:
                    str = UILevelUpRewards.instance.GetType().Name;
                    break;
                case UIGlobal.UI.DAILYQUIZ:
                    str = UIDailyQuiz.instance.GetType().Name;
                    break;
                case UIGlobal.UI.LIVENESS:
                    str = UILiveness.instance.GetType().Name;
                    break;
                case UIGlobal.UI.ONLINEREWARDS:
                    str = UIOnlineRewards.instance.GetType().Name;
                    break;
                case UIGlobal.UI.WANTED:
                    str = UIWanted.instance.GetType().Name;
                    break;
                case UIGlobal.UI.MONCHECKIN:
                    str = UIMonCheckIn.instance.GetType().Name;
                    break;
                case UIGlobal.UI.GROWUP:
                    str = UIGrowUp.instance.GetType().Name;
                    break;
                case UIGlobal.UI.OPENSERVICEACTIVITY:
                    str = UIOpenServiceActivity.instance.GetType().Name;
                    break;
                case UIGlobal.UI.CHECKERBOARD:
                    str = UICheckerboard.instance.GetType().Name;
                    break;
                case UIGlobal.UI.HEROGROWUP:
                    str = UIHeroGrowUp.instance.GetType().Name;
                    break;
                case UIGlobal.UI.EXPEDITION:
                    str = UIExpedition.instance.GetType().Name;
                    break;
                case UIGlobal.UI.SILVERTREE:
                    str = UISilverTree.instance.GetType().Name;
                    break;
            }
            // These two pop-up panels are hidden on every pass of the loop if they are showing,
            // whichever screen is being closed.
            if (UIEquiptment.instance && UIEquiptment.instance.ui_moreInfo.activeSelf)
            {
                UIEquiptment.instance.ui_moreInfo.SetActive(false);
            }
            if (UIActivityInfo.instance && UIActivityInfo.instance.ui_main.activeSelf)
            {
                UIActivityInfo.instance.ui_main.SetActive(false);
            }
            // Screens resolved to a type name are exited through the UIManager script registry,
            // then their close animation is run; both lookups need the name registered in
            // mUIScript.
            if (str != string.Empty)
            {
                UIManager.mUIScript[str].ExitCurUI();
                UIManager.mUIScript[str].ui_cur.GetComponent<UIWindowAnimation2>().OnClose();
            }
        }
    }

    public static int AllFightCapability()
    {
        int fightCapability = 0;

        foreach (Msg.TeamData teamData in UIGlobal.heroTeam.Team)
        {
            if (teamData.HeroId != 0)
            {
                // Sums the stored FightCapability of each hero in the team; empty slots are
                // skipped, and each value is cast to int before adding.
                fightCapability = fightCapability + (int)CHeroData.GetHeroPro(teamData.HeroId).hero.FightCapability;
            }
        }
        // The total is also cached in LocalData as a side effect.
        LocalData.instance.AllFightCapability = fightCapability;
        return fightCapability;
    }

    public static bool OpenLv(UIConstValue.ActionEvent action)
    {
        // The action's enum value is the key into cfg_openLv; reaching exactly the listed level
        // counts as open.
        if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[(uint)action].lv)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取竞技场荣誉排名
    /// </summary>
    /// <param name="honorLv"></param>
    /// <returns></returns>
    public static string HonorLvIcon(uint honorLv)
    {
        // Honor levels not listed, including 0, return an empty sprite name.
        string icon = string.Empty;
        switch (honorLv)
        {
            case 1:
                icon = "ui_dc_jjc_tb_pm";
                break;
            case 2:
                icon = "ui_dc_jjc_tb_xs";
                break;
            case 3:
                icon = "ui_dc_jjc_tb_zs";
                break;
            case 4:
                icon = "ui_dc_jjc_tb_ss";
                break;
            case 5:
                icon = "ui_dc_jjc_tb_ds";
                break;
            case 17:
                icon = "ui_dc_jjc_tb_ys";
                break;
        }
        return icon;
    }

    public static void EnterVSFight(Msg.PkFightData msg)
    {
        // Copies the opponent's name, avatar, score, runes and formation into UIGlobal.VSHero
        // before the game scene loads, because the battle reads them from there.
        UIGlobal.VSHero.Playername = msg.Data.Info.Name;
        UIGlobal.VSHero.PlayerAvatar = msg.Data.Info.Head;
        UIGlobal.VSHero.PlayerFighting = msg.Data.Info.Score;
        UIGlobal.VSHero.rune = msg.Data.Rune;
        UIGlobal.VSHero.hero = CHeroData.GetFormatHeros(msg.Data.Hero, msg.Data.Team);
        UIGlobal.VS_Slot = (int)msg.Slot;
        // msg.Type selects the war mode and which screen to return to afterwards: 1 for the arena,
        // 2 for a friend match with no return screen, 3 for the VS screen; other types leave both
        // unchanged.
        if (msg.Type == 1)
        {
            UIGlobal.warType = Mes.WarType.VSPVP;
            UIBackMainScene.RecUI(UIBackMainScene.BackUI.ARENA);
        }
        else if (msg.Type == 2)
        {
            UIGlobal.warType = Mes.WarType.VS_FriendPk;
            UIBackMainScene.backUI = UIBackMainScene.BackUI.NULL;
        }
        else if (msg.Type == 3)
        {
            UIGlobal.warType = Mes.WarType.VSMODE;
            UIBackMainScene.RecUI(UIBackMainScene.BackUI.VS);
        }

        // Scene loading comes last so all shared battle state is set first.
        UIQuickEnter.LoadMainGame();
    }

    public static string SetHeroModelBg(uint color)
    {
        string spName = string.Empty;

        // Colors 1 and 2 share the same background sprite; other colors return the empty string.
        switch (color)
        {
            case 1:
                spName = "ui_yxjj_xkp_lv";
                break;
            case 2:
                spName = "ui_yxjj_xkp_lv";
                break;
            case 3:
                spName = "ui_yxjj_xkp_lan";
                break;
            case 4:
                spName = "ui_yxjj_xkp_zi";
                break;
            case 5:
                spName = "ui_yxjj_xkp_cheng";
                break;
        }
        return spName;
    }

    public static uint CurChapterAllScore(uint chapterId)
    {
        uint num = 0;
        // Adds up the scores of the player's cleared sections that belong to the chapter; each
        // section id must exist in cfg_FB_Section.
        foreach (Msg.Section section in UIGlobal.dungeronData.Sections)
        {
            if (ConfigsData.cfg_FB_Section[section.SectionId].id_Chapter == chapterId)
            {
                num += section.Score;
            }
        }
        return num;
    }

    public static uint ChapterAllScores(uint chapterId)
    {
        uint num = 0;
        // Maximum possible chapter score: three points for every configured section in the
        // chapter, e.g. 8 sections give 24.
        foreach (KeyValuePair<uint, ConfigsData.FB_Section> section in ConfigsData.cfg_FB_Section)
        {
            if (section.Value.id_Chapter == chapterId)
            {
                num += 3;
            }
        }
        return num;
    }

    public static void CheckHardFb()
    {
        // Resets the flag first so it reflects only the current chapter list; any chapter id of
        // 201 or more turns it on.
        UIGlobal.openHardFB = false;
        foreach (Msg.Chapter chapterData in UIGlobal.dungeronData.Chapters)
        {
            if (chapterData.ChapterId >= 201)
            {
                UIGlobal.openHardFB = true;
                break;
            }
        }
    }

    public static float HeroFight(HeroProperty hp)
    {
        // A different weighting from Power: health ×2, attack ×10, defenses ×5, hit above 1000 and
        // the four rating stats ×15, block and penetration ×8, all divided by 5. It reads the
        // already-computed values on the HeroProperty.
        float f = ((hp.con * 2)
                    + (hp.attack * 10)
                    + (hp.phydef * 5)
                    + (hp.magdef * 5)
                    + ((hp.hit - 1000) * 15)
                    + (hp.rat * 15)
                    + (hp.cri * 15)
                    + (hp.criadd * 15)
                    + (hp.res * 15)
                    + (hp.blo * 8)
                    + (hp.pen * 8)) / 5;
        return f;
    }

    public static uint CurSection(bool isHard)
    {
        uint num = 0;
        // Section ids above 20000 count as hard and below as normal; an id of exactly 20000 counts
        // as neither. Returns the highest cleared id, or 0 if none.
        if (isHard)
        {
            foreach (Msg.Section section in UIGlobal.dungeronData.Sections)
            {
                if (section.SectionId > 20000 && num < section.SectionId)
                {
                    num = section.SectionId;
                }
            }
        }
        else 
        {
            foreach (Msg.Section section in UIGlobal.dungeronData.Sections)
            {
                if (section.SectionId < 20000 && num < section.SectionId)
                {
                    num = section.SectionId;
                }
            }
        }
        return num;
    }

    public static void SetPlayerHeadIcon(uint headId,UISprite sp_icon)
    {
        // Head id 0 is replaced by 36 before the lookup, giving a default icon for players who
        // never chose one.
        if (headId == 0)
        {
            headId = 36;
        }
        sp_icon.atlas = UIAtlasManager.instance.heroAtlas;
        sp_icon.spriteName = ConfigsData.cfg_headIcon[headId].icon;
    }
    public static void SetHeroIcon(string iconName, UISprite sp)
    {
        // Always uses the hero atlas, so iconName must be a sprite in that atlas.
        sp.atlas = UIAtlasManager.instance.heroAtlas;
        sp.spriteName = iconName;
    }

    public static bool IsYYB()
    {
        // True only for the two PlatformType values YYBIOS and YYBANDROID.
        if (GameSDKConfig.PT_ID == (uint)PlatformType.YYBIOS || GameSDKConfig.PT_ID == (uint)PlatformType.YYBANDROID)
        {
            return true;
        }else return false;
    }
    public static bool OpenSerActivity_daySign()
    {
        // On those platforms this badge is never shown.
        if (IsYYB())
        {
            return false;
        }
        if (CheckActControlsTime(UIConstValue.ActivityEvent.DAYPAY))
        {
            foreach (KeyValuePair<uint, ConfigsData.TxtOpenService> tos in ConfigsData.cfg_open_DayPay)
            {
                // Each configured daily-pay tier uses its dictionary key as a bit in DatePrize; an
                // unclaimed tier whose threshold DateRmb has reached shows the badge.
                if (GetBinary(UIGlobal.activityInfo.DatePrize, (int)tos.Key) != 1)
                {
                    if (UIGlobal.activityInfo.DateRmb >= tos.Value.parameter)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        return false;
    }

    public static bool OpenSerActivity_addSign()
    {
        if (CheckActControlsTime(UIConstValue.ActivityEvent.ADDPAY))
        {
            foreach (KeyValuePair<uint, ConfigsData.TxtOpenService> tos in ConfigsData.cfg_open_addPay)
            {
                // Same pattern as the daily version using Addprize bits and the cumulative
                // TotalRmb.
                if (GetBinary(UIGlobal.activityInfo.Addprize, (int)tos.Key) != 1)
                {
                    if (UIGlobal.activityInfo.TotalRmb >= tos.Value.parameter)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        return false;
    }

    public static bool OpenSerActivity_lvUpSign()
    {
        if (CheckActControlsTime(UIConstValue.ActivityEvent.LIMITEDLVUP))
        {
            // Any level prize in State 1 shows the badge; the outer loop over the config only
            // means an empty config table never does.
            foreach (KeyValuePair<uint, ConfigsData.TxtOpenService> tos in ConfigsData.cfg_open_limitedLvUp)
            {
                foreach (Msg.LvTime pz in UIGlobal.activityInfo.LvPrize)
                {
                    if (pz.State == 1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        return false;
    }

    public static bool OpenSerActivity_loopSign()
    {
        if (CheckActControlsTime(UIConstValue.ActivityEvent.LOOPPAY))
        {
            foreach (Msg.LoopPrize pz in UIGlobal.activityInfo.LoopPrize)
            {
                // True when the loop-pay total reaches any prize's NextRmb.
                if (UIGlobal.activityInfo.LoopRmb >= pz.NextRmb)
                {
                    return true;
                }
            }
            return false;
        }
        return false;
    }
    public static bool OpenSerActivity_checkInSign()
    {
        if (CheckActControlsTime(UIConstValue.ActivityEvent.CHECKIN))
        {
            // Same test as HasCheckIn, additionally gated by the check-in activity's time window.
            if (GetBinary(UIGlobal.playerdata.Sign, 8) == 0)
            {
                if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_openLv[14].lv)
                {
                    return true;
                }
            }
            return false;
        }
        return false;
    }

    public static bool OpenSerActivity_ctsConsumeSign()
    {
        if (CheckActControlsTime(UIConstValue.ActivityEvent.CTSCONSUME))
        {
            foreach (Msg.SerialCon sc in UIGlobal.activityInfo.SerialPrize)
            {
                // Only entries whose Prize is 0 are considered; their Gold must reach the config
                // num for that entry's Id.
                if (sc.Prize == 0)
                {
                    ConfigsData.TxtCtsConsume txtCts = ConfigsData.cfg_open_ctsConsume[sc.Id];
                    if (sc.Gold >= txtCts.num)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        return false;
    }

    public static bool OpenSerGoldRollerSign()
    {
        if (CheckActControlsTime(UIConstValue.ActivityEvent.LUCKYROLLER))
        {
            // Ten or more cycles while the activity is active show the badge.
            if (UIGlobal.activityInfo.CycleNum >= 10)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    public static bool OpenSerFristGiftSign()
    {
        // Depends only on FirstGift being 1, with no activity window check.
        if (UIGlobal.playerdata.FirstGift == 1)
        {
            return true;
        }
        return false;
    }

    public static bool OpenSerDayGoldSign()
    {
        if (IsYYB())
        {
            return false;
        }
        // Any TimeRmb entry with Prize 1 shows the badge, except on the platforms excluded by
        // IsYYB.
        foreach (Msg.SerialCon sc in UIGlobal.activityInfo.TimeRmb)
        {
            if (sc.Prize == 1)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Aggregates the service-activity badges in a fixed order and returns on the first true;
    /// VipPrizeSign is included here as well as in VipShopSign.
    /// </summary>
    public static bool OpenServiceSign()
    {
        if (OpenSerGoldRollerSign())
        {
            return true;
        }
        if (OpenSerActivity_checkInSign())
        {
            return true;
        }
        if (OpenSerActivity_ctsConsumeSign())
        {
            return true;
        }
        if (OpenSerActivity_loopSign())
        {
            return true;
        }
        if (OpenSerActivity_lvUpSign())
        {
            return true;
        }
        if (OpenSerActivity_addSign())
        {
            return true;
        }
        if (OpenSerActivity_daySign())
        {
            return true;
        }
        if (OpenSerFristGiftSign())
        {
            return true;
        }
        if(OpenSerDayGoldSign())
        {
            return true;
        }
        if(VipPrizeSign())
        {
            return true;
        }
        return false;
    }

    public static bool HeroGrowUpSign()
    {
        // Handles type-6 tasks, which HasTask skips, using the same claimable rule, and only while
        // the activity window is open.
        if (CheckActControlsTime(UIConstValue.ActivityEvent.HEROGROWUP))
        {
            foreach (Msg.Task t in UIGlobal.taskData.Tasks)
            {
                if (t.Type == 6)
                {
                    ConfigsData.TxtTask task = ConfigsData.cfg_task[t.TaskId];
                    if (t.State == 0 && task.taskTime <= t.Num)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public static bool GrowUpSign()
    {
        // Bit 16 of Growup acts as the gate for the whole feature; when it is set, any configured
        // tier whose level the player has reached and whose bit (the dictionary key) is still 0
        // shows the badge.
        if (GetBinary(UIGlobal.playerdata.Growup, 16) == 1)
        {
            foreach (KeyValuePair<uint, ConfigsData.TxtGrowUp> gu in ConfigsData.cfg_growUp)
            {
                if (UIGlobal.playerdata.Lv >= gu.Value.lv)
                {
                    if (GetBinary(UIGlobal.playerdata.Growup, (int)gu.Key) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        return false;
    }

    public static bool SilverTreeSign()
    {
        // Any remaining silver-tree count above 0 shows the badge.
        if (UIGlobal.playerdata.Vip.Silver > 0)
        {
            return true;
        }
        return false;
    }

    public static bool VipShopSign()
    {
        // Either remaining VIP shop cycles or an unclaimed VIP level prize shows the badge.
        if (UIGlobal.playerdata.Vip.CycleNum > 0)
        {
            return true;
        }
        if (VipPrizeSign())
        {
            return true;
        }
        return false;
    }

    public static bool FriendSign()
    {
        // Pending friend requests or the shared new-friend flag show the badge.
        if (UIGlobal.freinds.Reqfriends.Count != 0 || UIState.hasNewFried)
        {
            return true;
        }
        return false;
    }

    public static bool VipPrizeSign()
    {
        // Checks bits 1 to the current VIP level; e.g. VIP 3 with LvPrize 5 (binary 101) finds bit
        // 2 unset and returns true.
        for (int i = 1; i <= UIGlobal.playerdata.Vip.Lv; i++)
        {
            if (GetBinary(UIGlobal.playerdata.Vip.LvPrize, i) == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 屏蔽字处理
    /// </summary>
    /// <returns></returns>
    public static string TalkString(string str)
    {
        string nStr = str;
        // Applies every configured replacement in dictionary order, each to the result of the
        // previous, so an earlier replacement can create text that a later one matches.
        foreach (KeyValuePair<uint, ConfigsData.TxtNoShowString> d in ConfigsData.cfg_noShowString)
        {
            nStr = nStr.Replace(d.Value.bef, d.Value.aft);
        }
        return nStr;
    }
    public static void ResetLoing()
    {
        // Reconnects first, then resets the current screen, clears the open-screen stack and depth
        // counter, discards hero data, and finally loads the login scene.
        NetworkMgr.instance.ReconnectGateServer();
        UIGlobal.currentUI = UIGlobal.UI.LOGIN;
        UIGlobal.openUI.Clear();
        UIGlobal.curDepth = 10;
        UIBackMainScene.backUI = UIBackMainScene.BackUI.NULL;
        UIGlobal.heroData = new Msg.HeroData();
        UnityEngine.Application.LoadLevel("Login");
    }

    public static string LoadUIText(int id)
    {
        string str = string.Empty;
        // Language 1 reads the china column and 2 the english one; any other setting leaves the
        // text empty.
        switch (Setting.Language)
        { 
            case 1:
                str = ConfigsData.cfg_uiText[id].china;
                break;
            case 2:
                str = ConfigsData.cfg_uiText[id].english;
                break;
        }

        // Table text stores line breaks as the two characters backslash and n; these are turned
        // into real newlines.
        str = str.Replace("\\n", "\n");
        return str;
    }

    public static string LoadUIText(int id,string param)
    {
        string str = string.Empty;
        switch (Setting.Language)
        {
            case 1:
                str = ConfigsData.cfg_uiText[id].china;
                break;
            case 2:
                str = ConfigsData.cfg_uiText[id].english;
                break;
        }
        str = str.Replace("\\n", "\n");
        // The text must contain a {0} placeholder for param; extra braces in the text make
        // string.Format throw.
        str = string.Format(str, param);
        return str;
    }
    /// <summary>
    /// Same lookup as the other overloads; every value in param fills the placeholder with the same
    /// index.
    /// </summary>
    public static string LoadUIText(int id, params string[] param)
    {
        string str = string.Empty;
        switch (Setting.Language)
        {
            case 1:
                str = ConfigsData.cfg_uiText[id].china;
                break;
            case 2:
                str = ConfigsData.cfg_uiText[id].english;
                break;
        }
        str = str.Replace("\\n", "\n");
        str = string.Format(str, param);
        return str;
    }

    public static uint GetHeroGiftLv(uint quality)
    {
        uint lv = 1;
        // Thresholds are checked from highest to lowest so the first match wins; e.g. a quality
        // between H5 and H8 gives Lv3.
        if (quality >= (uint)UIConstValue.HeoeQuality.H11)
        {
            lv = (uint)UIConstValue.heroGiftLv.Lv5;
        }
        else if (quality >= (uint)UIConstValue.HeoeQuality.H8)
        {
            lv = (uint)UIConstValue.heroGiftLv.Lv4;
        }
        else if (quality >= (uint)UIConstValue.HeoeQuality.H5)
        {
            lv = (uint)UIConstValue.heroGiftLv.Lv3;
        }
        else if (quality >= (uint)UIConstValue.HeoeQuality.H2)
        {
            lv = (uint)UIConstValue.heroGiftLv.Lv2;
        }
        else
        {
            // Qualities below H2 get the same Lv2 as the branch above rather than Lv1, so the
            // initial value of 1 is never returned.
            lv = (uint)UIConstValue.heroGiftLv.Lv2;
        }
        return lv;
    }

    public static bool CheckActControlsTime(UIConstValue.ActivityEvent eve)
    {
        Msg.ActControl ac = new Msg.ActControl();
        // Finds the control entry for the event; if none exists a new empty ActControl is used
        // instead.
        for (int i = 0; i < UIGlobal.actControls.Controls.Count; i++)
        {
            if (UIGlobal.actControls.Controls[i].Id == (uint)eve)
            {
                ac = UIGlobal.actControls.Controls[i];
                break;
            }
        }
        // The activity is open when the current UITimer second lies between StartTime and OverTime
        // inclusive, or whenever StartTime is 0.
        if ((ac.StartTime <= UITimer.second && ac.OverTime >= UITimer.second) || ac.StartTime == 0)
        {
            // The consume activity additionally needs a window of at most seven days (7 × 24 ×
            // 3600 = 604,800 seconds).
            if (eve == UIConstValue.ActivityEvent.CTSCONSUME)
            {
                if (ac.OverTime - ac.StartTime <= 7 * 24 * 3600)
                {
                    return true;
                }
                return false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the matching control, or a new empty ActControl when the event has none, so callers
    /// never get null.
    /// </summary>
    public static Msg.ActControl GetActControlsTime(UIConstValue.ActivityEvent eve)
    {
        Msg.ActControl ac = new Msg.ActControl();
        for (int i = 0; i < UIGlobal.actControls.Controls.Count; i++)
        {
            if (UIGlobal.actControls.Controls[i].Id == (uint)eve)
            {
                ac = UIGlobal.actControls.Controls[i];
                break;
            }
        }
        return ac;
    }
}
