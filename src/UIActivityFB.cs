/*
 * Runs the challenge-dungeon screen. Picking a dungeon type checks the player level against that
 * type's first stage, then fills a three-stage selector whose buttons are enabled per stage
 * opening level. Stage ids are derived as curType * 10000 + stage, so the type chosen in
 * OnSelectFB is the state OnLv later uses to build the id it hands to UIQuickEnter. Remaining
 * attempts come from UIGlobal.playerdata.SoulFb and are shown against MaxTime. With no attempts
 * left, a stage click opens the challenge shop instead.
 */
using UnityEngine;

public class UIActivityFB : UIBase
{
	/// <summary>
	/// These values feed the stage id formula: FB_EXP 1 gives ids 10001 to 10003, FB_SILVER 2 gives
	/// 20001 to 20003, and FB_EQ 3 gives 30001 to 30003, matching the first-stage keys checked in
	/// OnSelectFB.
	/// </summary>
	public enum FBType
	{
		NULL = 0,
		FB_EXP = 1,
		FB_SILVER = 2,
		FB_EQ = 3,
		FB_GEM = 4
	}

	public static UIActivityFB instance;

	public UIButton bt_exp;
	public UIButton bt_eq;
	public UIButton bt_silver;
	public UILabel lb_time;
	public UIButton bt_buy;

	public GameObject ui_selectLv;

	public UILabel lb_num;
	public UISprite sp_lv1;
	public UISprite sp_lv2;
	public UISprite sp_lv3;
	public UIButton bt_Lv1;
	public UIButton bt_Lv2;
	public UIButton bt_Lv3;
	public UILabel lb_Lv1_open;
	public UILabel lb_Lv2_open;
	public UILabel lb_Lv3_open;
	private FBType curType;
	private uint _id;
	private uint mTime;
	/// <summary>
	/// Used only as the denominator of the attempts text; nothing here caps SoulFb against it.
	/// </summary>
	private int MaxTime = 6;

	private void Awake()
	{
		instance = this;
		UIManager.instance.RegisterUI(this);
	}

	protected override void Start()
	{
		base.Start();
		EventDelegate.Add(bt_exp.onClick, OnSelectFB);
		EventDelegate.Add(bt_eq.onClick, OnSelectFB);
		EventDelegate.Add(bt_silver.onClick, OnSelectFB);
		EventDelegate.Add(bt_Lv1.onClick, OnLv);
		EventDelegate.Add(bt_Lv2.onClick, OnLv);
		EventDelegate.Add(bt_Lv3.onClick, OnLv);
		EventDelegate.Add(bt_buy.onClick, OnBuy);
	}

	public override void OnEnter()
	{
		Init();
	}

	public override void OnExit()
	{
	}

	private void Init()
	{
		lb_time.text = UIMethod.LoadUIText(50001) + UIGlobal.playerdata.SoulFb + "/" + MaxTime;
	}

	/// <summary>
	/// Writes the same text as Init so the counter can be refreshed while the screen stays open.
	/// </summary>
	public void UpdateTimeNum()
	{
		lb_time.text = UIMethod.LoadUIText(50001) + UIGlobal.playerdata.SoulFb + "/" + MaxTime;
	}

