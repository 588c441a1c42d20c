/*
 * Fills and drives the detail panel for one city. InitAttackUI shows name, honor and production,
 * then either the owner's name with a live held-time clock or, for an empty city, the order count
 * against its cost. It then chooses between the give-up and attack buttons by whether the player
 * is the owner. InitOccupy is a separate layout with two occupy choices, and each layout hides the
 * other's controls. The order count comes from the stuffData entry whose ItemId is 122012, and the
 * buttons send give-up or enter requests or start the battle through UIQuickEnter.
 */
using UnityEngine;
using Mes;
using Msg;

public class UICityAttack : MonoBehaviour
{
    //战斗界面
    public GameObject ui_attack;
    //出战视图组
    public GameObject go_labelGroup;
    //战城池界面-城池名称
    public UILabel lb_at_cityName;
    //战城池界面-城主姓名
    public UILabel lb_at_ownName;
    //战城池界面-城池荣誉
    public UILabel lb_at_honor;
    //战城池界面-城池生产
    public UILabel lb_at_maxSilver;
    //城主占领时间
    public UILabel lb_at_ownTime;
    //战城池界面-出战费用
    public UILabel lb_at_useNum;
    //状态
    public UISprite sp_state;
    //状态体
    public UILabel lb_state;
    //战斗力
    public UILabel lb_fight;

    //出战 
    public UIButton bt_at_attack;
    //放弃
    public UIButton bt_at_giveUp;
    //占有必要性提示
    public UILabel lb_at_occupy;
    //城主占有城池
    public UIButton bt_at_occupy;
    //非城主占领城池
    public UIButton bt_at_notOccupy;

    //当前出战的城池
    public Msg.City curCity = new Msg.City();

    void Start()
    {
        // Both occupy buttons share OnOccupy, which tells them apart through UIButton.current.
        EventDelegate.Add(bt_at_attack.onClick, OnAttack);
        EventDelegate.Add(bt_at_giveUp.onClick, OnGiveUp);
        EventDelegate.Add(bt_at_notOccupy.onClick, OnOccupy);
        EventDelegate.Add(bt_at_occupy.onClick, OnOccupy);
    }

	public void InitOccupy(Msg.City city)
	{
		curCity = city;
		// This layout has no owner time, so any clock left from a previously shown city is
		// stopped.
		CancelInvoke("UpdateOwnTime");
		sp_state.gameObject.SetActive(false);
		go_labelGroup.SetActive(false);
		// Indexing cfg_city throws if the CityId has no config entry; the same holds in
		// InitAttackUI and OnAttack.
		ConfigsData.TxtCity txtCity = ConfigsData.cfg_city[city.CityId];
		lb_at_cityName.text = UIConstValue.Black + txtCity.cityName;
		lb_at_useNum.gameObject.SetActive(false);
		bt_at_occupy.gameObject.SetActive(true);
		bt_at_notOccupy.gameObject.SetActive(true);
		bt_at_attack.gameObject.SetActive(false);
		bt_at_giveUp.gameObject.SetActive(false);
		lb_at_occupy.gameObject.SetActive(true);
		lb_at_occupy.text = UIMethod.LoadUIText(50063, UIGlobal.citySilver.ToString());
		ui_attack.SetActive(true);
	}

