/*
 * Builds the launch event side panel and switches the page shown beside it. On each entry,
 * SetButton enables the time-limited tabs and tints them white or grey. It also stacks all tabs so
 * running events come first, and picks the default aType. Init then runs the matching page's Init,
 * writes the time left, and refreshes every badge. Tab clicks all go to OnChange, which maps
 * UIButton.current to an aType and calls Init again, so aType is the one piece of state tying the
 * tabs to the pages.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Launch event tab panel: sorts tabs so running events come first, picks the default tab and shows
/// the chosen page with its time left.
/// </summary>
public class UIOpenServiceActivity : UIBase {

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so other code can reach the panel only while it
    /// exists.
    /// </summary>
    public static UIOpenServiceActivity instance;

    /// <summary>
    /// Each tab button is paired with the widget under it; SetButton tints the widget white when
    /// the event window is open and grey when it is closed.
    /// </summary>
    public UIButton tg_dayPay;
    public UIWidget wg_dayPay;
    public UIButton tg_conRank;
    public UIWidget wg_conRank;
    public UIButton tg_addPay;
    public UIWidget wg_addPay;
    public UIButton tg_limitedLvUp;
    public UIWidget wg_limitedLvUp;
    public UIButton tg_cornucopia;
    public UIWidget wg_cornucopia;
    public UIButton tg_loopPay;
    public UIWidget wg_loopPay;
    public UIButton tg_checkIn;
    public UIWidget wg_checkIn;
    public UIButton tg_luckyRoller;
    public UIWidget wg_luckyRoller;
    public UIButton tg_ctsConsume;
    public UIWidget wg_ctsConsume;
    public UIButton tg_firstpay;
    public UIWidget wg_firstpay;
    public UIButton tg_dayGoldNum;
    public UIWidget wg_dayGoldNum;
    public UIButton tg_vipGift;
    public UIWidget wg_vipGift;

    public UILabel lb_openTime;
    public UILabel lb_gold;
    public UILabel lb_silver;
    /// <summary>
    /// Badge objects, one per tab; each is shown or hidden by its own Update*Sign method from a
    /// UIMethod check.
    /// </summary>
    public GameObject go_daySign;
    public GameObject go_addSign;
    public GameObject go_lvUpSign;
    public GameObject go_loopSign;
    public GameObject go_checkInSign;
    public GameObject go_goldRollerSign;
    public GameObject go_ctsConsumeSign;
    public GameObject go_firstSign;
    public GameObject go_dayGoldNum;
    public GameObject go_vipGiftSign;

    /// <summary>
    /// The page currently chosen; written by SetButton or OnChange and read by Init to pick the
    /// page and its time window.
    /// </summary>
    public ActivityType aType;
    /// <summary>
    /// Sub-page components; Init calls Init only on the one that matches aType, and OnExit forwards
    /// to some of them.
    /// </summary>
    public UIOpenSerDayPay ui_dayPay;
    public UIOpenServiceConsumeRank ui_conRank;
    public UIOpenSerAddPay ui_addPay;
    public UIOpenServiceLimitedLvUp ui_limLvUp;
    public UIOpenSerCornucopia ui_cornucopia;
    public UIOpenSerLoopPay ui_loopPay;
    public UIOpenserCheckIn ui_checkIn;
    public UIOpenSerLuckyRoller ui_luckyRoller;
    public UIOpenSerCtsConsume ui_ctsConsume;
    public UIOpenSerFirstPay ui_firstPay;
    public UIOpenSerDayGold ui_dayGoldNum;
    public UIOpenSerVipGift ui_vipGift;

    /// <summary>
    /// Scroll bar for the tab list; its onChange drives UpdatePBar, which shows or hides the go_up
    /// and go_down arrows.
    /// </summary>
    public UIProgressBar proBar;
    public GameObject go_up;
    public GameObject go_down;

    /// <summary>
    /// Tab entries in the order vals is built: check-in, add-pay, level-up, cornucopia, day gold,
    /// day pay, loop pay, roller, consume, rank, after an unconditional slot 0 and a second fixed
    /// slot before day pay.
    /// </summary>
    public List<UIToggledOffset> buttonSort;

    /// <summary>
    /// Registers with UIManager before Start runs; OnDestroy undoes this by unregistering the class
    /// name.
    /// </summary>
    void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

	// Use this for initialization
	void Start () {

        // Runs the UIBase start-up before any handlers are added.
        base.Start();
        // Every tab feeds the same OnChange, which tells them apart by comparing UIButton.current
        // with each field.
        EventDelegate.Add(tg_dayPay.onClick,new EventDelegate.Callback(OnChange));
        EventDelegate.Add(tg_conRank.onClick,new EventDelegate.Callback(OnChange));
        EventDelegate.Add(tg_addPay.onClick,new EventDelegate.Callback(OnChange));
        EventDelegate.Add(tg_limitedLvUp.onClick,new EventDelegate.Callback(OnChange));
        EventDelegate.Add(tg_cornucopia.onClick, new EventDelegate.Callback(OnChange));
        EventDelegate.Add(tg_loopPay.onClick,new EventDelegate.Callback(OnChange));
        EventDelegate.Add(tg_checkIn.onClick, new EventDelegate.Callback(OnChange));
        EventDelegate.Add(tg_luckyRoller.onClick,new EventDelegate.Callback(OnChange));
        EventDelegate.Add(tg_ctsConsume.onClick,new EventDelegate.Callback(OnChange));
        EventDelegate.Add(tg_firstpay.onClick,new EventDelegate.Callback(OnChange));
        EventDelegate.Add(proBar.onChange,new EventDelegate.Callback(UpdatePBar));
        EventDelegate.Add(tg_dayGoldNum.onClick,new EventDelegate.Callback(OnChange));
        EventDelegate.Add(tg_vipGift.onClick,new EventDelegate.Callback(OnChange));
        // Keeps the scroll arrows in step with the bar value through UpdatePBar.
        proBar.enabled = true;
	}

    /// <summary>
    /// Only the ten time-limited tabs get isEnabled here; first pay and VIP gift keep whatever
    /// isEnabled they already have, and the picking chain below reads them as they are.
    /// </summary>
    void SetButton()
    {
        tg_addPay.isEnabled = UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.ADDPAY);
		tg_checkIn.isEnabled = UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.CHECKIN);
        tg_conRank.isEnabled = UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.CONSUMERANK);
        tg_cornucopia.isEnabled = UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.CORNUCOPIA);
        tg_ctsConsume.isEnabled = UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.CTSCONSUME);
        tg_dayPay.isEnabled = UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.DAYPAY);
        tg_limitedLvUp.isEnabled = UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.LIMITEDLVUP);
        tg_loopPay.isEnabled = UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.LOOPPAY);
        tg_luckyRoller.isEnabled = UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.LUCKYROLLER);
        tg_dayGoldNum.isEnabled = UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.DAYGOLDNUM);
        // Running events take slots counting up from 0; closed ones take slots counting down from
        // the bottom, so closed tabs sink to the end in reverse order.
        int num = 0;
        int sortNum = 11;
        // Two tabs are hidden on YYB, so the bottom slot is 9 instead of 11.
        if (UIMethod.IsYYB())
            sortNum = 9;

        // vals[i] is the slot for buttonSort[i], so entries must be added in the exact buttonSort
        // order described above.
        List<int> vals = new List<int>();
        // Example off YYB with only check-in closed: vals becomes 0, 11, 1, 2, 3, 4, 5, 6, 7, 8,
        // 9, 10, so check-in drops to slot 11 at y = -715 and the others keep their order.
        vals.Add(num);
        num++;
        if (UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.CHECKIN))
        {
            wg_checkIn.color = Color.white;
            vals.Add(num);
            num++;
        }
        else
        {
            wg_checkIn.color = Color.grey;
            vals.Add(sortNum);
            sortNum--;
        }
        if (UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.ADDPAY))
        {
            wg_addPay.color = Color.white;
            vals.Add(num);
            num++;
        }
        else
        {
            wg_addPay.color = Color.grey;
            vals.Add(sortNum);
            sortNum--;
        }
        if (UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.LIMITEDLVUP))
        {
            wg_limitedLvUp.color = Color.white;
            vals.Add(num);
            num++;
        }
        else
        {
            wg_limitedLvUp.color = Color.grey;
            vals.Add(sortNum);
            sortNum--;
        }

        if (UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.CORNUCOPIA))
        {
            wg_cornucopia.color = Color.white;
            vals.Add(num);
            num++;
        }
        else
        {
            wg_cornucopia.color = Color.grey;
            vals.Add(sortNum);
            sortNum--;
        }
        // On YYB the day gold tab is hidden whether or not its window is open, and vals gets no
        // entry for it.
        if (UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.DAYGOLDNUM))
        {
            if (UIMethod.IsYYB())
            {
                tg_dayGoldNum.gameObject.SetActive(false);
				// Removes the entry at index 5 so buttonSort stays aligned with vals, which gets
				// no value for this tab.
				if (!yybTabsRemoved)
					buttonSort.RemoveAt(5);
            }
            else
            {                
                wg_dayGoldNum.color = Color.white;
                vals.Add(num);
                num++;
            }
        }
        else
        {
            if (UIMethod.IsYYB())
            {
                tg_dayGoldNum.gameObject.SetActive(false);
				if (!yybTabsRemoved)
					buttonSort.RemoveAt(5);
            }
            else
            {
                wg_dayGoldNum.color = Color.grey;

                vals.Add(sortNum);
                sortNum--;
            }            
        }
        // This fixed slot always takes the next running position, whatever the event states are.
        vals.Add(num);
        num++;
        if (UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.DAYPAY))
        {
            if (UIMethod.IsYYB())
            {
                // Index 6 here is the day pay entry after the earlier removal at 5 shifted the
                // list; both removals must stay in this order.
                if (!yybTabsRemoved)
                    buttonSort.RemoveAt(6);
                tg_dayPay.gameObject.SetActive(false);
            }
            else
            {                
                wg_dayPay.color = Color.white;
                vals.Add(num);
                num++;
            }
        }
        else
        {
            if (UIMethod.IsYYB())
            {
                tg_dayPay.gameObject.SetActive(false);
				if (!yybTabsRemoved)
					buttonSort.RemoveAt(6);
            }
            else
            {
                wg_dayPay.color = Color.grey;

                vals.Add(sortNum);
                sortNum--;
            }           
        }
        // buttonSort keeps its content across entries, so the flag makes the two RemoveAt calls
        // happen only on the first SetButton run.
        if (UIMethod.IsYYB())
            yybTabsRemoved = true;
        if (UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.LOOPPAY))
        {
            wg_loopPay.color = Color.white;
            vals.Add(num);
            num++;
        }
        else
        {
            wg_loopPay.color = Color.grey;
            vals.Add(sortNum);
            sortNum--;
        }
        if (UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.LUCKYROLLER))
        {
            wg_luckyRoller.color = Color.white;
            vals.Add(num);
            num++;
        }
        else
        {
            wg_luckyRoller.color = Color.grey;
            vals.Add(sortNum);
            sortNum--;
        }
        if (UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.CTSCONSUME))
        {
            wg_ctsConsume.color = Color.white;
            vals.Add(num);
            num++;
        }
        else
        {
            wg_ctsConsume.color = Color.grey;
            vals.Add(sortNum);
            sortNum--;
        }
        if (UIMethod.CheckActControlsTime(UIConstValue.ActivityEvent.CONSUMERANK))
        {
            wg_conRank.color = Color.white;
            vals.Add(num);
            num++;
        }
        else
        {
            wg_conRank.color = Color.grey;
            vals.Add(sortNum);
            sortNum--;
        }
        // Each slot is 65 units high, e.g. slot 3 sits at y = -195; the selected tab shifts 21
        // units right.
        for (int i = 0; i < buttonSort.Count;++i)
        {
            // The loop runs over buttonSort.Count, so vals needs at least that many entries.
            buttonSort[i].activateOffset = new Vector3(21, vals[i] * -65);
            buttonSort[i].deactivateOffset = new Vector3(0, vals[i] * -65);
            buttonSort[i].transform.localPosition = new Vector3(0f, vals[i] * -65);
        }
        // The first enabled tab in this priority order becomes the selected page; later branches
        // apply only when earlier tabs are disabled.
        if (tg_firstpay.isEnabled)
        {
            // Setting the toggle only marks the tab as selected; the page itself is chosen by
            // aType, which Init reads next.
            tg_firstpay.GetComponent<UIToggle>().value = true;
            aType = ActivityType.FirsPay;
        }
        else if (tg_checkIn.isEnabled)
        {
            tg_checkIn.GetComponent<UIToggle>().value = true;
            aType = ActivityType.CheckIn;
        }
        else if (tg_addPay.isEnabled)
        {
            tg_addPay.GetComponent<UIToggle>().value = true;
            aType = ActivityType.AddPay;
        }
        else if (tg_limitedLvUp.isEnabled)
        {
            tg_limitedLvUp.GetComponent<UIToggle>().value = true;
            aType = ActivityType.LimitedLvUp;
        }
        else if (tg_cornucopia.isEnabled)
        {
            tg_cornucopia.GetComponent<UIToggle>().value = true;
            aType = ActivityType.Cornucopia;
        }
        else if (tg_dayGoldNum.isEnabled && !UIMethod.IsYYB())
        {
            tg_dayGoldNum.GetComponent<UIToggle>().value = true;
            aType = ActivityType.DayGoldNum;
        }
        else if (tg_vipGift.isEnabled)
        {
            // In this priority order VIP gift comes ahead of day pay, even though it has no slot
            // among the sorted entries.
            tg_vipGift.GetComponent<UIToggle>().value = true;
            aType = ActivityType.VIPGift;
        }
        else if (tg_dayPay.isEnabled && !UIMethod.IsYYB())
        {
            tg_dayPay.GetComponent<UIToggle>().value=true;
            aType = ActivityType.DayPay;
        }
        else if (tg_loopPay.isEnabled)
        {
            tg_loopPay.GetComponent<UIToggle>().value=true;
            aType = ActivityType.LoopPay;
        }
        else if (tg_luckyRoller.isEnabled)
        {
            tg_luckyRoller.GetComponent<UIToggle>().value=true;
            aType = ActivityType.LuckyRoller;
        }
        else if (tg_ctsConsume.isEnabled)
        {
            tg_ctsConsume.GetComponent<UIToggle>().value=true;
            aType = ActivityType.CtsConsume;
        }
        else if (tg_conRank.isEnabled)
        {
            tg_conRank.GetComponent<UIToggle>().value =true;
            aType = ActivityType.ConsumeRank;
        }

        
    }

    /// <summary>
    /// Arrows hint at more content: up shows past 0.3, down below 0.7, both between.
    /// </summary>
    private void UpdatePBar()
    {
        if (proBar.value > 0.3f)
        {
            go_up.gameObject.SetActive(true);
        }
        else
        {
            go_up.gameObject.SetActive(false);
        }
        if (proBar.value < 0.7f)
        {
            go_down.gameObject.SetActive(true);
        }
        else
        {
            go_down.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clearing recButton lets the first tab click after entry count as a change, even on the tab
    /// used last time.
    /// </summary>
    public override void OnEnter()
    {
        // SetButton must run before Init because it picks aType, which Init uses to choose the
        // page.
        recButton = null;
        SetButton();
        Init();
        UpdateGold();
        UpdateSilver();
    }

    /// <summary>
    /// Forwards the exit to six of the sub-pages so each can reset its own state.
    /// </summary>
    public override void OnExit()
    {
        ui_dayPay.OnExit();
        ui_limLvUp.OnExit();
        ui_addPay.OnExit();
        ui_firstPay.OnExit();
        ui_dayGoldNum.OnExit();
        ui_vipGift.OnExit();
    }

    /// <summary>
    /// Runs only the chosen page's Init, then rewrites the time label from that event's window and
    /// refreshes all ten badges whatever the page.
    /// </summary>
    public void Init()
    {
        // First pay and VIP gift set aet to 0, which means no time limit and shows the infinite
        // text.
        UIConstValue.ActivityEvent aet = UIConstValue.ActivityEvent.ADDPAY;
        switch (aType)
        {
            case ActivityType.DayPay:
                ui_dayPay.Init();  
                aet = UIConstValue.ActivityEvent.DAYPAY;  
                break;
            case ActivityType.ConsumeRank:
                ui_conRank.Init(); 
                aet = UIConstValue.ActivityEvent.CONSUMERANK;  
                break;
            case ActivityType.AddPay:
                ui_addPay.Init();
                aet = UIConstValue.ActivityEvent.ADDPAY;
                break;
            case ActivityType.LimitedLvUp:
                ui_limLvUp.Init(); 
                aet = UIConstValue.ActivityEvent.LIMITEDLVUP;  
                break;
            case ActivityType.Cornucopia:
                ui_cornucopia.Init();  
                aet = UIConstValue.ActivityEvent.CORNUCOPIA;  
                break;
            case ActivityType.LoopPay:
                ui_loopPay.Init();   
                aet = UIConstValue.ActivityEvent.LOOPPAY;  
                break;
            case ActivityType.CheckIn:
                ui_checkIn.Init();   
                aet = UIConstValue.ActivityEvent.CHECKIN;  
                break;
            case ActivityType.LuckyRoller:
                ui_luckyRoller.Init();   
                aet = UIConstValue.ActivityEvent.LUCKYROLLER;  
                break;
            case ActivityType.CtsConsume:
                ui_ctsConsume.Init();  
                aet = UIConstValue.ActivityEvent.CTSCONSUME;  
                break;
            case ActivityType.DayGoldNum:
                ui_dayGoldNum.Init();
                aet = UIConstValue.ActivityEvent.DAYGOLDNUM;  
                break;
            case ActivityType.FirsPay:
                ui_firstPay.Init();
                aet = 0;
                break;
            case ActivityType.VIPGift:
                ui_vipGift.Init();
                aet = 0;
                break;
        }
        // The ADDPAY default is replaced in every listed case, so it only stands when aType
        // matches none of them.
        if (aet != 0)
        {
            // Fetches the start and end times the server sent for this event.
            Msg.ActControl ac = UIMethod.GetActControlsTime(aet);
            // A StartTime of 0 is shown as no time limit.
            if (ac.StartTime != 0)
            {
                DateTime adt = UITimer.TimeChange(ac.StartTime);
                DateTime odt = UITimer.TimeChange(ac.OverTime);
                // Time left counts to OverTime from server time, not device time; minutes are not
                // zero padded.
                TimeSpan ts = odt.Subtract(UITimer.ServerTime);
                // Example: 1 day, 3 hours and 5 minutes left shows 01, 03 and 5, each wrapped in
                // the colour tag and closed with [-].
                lb_openTime.text = UIMethod.LoadUIText(52066, UIConstValue.Greed + ts.Days.ToString("00") + "[-]", UIConstValue.Greed + ts.Hours.ToString("00") + "[-]", UIConstValue.Greed + ts.Minutes + "[-]");
            }
            else
            {
                lb_openTime.text = UIMethod.LoadUIText(52066, UIConstValue.Greed + "∞[-]", UIConstValue.Greed + "∞[-]", UIConstValue.Greed + "∞[-]");
            }
        }
        else
        {
            lb_openTime.text = UIMethod.LoadUIText(52066, UIConstValue.Greed + "∞[-]", UIConstValue.Greed + "∞[-]", UIConstValue.Greed + "∞[-]");
        }
        // Every badge is refreshed, not only the current tab's, so claims made on any page show up
        // in all of them.
        UpdateDaySign();
        UpdateAddSign();
        UpdateCheckInSign();
        UpdateCtsConsumeSign();
        UpdateLoopSign();
        UpdateLvUpSign();
        UpdateRollerSign();
        UpdateFristGiftSign();
        UpdateDayGoldNumSign();
        UpdateVipGiftSign();
    }

    private UIButton recButton;
    private bool yybTabsRemoved;
    /// <summary>
    /// Maps the clicked button to an aType and rebuilds the page through Init. A button that
    /// matches no branch leaves aType unchanged, and Init reruns the same page.
    /// </summary>
    void OnChange()
    {        
        // Ignores repeat clicks on the tab already shown, so its page is not reinitialised and
        // rerequested.
        if (UIButton.current != recButton)
        {
            recButton = UIButton.current;
        }
        else
        {
            return;
        }
        if (UIButton.current == tg_dayPay)
        {
            aType = ActivityType.DayPay;
        }
        else if (UIButton.current == tg_conRank)
        {
            aType = ActivityType.ConsumeRank;
        }
        else if (UIButton.current == tg_addPay)
        {
            aType = ActivityType.AddPay;
        }
        else if (UIButton.current == tg_limitedLvUp)
        {
            aType = ActivityType.LimitedLvUp;
        }
        else if (UIButton.current == tg_cornucopia)
        {
            aType = ActivityType.Cornucopia;
        }
        else if (UIButton.current == tg_loopPay)
        {
            aType = ActivityType.LoopPay;
        }
        else if (UIButton.current == tg_checkIn)
        {
            aType = ActivityType.CheckIn;
        }
        else if (UIButton.current == tg_luckyRoller)
        {
            aType = ActivityType.LuckyRoller;
        }
        else if (UIButton.current == tg_ctsConsume)
        {
            aType = ActivityType.CtsConsume;
        }
        else if (UIButton.current == tg_dayGoldNum)
        {
            aType = ActivityType.DayGoldNum;
        }
        else if (UIButton.current == tg_firstpay)
        {
            aType = ActivityType.FirsPay;
        }
        else if (UIButton.current == tg_vipGift)
        {
            aType = ActivityType.VIPGift;
        }
        Init();
    }

    /// <summary>
    /// Gold is shown as the raw number, while silver goes through UIMethod.SetNum formatting.
    /// </summary>
    public void UpdateGold()
    {
        lb_gold.text = UIGlobal.playerdata.Gold.ToString();
    }

    public void UpdateSilver()
    {
        lb_silver.text = UIMethod.SetNum( UIGlobal.playerdata.Silver);
    }

    /// <summary>
    /// Each Update*Sign method mirrors one UIMethod check into its badge; pages can call them
    /// directly after a claim.
    /// </summary>
    public void UpdateDaySign()
    {
        go_daySign.SetActive(UIMethod.OpenSerActivity_daySign());
    }

    public void UpdateAddSign()
    {
        go_addSign.SetActive(UIMethod.OpenSerActivity_addSign());
    }

    public void UpdateLvUpSign()
    {
        go_lvUpSign.SetActive(UIMethod.OpenSerActivity_lvUpSign());
    }

    public void UpdateLoopSign()
    {
        go_loopSign.SetActive(UIMethod.OpenSerActivity_loopSign());
    }

    public void UpdateCheckInSign()
    {
        go_checkInSign.SetActive(UIMethod.OpenSerActivity_checkInSign());
    }

    public void UpdateCtsConsumeSign()
    {
        go_ctsConsumeSign.SetActive(UIMethod.OpenSerActivity_ctsConsumeSign());
    }

    public void UpdateRollerSign()
    {
        go_goldRollerSign.SetActive(UIMethod.OpenSerGoldRollerSign());
    }

    public void UpdateFristGiftSign()
    {
        go_firstSign.SetActive(UIMethod.OpenSerFristGiftSign());
    }

    public void UpdateDayGoldNumSign()
    {
        go_dayGoldNum.SetActive(UIMethod.OpenSerDayGoldSign());
    }
	
	public void UpdateVipGiftSign()
	{		
		go_vipGiftSign.SetActive(UIMethod.VipPrizeSign());		
	}

    void SetNull()
    {

    }

    /// <summary>
    /// The null check covers teardown, when UIManager may already be gone; the static instance is
    /// cleared either way.
    /// </summary>
    void OnDestroy()
    {
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(this.GetType().Name);
        }
        instance = null;
        SetNull();
    }
}
