/*
 * Draws one liveness task row and turns a click into a jump to the screen where the task is done.
 * Init stores the config pair in localInfo and fills the icon, title, points and progress from the
 * entry in UIGlobal.LivenessData.Data that has the same id. UpdateMsg reruns Init with the stored
 * pair.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILivenessMsg : MonoBehaviour
{
    public UISprite sp_icon;
    public UILabel lb_name;
    public UILabel lb_num;
    public GameObject go_finish;

    public KeyValuePair<uint, ConfigsData.TxtLiveness> localInfo;
    // Use this for initialization
    void Start()
    {
        
    }
    public void Init(KeyValuePair<uint,ConfigsData.TxtLiveness> info)
    {
        localInfo = info;
        // Keeps the prefab's atlas when it holds the icon; otherwise it switches to the item_other
        // atlas without checking that one.
        if (!UIMethod.SearchAtlas(sp_icon.atlas, info.Value.icon))
        {
            sp_icon.atlas = UIAtlasManager.instance.item_other;
        }
        sp_icon.spriteName = info.Value.icon;
        // The title is orange on the first line, followed by the points in green and a white
        // label.
        lb_name.text = UIConstValue.Orange + info.Value.title + "\n"
            + UIConstValue.Greed + " + " + info.Value.livenessNum + "[-]" + UIConstValue.White + "活跃值[-]";
        go_finish.SetActive(false);
        // Progress shows as done/target, for example 3/5. The finish mark shows only when the
        // count equals the target exactly. If no data entry matches, lb_num keeps its previous
        // text.
        foreach (Msg.LivenessData data in UIGlobal.LivenessData.Data)
        {
            if (data.Id == info.Key)
            {
                lb_num.text = data.Num + "/" + info.Value.num;
                if (data.Num == info.Value.num)
                    go_finish.SetActive(true);
                break;
            }
        }
    }
    public void UpdateMsg()
    {
        Init(localInfo);
    }
    /// <summary>
    /// eventType values 1 to 18 each open one screen. All except 14 start a UIQuickEnter coroutine
    /// with a 0.001 second delay; 14 opens the power purchase box directly. Any other value does
    /// nothing.
    /// </summary>
    void OnClick()
    {
        switch (localInfo.Value.eventType)
        {
            // Types 1 and 2 open the team screen and select the first equipment slot of the
            // current team, or of the first team in UIGlobal.heroTeam when the current team has no
            // Eq. They then switch UIEquiptment to its refine or intensify tab.
            case 1:
                StartCoroutine(UIQuickEnter.EnterTeam(0.001f));
                if (UITeamManager.instance.currentTeamData.Eq != null)
                    UIEquiptment.instance.OnSlotClick(UITeamManager.instance.currentTeamData.Eq[0], 1);
                else
                    UIEquiptment.instance.OnSlotClick(UIGlobal.heroTeam.Team[0].Eq[0], 1);
                UIEquiptment.instance.OnRefine();
                UIEquiptment.instance.tg_refine.value = true;
                break;
            case 2:
                StartCoroutine(UIQuickEnter.EnterTeam(0.001f));
                if (UITeamManager.instance.currentTeamData.Eq != null)
                    UIEquiptment.instance.OnSlotClick(UITeamManager.instance.currentTeamData.Eq[0], 1);
                else
                    UIEquiptment.instance.OnSlotClick(UIGlobal.heroTeam.Team[0].Eq[0], 1);
                UIEquiptment.instance.OnIntesify();
                UIEquiptment.instance.tg_intesify.value = true;
                break;
            case 3:
                StartCoroutine(UIQuickEnter.EnterDailyQuiz(0.001f));
                break;
            case 4:
                StartCoroutine(UIQuickEnter.EnterDungeon(0.001f, true));
                break;
            case 5:
                StartCoroutine(UIQuickEnter.EnterActivityFB(0.001f));
                break;
            case 6:
                StartCoroutine(UIQuickEnter.EnterArena(0.001f));
                break;
            case 7:
                StartCoroutine(UIQuickEnter.EnterCity(0.001f));
                break;
            case 8:
                StartCoroutine(UIQuickEnter.EnterHerosArms(0.001f));
                break;
            case 9:
                StartCoroutine(UIQuickEnter.EnterTask(0.001f));
                break;
            case 10:
                StartCoroutine(UIQuickEnter.EnterShop(UIShop.ShopType.SILVER, 0.001f));
                break;
            case 11:
                StartCoroutine(UIQuickEnter.EnterShop(UIShop.ShopType.ARENA, 0.001f));
                break;
            case 12:
                StartCoroutine(UIQuickEnter.EnterShop(UIShop.ShopType.GOLD, 0.001f));
                break;
            case 13:
                StartCoroutine(UIQuickEnter.EnterVipShop(UIVipShop.Type.SHOP, 0.001f));
                break;
            case 14:
                UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.POWER);
                break;
            case 15:
                UIGlobal.isEnterCampFight = true;
                StartCoroutine(UIQuickEnter.EnterVS(0.001f));
                break;
            case 16:
                StartCoroutine(UIQuickEnter.EnterBoss(0.001f));
                break;
            case 17:
                StartCoroutine(UIQuickEnter.EnterAltar(0.001f));
                break;
            case 18:
                StartCoroutine(UIQuickEnter.EnterCompound(0.001f,UICompound.UIType.GEM));
                break;
        }
    }
    /// <summary>
    /// Clears the widget references; localInfo is a value pair and is left as it is.
    /// </summary>
    void OnDestroy()
    {
        sp_icon = null;
        lb_name = null;
        lb_num = null;
        go_finish = null;
    }
}
