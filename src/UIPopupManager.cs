using System.Collections.Generic;
using UnityEngine;
using Msg;

/// <summary>
/// Shows popups on one shared box panel: item info, item guides, confirm dialogs, player info, hero
/// cards, obtained items, a new-rune notice, and a queue of floating text tips. Before each popup
/// is shown, the panel depth is raised above UIGlobal.curDepth, by 1 for item info and the guide,
/// by 2 for most other popups and by 3 for the hero details panel, which uses its own panel. Awake
/// publishes the static instance. Start resolves boxPanel and panel, so the show methods depend on
/// Start having run. Each frame, Update takes tips from mBubblingTip at a fixed minimum spacing.
/// </summary>
public class UIPopupManager : MonoBehaviour
{
    public static UIPopupManager instance;

    public GameObject ui_itemMsg;
    public GameObject go_bubblingTis;
    public GameObject boxPanel;

    UIPanel panel;

    public UIOtherPlayerInfo msg_playerInfo;

    public UIConfirmTips confirmTips;

    public UIHeroCardBase heroCard;
    public UIHeroMoreInformation heroMoreInfo;

    public UIShowGetItems ui_showGetItems;

    public GameObject ui_itemGuide;

	public GameObject opneAnim;
	private GameObject newRune;

    public GameObject go_light_hero;

    /// <summary>
    /// Seconds since the last tip was spawned. It starts at 1 so the first queued tip appears on
    /// the first Update.
    /// </summary>
    float mTipsInterval = 1;

    /// <summary>
    /// The queue is static, so it is not tied to one manager, and OnDestroy does not clear it.
    /// </summary>
    public static List<UIConstValue.BubblingTip> mBubblingTip = new List<UIConstValue.BubblingTip>();