	private void OnSelectFB()
	{
		// Set only when the clicked type passes its level check; it gates filling and showing the
		// stage selector.
		bool flag = false;
		// All three type buttons share this handler, so UIButton.current tells which one was
		// clicked; the checks are separate ifs, but only one can match.
		if (UIButton.current == bt_eq)
		{
			if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_ChallengeFb[30001u].opneLv)
			{
				sp_lv3.spriteName = (sp_lv2.spriteName = (sp_lv1.spriteName = "ui_fbnd_mj"));
				curType = FBType.FB_EQ;
				flag = true;
			}
			else
			{
				string text = string.Empty;
				text = string.Format(UIMethod.LoadUIText(50002), ConfigsData.cfg_ChallengeFb[30001u].opneLv.ToString());
				UIBoxManager.instance.CommonTips(text);
			}
		}
		if (UIButton.current == bt_exp)
		{
			if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_ChallengeFb[10001u].opneLv)
			{
				sp_lv3.spriteName = (sp_lv2.spriteName = (sp_lv1.spriteName = "ui_fbnd_ll"));
				curType = FBType.FB_EXP;
				flag = true;
			}
			else
			{
				string text2 = string.Empty;
				text2 = string.Format(UIMethod.LoadUIText(50003), ConfigsData.cfg_ChallengeFb[10001u].opneLv.ToString());
				UIBoxManager.instance.CommonTips(text2);
			}
		}
		if (UIButton.current == bt_silver)
		{
			if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_ChallengeFb[20001u].opneLv)
			{
				sp_lv3.spriteName = (sp_lv2.spriteName = (sp_lv1.spriteName = "ui_fbnd_mf"));
				curType = FBType.FB_SILVER;
				flag = true;
			}
			else
			{
				string text3 = string.Empty;
				text3 = string.Format(UIMethod.LoadUIText(50004), ConfigsData.cfg_ChallengeFb[20001u].opneLv.ToString());
				UIBoxManager.instance.CommonTips(text3);
			}
		}
		if (flag)
		{
			lb_num.text = string.Format(UIMethod.LoadUIText(50005), UIGlobal.playerdata.SoulFb.ToString(), MaxTime.ToString());
			// Each stage's key is curType * 10000 + n; for example, FB_SILVER stage 2 looks up
			// 20002. A stage above the player's level gets a black sprite and a disabled button,
			// while its opening-level label is written either way.
			if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_ChallengeFb[(uint)((int)curType * 10000 + 1)].opneLv)
			{
				lb_Lv1_open.text = string.Format(UIMethod.LoadUIText(50006), ConfigsData.cfg_ChallengeFb[(uint)((int)curType * 10000 + 1)].opneLv.ToString());
				sp_lv1.color = Color.white;
				bt_Lv1.isEnabled = true;
			}
			else
			{
				lb_Lv1_open.text = string.Format(UIMethod.LoadUIText(50006), ConfigsData.cfg_ChallengeFb[(uint)((int)curType * 10000 + 1)].opneLv.ToString());
				sp_lv1.color = Color.black;
				bt_Lv1.isEnabled = false;
			}
			if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_ChallengeFb[(uint)((int)curType * 10000 + 2)].opneLv)
			{
				lb_Lv2_open.text = string.Format(UIMethod.LoadUIText(50006), ConfigsData.cfg_ChallengeFb[(uint)((int)curType * 10000 + 2)].opneLv.ToString());
				sp_lv2.color = Color.white;
				bt_Lv2.isEnabled = true;
			}
			else
			{
				lb_Lv2_open.text = ConfigsData.cfg_ChallengeFb[(uint)((int)curType * 10000 + 2)].opneLv + "级开启";
				lb_Lv2_open.text = string.Format(UIMethod.LoadUIText(50006), ConfigsData.cfg_ChallengeFb[(uint)((int)curType * 10000 + 2)].opneLv.ToString());
				sp_lv2.color = Color.black;
				bt_Lv2.isEnabled = false;
			}
			if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_ChallengeFb[(uint)((int)curType * 10000 + 3)].opneLv)
			{
				lb_Lv3_open.text = string.Format(UIMethod.LoadUIText(50006), ConfigsData.cfg_ChallengeFb[(uint)((int)curType * 10000 + 3)].opneLv.ToString());
				sp_lv3.color = Color.white;
				bt_Lv3.isEnabled = true;
			}
			else
			{
				lb_Lv3_open.text = string.Format(UIMethod.LoadUIText(50006), ConfigsData.cfg_ChallengeFb[(uint)((int)curType * 10000 + 3)].opneLv.ToString());
				sp_lv3.color = Color.black;
				bt_Lv3.isEnabled = false;
			}
			ui_selectLv.SetActive(true);
		}
	}

	private void OnLv()
	{
		// If none of the three buttons matched, _id keeps the value from the previous click.
		if (UIButton.current == bt_Lv1)
		{
			_id = (uint)((int)curType * 10000 + 1);
		}
		else if (UIButton.current == bt_Lv2)
		{
			_id = (uint)((int)curType * 10000 + 2);
		}
		else if (UIButton.current == bt_Lv3)
		{
			_id = (uint)((int)curType * 10000 + 3);
		}
		// Attempts are checked before level, so with zero attempts the shop opens even for a stage
		// the player could not enter.
		if (UIGlobal.playerdata.SoulFb > 0)
		{
			if (UIGlobal.playerdata.Lv >= ConfigsData.cfg_ChallengeFb[_id].opneLv)
			{
				// The coroutine runs on this component, so it stops if this object is disabled or
				// destroyed.
				StartCoroutine(UIQuickEnter.EnterChallengeReady(_id, 0.02f));
			}
			else
			{
				UIBoxManager.instance.CommonTips(UIMethod.LoadUIText(30020));
			}
		}
		else
		{
			UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.CHALLENGE);
		}
	}

	private void OnBuy()
	{
		UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.CHALLENGE);
	}

	public void EnterFB()
	{
	}

	private void SetNull()
	{
		bt_exp = null;
		bt_eq = null;
		bt_silver = null;
		lb_time = null;
		bt_buy = null;
		ui_selectLv = null;
		lb_num = null;
		sp_lv1 = null;
		sp_lv2 = null;
		sp_lv3 = null;
		bt_Lv1 = null;
		bt_Lv2 = null;
		bt_Lv3 = null;
		lb_Lv1_open = null;
		lb_Lv2_open = null;
	}

	private void OnDestroy()
	{
		// Clears the static reference and unregisters from UIManager when it still exists, then
		// drops the serialized references.
		instance = null;
		if (UIManager.instance != null)
		{
			UIManager.instance.UnRegisterUI(GetType().Name);
		}
		SetNull();
	}
}