    /// <summary>
    /// 初始化攻城界面UI
    /// </summary>
    /// <param name="city">城市数据</param>
    public void InitAttackUI(Msg.City city)
    {
        curCity = city;
        // The clock is cancelled before it may be restarted, so switching cities never leaves two
        // clocks ticking.
        CancelInvoke("UpdateOwnTime");
        ConfigsData.TxtCity txtCity = ConfigsData.cfg_city[city.CityId];
        lb_at_cityName.text = UIConstValue.Black + txtCity.cityName;
        lb_at_honor.text = UIMethod.LoadUIText(50065, new string[] { UIConstValue.Greed + txtCity.silver + "[-]", "20" });
        // Reads as current production over the maximum; for example, Produce 300 with maxSilver
        // 1000 shows 300 then "/" and the 50064 text holding 1000.
        lb_at_maxSilver.text = UIConstValue.Greed + city.Produce + "/" + UIMethod.LoadUIText(50064, txtCity.maxSilver + "[-]");
        sp_state.gameObject.SetActive(true);
        go_labelGroup.SetActive(true);
        //城市占领城主
        if (city.Owner.Id != 0)
        {
            // The raw seconds set just below show only until the first tick of UpdateOwnTime
            // replaces them with hours:minutes:seconds.
            InvokeRepeating("UpdateOwnTime", 0F, 1.0F);
            lb_at_ownName.text = UIConstValue.Red + UIMethod.LoadUIText(50066, "[-]" + UIConstValue.Black + city.Owner.Name + "[-]" + UIConstValue.Red);
            lb_at_ownTime.text = (UITimer.second - city.Owner.Time).ToString();
            sp_state.color = Color.black;
            lb_state.text = UIMethod.LoadUIText(50067);
            //战力
            lb_fight.text = UIConstValue.Red + city.Owner.FightScore;
        }
        //城池空白
        else {
            lb_at_ownName.text = UIConstValue.Red + UIMethod.LoadUIText(50068);
            lb_at_ownTime.text = string.Empty;
            lb_at_useNum.gameObject.SetActive(true);
            int needUsenum = GetOrder();
            // Green when orders held meet the city's cost, red otherwise; for example, holding 3
            // with a cost of 5 shows a red "3/5".
            string isenough = txtCity.useNum <= needUsenum ? UIConstValue.Greed : UIConstValue.Red;
            lb_at_useNum.text = UIConstValue.Orange + UIMethod.LoadUIText(50070) + " " + isenough + needUsenum + "/" +
                             txtCity.useNum;
            sp_state.color = Color.black;
            lb_state.text = UIMethod.LoadUIText(50069);
            lb_fight.text = UIConstValue.Red + "????"; ;
        }

        //自己占领的城池
        if (UIGlobal.playerdata.PlayerId == city.Owner.Id)
        {
            lb_at_useNum.gameObject.SetActive(false);
            bt_at_attack.gameObject.SetActive(false);
            bt_at_giveUp.gameObject.SetActive(true);
            sp_state.color = Color.white;
            lb_state.text = UIConstValue.Yellow + UIMethod.LoadUIText(50071);
        }
        else
        {
            bt_at_giveUp.gameObject.SetActive(false);
            bt_at_attack.gameObject.SetActive(true);
            lb_at_useNum.gameObject.SetActive(true);
            int needUsenum = GetOrder();
            string isenough = txtCity.useNum <= needUsenum ? UIConstValue.Greed : UIConstValue.Red;
            lb_at_useNum.text = UIConstValue.Orange + UIMethod.LoadUIText(50070) + " " + isenough + needUsenum + "/" +
                             txtCity.useNum;
        }
        // The occupy-only controls are always hidden in this layout, the reverse of InitOccupy.
        lb_at_occupy.gameObject.SetActive(false);
        bt_at_occupy.gameObject.SetActive(false);
        bt_at_notOccupy.gameObject.SetActive(false);
        ui_attack.SetActive(true);
    }

    /// <summary>
    /// 出战.
    /// </summary>
    private void OnAttack()
    {
        Debuger.Log("OnAttack");
        //已有出战城池
        if (UIGlobal.cityData.OwnCity.Id != 0)
        {
            UIBoxManager.instance.CommonTips(12002);
            return;
        }
        //命令值是否足够
        if (GetOrder() >= ConfigsData.cfg_city[curCity.CityId].useNum)
        {
            StartCoroutine(UIQuickEnter.EnterCityReady(curCity, 0.02f));
        }
        else
        {
            UIBoxManager.instance.CommonTips(12072);
        }
    }

    /// <summary>
    /// 放弃出战.
    /// </summary>
    private void OnGiveUp()
    {
        // Give-up sends the entry's Id, not its CityId.
        NetworkMgr.m_pSend.SEND_CG_REQ_GIVEUPCITY(curCity.Id);
    }

    /// <summary>
    /// 占领城池
    /// </summary>
    private void OnOccupy()
    {
        // The occupy button sends 1 and the not-occupy button sends 2.
        if (UIButton.current == bt_at_occupy)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_ENTERCITY(1u);
        }
        else
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_ENTERCITY(2u);
        }
    }

    /// <summary>
    /// 更新城主出战时间
    /// </summary>
    private void UpdateOwnTime()
    {
        // Same elapsed-time formula as the owner clock on the city screen, but based on the owner
        // of the city shown here.
        int timer = (int)(UITimer.second - curCity.Owner.Time);
        lb_at_ownTime.text = (timer / 3600).ToString("00") + ":" + (timer % 3600 / 60).ToString("00") + ":" + (timer % 3600 % 60).ToString("00");
    }

    /// <summary>
    /// 获取命令符
    /// </summary>
    /// <returns></returns>
    private int GetOrder()
    {
        // Returns the Num of the first entry with ItemId 122012, or 0 if there is none, so players
        // without that item always see a shortfall.
        int b = 0;
        foreach (Msg.Item item in UIGlobal.stuffData)
        {
            if (item.ItemId == 122012)
            {
                b = (int)item.Num;
                break;
            }
        }
        return b;
    }

    private void SetNull()
    {
        ui_attack = null;
        lb_at_cityName = null;
        lb_at_ownName = null;
        lb_at_honor = null;
        lb_at_ownTime = null;
        lb_at_useNum = null;
        lb_at_maxSilver = null;
        bt_at_attack = null;
        bt_at_giveUp = null;
        lb_at_occupy = null;
        bt_at_occupy = null;
        bt_at_notOccupy = null;
        curCity = null;
        go_labelGroup = null;
        sp_state = null;
        lb_state = null;
        lb_fight = null;
    }

    void OnDestroy()
    {
        SetNull();
    }
}