    void Awake()
    {
        // A second manager only logs an error; it still replaces instance.
        if (instance != null)
            Debuger.LogError(this.GetType().ToString() + " more than one! at GameObject:" + gameObject);
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // The fallback lookup by scene path is used only when nothing was assigned; panel is then
        // read from whichever boxPanel was found.
        if (!boxPanel)
        {
            boxPanel = GameObject.Find("UI Root/UIPopupPanel/BoxPanel");
        }

        if (!panel)
        {
            panel = boxPanel.GetComponent<UIPanel>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        ShowBubblingTips();
    }

    public void ShowItemInfo(uint itemId, uint itemNum)
    {
        // If the item message is already open, the method returns before touching the depth or the
        // box.
        if (ui_itemMsg.activeSelf)
            return;
        panel.depth = UIGlobal.curDepth + 1;
        UIBox_ItemMsg box_itemMsg = ui_itemMsg.GetComponent<UIBox_ItemMsg>();
        box_itemMsg.itemId = itemId;
        box_itemMsg.itemNum = itemNum;
        box_itemMsg.Init();
        box_itemMsg.Show();
    }

    public void ShowItemGuide(uint itemId)
    {
        // The depth is raised before the check, so it changes even when the guide is then skipped
        // because the item message is open.
        panel.depth = UIGlobal.curDepth + 1;

        if (ui_itemMsg.activeSelf)
            return;

        UIBox_ItemGuide guide = ui_itemGuide.GetComponent<UIBox_ItemGuide>();

        guide.Init(itemId);

        ui_itemGuide.SetActive(true);
    }

    public void BubblingTips(string tips, Vector3 from, Vector3 to, float time = 1f)
    {
        UIConstValue.BubblingTip bt = new UIConstValue.BubblingTip();
        bt.tips = tips;
        bt.from = from;
        bt.to = to;
        bt.time = time;
        mBubblingTip.Add(bt);
    }

    /// <summary>
    /// The default tip rises from the origin to 200 units up over one second.
    /// </summary>
    public void BubblingTips(string tips)
    {
        BubblingTips(tips, new Vector3(0, 0, 0), new Vector3(0, 200, 0), 1);
    }

    /// <summary>
    /// At most one tip spawns per frame, and only after 0.15 seconds have passed since the last
    /// one. With three tips queued at 60 fps, the first spawns at once, the timer restarts at 0,
    /// and the next spawns about nine frames later. Once the timer reaches 0.15 it stops growing,
    /// so a long idle stretch does not let several tips through in a row.
    /// </summary>
    void ShowBubblingTips()
    {
        if (mBubblingTip.Count != 0 && mTipsInterval >= 0.15f)
        {
            panel.depth = UIGlobal.curDepth + 2;
            GameObject objTips = NGUITools.AddChild(boxPanel, go_bubblingTis);
            objTips.GetComponent<UIBubblingTips>().Init(mBubblingTip[0].tips, mBubblingTip[0].from, mBubblingTip[0].to, mBubblingTip[0].time);
            mBubblingTip.RemoveAt(0);
            mTipsInterval = 0.0f;
        }

        if (mTipsInterval < 0.15f)
        {
            mTipsInterval += Time.deltaTime;
        }
    }

    public void PlayerInfo(LookUpInfo info)
    {
        panel.depth = UIGlobal.curDepth + 2;

        msg_playerInfo.gameObject.SetActive(true);
        msg_playerInfo.Init(info);
    }

    public void ConfirmTips(UIConfirmTips.ConfirmType type, string title, string content, uint value)
    {
        panel.depth = UIGlobal.curDepth + 2;

        confirmTips.Init(type, title, content, value);
        confirmTips.gameObject.SetActive(true);
    }

    public void ConfirmTips(UIConfirmTips.ConfirmType type, string title, string content, uint value, uint value2)
    {
        panel.depth = UIGlobal.curDepth + 2;

        confirmTips.Init(type, title, content, value, value2);
        confirmTips.gameObject.SetActive(true);
    }

    public void ConfirmTips(UIConfirmTips.ConfirmType type, string title, string content)
    {
        panel.depth = UIGlobal.curDepth + 2;

        confirmTips.Init(type, title, content, 0);
        confirmTips.gameObject.SetActive(true);
    }

	public void OpenNewRune()
	{
		// Runs only while a rune id is pending. The spawned object removes itself through
		// UIDestroySelf after 2 seconds. Clearing UIGlobal.newRune afterwards makes each pending
		// rune show once.
		if (UIGlobal.newRune != 0) 
		{
			panel.depth = UIGlobal.curDepth + 2;

			newRune = NGUITools.AddChild(boxPanel, Resources.Load("UIPrefabs/openRune") as GameObject);
			newRune.SetActive(true);
			newRune.AddComponent<UIDestroySelf>().delayTime = 2.0f;
			newRune.GetComponent<UISprite>().spriteName = ConfigsData.cfg_runeSkill[UIGlobal.newRune].icon;

			// The animation is parented to the rune object, so it goes away together with it.
			GameObject animation = NGUITools.AddChild (newRune, opneAnim);

			UIGlobal.newRune = 0;
		}
	}

	public void GetNewHero()
	{
        // The hero card waits until no rune is pending and the rune object no longer exists or is
        // inactive, so the two popups don't overlap. newHero is cleared only when the card is
        // actually shown.
        if (UIGlobal.newHero != 0 && UIGlobal.newRune == 0)
        {
            if (newRune == null || !newRune.activeSelf)
            {
                ShowHero(UIGlobal.newHero, "", true);
                UIGlobal.newHero = 0;
            }
        }
	}

    public void ShowHero(uint heroId, string desc, bool eff)
    {
        if (heroId != 0)
        {
            panel.depth = UIGlobal.curDepth + 2;

            // Turning an already open card off before Init and back on afterwards puts it through
            // a disable and enable cycle, so it is shown fresh for the new hero.
            if (heroCard.gameObject.activeSelf)
            {
                heroCard.gameObject.SetActive(false);
            }

            heroCard.Init(heroId);
            heroCard.SetDesc(desc);
            heroCard.gameObject.SetActive(true);
            // When eff is false, the light is hidden explicitly so a light left on by an earlier
            // effect call does not stay visible.
            if (eff)
            {
                UIEffManager.instance.SetGet();
                go_light_hero.SetActive(true);
            }
            else
            {
                go_light_hero.SetActive(false);
            }
        }
    }

    public void ShowHeroMoreInfo(uint heroId)
    {
        if (heroId != 0)
        {
            // The details panel sits at depth +3, above the +2 used by the other popups, so it can
            // open on top of a hero card.
            heroMoreInfo.GetComponent<UIPanel>().depth = UIGlobal.curDepth + 3;
            heroMoreInfo.setPnael.SetDepth();
            heroMoreInfo.Init(heroId);
            heroMoreInfo.ui_self.SetActive(true);
        }
    }

    public void ShowGetItems(List<Item> msg)
    {
        // An empty list shows nothing and leaves the depth unchanged.
        if (msg.Count > 0)
        {
            panel.depth = UIGlobal.curDepth + 2;

            UIEffManager.instance.SetGet();

            ui_showGetItems.gameObject.SetActive(true);
            ui_showGetItems.Init(msg);
        }
    }

    void SetNull()
    {
        ui_itemMsg = null;
        go_bubblingTis = null;
        boxPanel = null;
        panel = null;
        msg_playerInfo = null;
        confirmTips = null;
        ui_itemGuide = null;
        opneAnim = null;
        heroCard = null;
        go_light_hero = null;
        ui_showGetItems = null;
    }

    /// <summary>
    /// Clearing the static instance keeps callers from reaching a destroyed manager.
    /// </summary>
    void OnDestroy()
    {
        instance = null;
        SetNull();
    }
}
