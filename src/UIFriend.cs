/*
 * Drives a four-tab friend screen: friends, banned users, incoming requests, and a manual
 * add/search tab. Tab clicks go to OnChange, which sets curType; SetButtonCur then shows that
 * tab's image, points curData at the matching list in UIGlobal.freinds (an empty list for ADD) and
 * sets which action buttons are visible; Init rebuilds one row per entry in curData. Clicking a
 * row stores its Friend in curFriend through EventClick, and the action buttons send network
 * requests about that friend. Search results arrive through ShowSearchFriend, which also rebuilds
 * the rows.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;


//好友界面
/*
 * 模块依赖关系:
 * 1.被聊天界面影响：增加最近聊天
 * */
public class UIFriend : UIBase
{
    public UIButton bt_friendList;      //好友列表按钮
    public GameObject go_friendList;    //好友列表图片
    public UIButton bt_banList;         //屏蔽名单按钮
    public GameObject go_banList;       //屏蔽名单图片
    public UIButton bt_reqList;         //请求列表按钮
    public GameObject go_reqList;       //请求列表图片
    public UIButton bt_add;             //手动添加按钮
    public GameObject go_add;           //手动添加按钮
    public GameObject go_friendMsg;     //每个人的数据
    public GameObject panel;            //滚动窗口
    public UIGrid grid;                 //好友网格
    public GameObject go_reqListSign;   //请求表界面里面,自动添加添加标志
    public UIButton bt_ban;             //屏蔽按钮
    public UIButton bt_delete;          //删除按钮
    public UIButton bt_chat;            //聊天按钮
    public UIButton bt_check;           //查看按钮
    public UIButton bt_refuse;          //拒绝请求
    public UIButton bt_agree;           //同意请求
    public UIButton bt_search;          //查询按钮
    public UIButton bt_deleBan;         //删除屏蔽用户
    public UIInput input_name;          //输入框
    public UILabel lb_num;              //上限的文字

    public static UIFriend instance;

    /// <summary>
    /// Set only by a row click through EventClick, and cleared by OnChange, so an action never
    /// targets a row from the previously shown tab.
    /// </summary>
    private Friend curFriend;              //当前选中的好友

    public UIType curType;              //当前类型
    public enum UIType
    {
        FRIEND,
        BAN,
        REQ,
        ADD,
        /// <summary>
        /// All shares FRIEND's value 0, which is also the field default, so a freshly created
        /// screen opens on the friend tab.
        /// </summary>
        All = FRIEND,
    }
    /// <summary>
    /// For BAN, FRIEND and REQ this holds the same List reference as UIGlobal.freinds, so Init
    /// shows whatever those shared lists contain at the time it runs.
    /// </summary>
    private List<Friend> curData = new List<Friend>();      //当前数据
    /// <summary>
    /// Keeps every row created by Init so the next Init can destroy them before building new ones.
    /// </summary>
    private List<GameObject> go_msg = new List<GameObject>();   //创建所有对象
    /// <summary>
    /// Last tab button pressed; OnChange compares against it to ignore repeat clicks on the active
    /// tab.
    /// </summary>
    private UIButton curButton;
    
	#region 通用

    void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

	// Use this for initialization
	protected override void Start ()
    {
        base.Start();
        // All four tab buttons share OnChange, which tells them apart through UIButton.current.
        EventDelegate.Add(bt_add.onClick, OnChange);
        EventDelegate.Add(bt_banList.onClick, OnChange);
        EventDelegate.Add(bt_friendList.onClick, OnChange);
        EventDelegate.Add(bt_reqList.onClick, OnChange);

        EventDelegate.Add(bt_ban.onClick, OnBan);
        EventDelegate.Add(bt_delete.onClick, OnDelete);
        EventDelegate.Add(bt_chat.onClick, OnChat);
        EventDelegate.Add(bt_check.onClick, OnCheck);

        EventDelegate.Add(bt_refuse.onClick, OnRefuse);
        EventDelegate.Add(bt_agree.onClick, OnAgree);

        EventDelegate.Add(bt_search.onClick, OnSearch);

        EventDelegate.Add(bt_deleBan.onClick, OnDeleBan);
    }

    /// <summary>
    /// //进入界面的时候初始化数据
    /// </summary>
    public override void OnEnter()
    {
        // SetButtonCur must run before Init because it picks the curData list that Init turns into
        // rows; curType persists, so reopening shows the last tab used.
        SetButtonCur();
        Init();
        // Entering the screen counts as seeing new friend activity; the main screen's friend sign
        // is refreshed only while the main UI is open.
        UIState.hasNewFried = false;
        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
        {
            UIMainMessage.instance.SetFriendSign();
        }
    }
    /// <summary>
    /// 退出界面的时候清除数据
    /// </summary>
    public override void OnExit()
    {
        UIState.hasNewFried = false;
        if (UIGlobal.openUI.Contains(UIGlobal.UI.MAIN))
        {
            UIMainMessage.instance.SetFriendSign();
        }
    }
	#endregion

	#region 逻辑
    /// <summary>
    /// 初始化信息
    /// </summary>
    public void Init()
    {
        // The count always comes from Myfriends whatever tab is shown, against a fixed cap of 50,
        // e.g. 12 friends gives the text for id 52020 followed by "12/50".
        lb_num.text = UIMethod.LoadUIText(52020) + UIGlobal.freinds.Myfriends.Count + "/50";
        // Old rows are destroyed first so switching tabs or receiving search results never stacks
        // rows.
        foreach (var go in go_msg)
        {
            Destroy(go);
            Debuger.Log("Clear:" + go.name);
        }
        go_msg.Clear();
        // Tells each row whether it is being shown in the ADD tab.
        bool isAdd = (curType == UIType.ADD) ? true : false;
        foreach (var f in curData)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, go_friendMsg);
            UIFriendMsg uimsg = go.GetComponent<UIFriendMsg>();
            uimsg.Init(f, isAdd);
            // Each row reports a click back through EventClick, which is the only way curFriend
            // gets set.
            uimsg.eventClick += EventClick;
            go_msg.Add(go);
        }
        // Asks the UIGrid to lay out the newly added children.
        grid.repositionNow = true;
        ReqSign();
    }
    /// <summary>
    /// 分割4块的按钮回调
    /// </summary>
    void OnChange()
    {
        // Clicking the active tab again returns here without rebuilding and without clearing the
        // selection.
        if (curButton == UIButton.current)
        {
            return;
        }
        curButton = UIButton.current;
        curFriend = null;
        if (curButton == bt_add)
        {
            curType = UIType.ADD;
        }
        else if (curButton == bt_banList)
        {
            curType = UIType.BAN;
        }
        else if (curButton == bt_friendList)
        {
            curType = UIType.FRIEND;
        }
        else
        {
            // Only the four tab buttons are wired to OnChange, so this branch is reached by
            // bt_reqList.
            curType = UIType.REQ;
        }
        SetButtonCur();
        Init();
    }
    /// <summary>
    /// 设置按钮状态和数据来源
    /// </summary>
    void SetButtonCur()
    {
        switch (curType)
        {
            case UIType.ADD: go_add.SetActive(true); go_banList.SetActive(false); go_friendList.SetActive(false); go_reqList.SetActive(false);
                // The add tab starts with a fresh empty list, so the grid stays empty until
                // ShowSearchFriend supplies results.
                curData = new List<Friend>();
                break;
            case UIType.BAN: go_add.SetActive(false); go_banList.SetActive(true); go_friendList.SetActive(false); go_reqList.SetActive(false);
                curData = UIGlobal.freinds.Banfriends;
                break;
            case UIType.FRIEND: go_add.SetActive(false); go_banList.SetActive(false); go_friendList.SetActive(true); go_reqList.SetActive(false);
                curData = UIGlobal.freinds.Myfriends;
                break;
            case UIType.REQ: go_add.SetActive(false); go_banList.SetActive(false); go_friendList.SetActive(false); go_reqList.SetActive(true);
                curData = UIGlobal.freinds.Reqfriends;
                break;
        }
        SetButton();
    }
    /// <summary>
    /// 设置按钮
    /// </summary>
    void SetButton()
    {
        // Visibility per tab: refuse and agree on REQ; delete and chat on FRIEND; search and the
        // name input on ADD; unban on BAN; ban on FRIEND and REQ. bt_check is not touched here, so
        // it keeps its own state on every tab.
        if (curType == UIType.REQ)
        {
            bt_refuse.gameObject.SetActive(true);
            bt_agree.gameObject.SetActive(true);
        }
        else
        {
            bt_refuse.gameObject.SetActive(false);
            bt_agree.gameObject.SetActive(false);
        }

        if (curType == UIType.FRIEND)
        {
            bt_delete.gameObject.SetActive(true);
            bt_chat.gameObject.SetActive(true);
        }
        else
        {
            bt_delete.gameObject.SetActive(false);
            bt_chat.gameObject.SetActive(false);
        }
        if (curType == UIType.ADD)
        {
            bt_search.gameObject.SetActive(true);
            input_name.gameObject.SetActive(true);
        }
        else
        {
            bt_search.gameObject.SetActive(false);
            input_name.gameObject.SetActive(false);
        }
        if (curType == UIType.BAN)
        {
            bt_deleBan.gameObject.SetActive(true);
        }
        else
        {
            bt_deleBan.gameObject.SetActive(false);
        }
        if (curType == UIType.FRIEND || curType == UIType.REQ)
        {
            bt_ban.gameObject.SetActive(true);
        }
        else
        {
            bt_ban.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 消息项选中回调
    /// </summary>
    /// <param name="f">选中数据</param>
    void EventClick(Friend f)
    {
        curFriend = f;
    }
    /// <summary>
    /// 屏蔽
    /// </summary>
    void OnBan()
    {
        if (curFriend != null)
        {
            // The same ban request is used for unbanning; 1 is sent here and 2 in OnDeleBan.
            NetworkMgr.m_pSend.SEND_CG_REQ_BAN_FRIEND(curFriend.Fid, 1);
        }
    }
    /// <summary>
    /// 删除
    /// </summary>
    void OnDelete()
    {
        if (curFriend != null)
        {
            // The list is not changed locally; any update must come from the server's reply.
            NetworkMgr.m_pSend.SEND_CG_REQ_DEL_FRIEND(curFriend.Fid);
        }
    }
    /// <summary>
    /// 聊天
    /// </summary>
    void OnChat()
    {
        if (curFriend != null)
        {
            // Private chat is opened by friend name rather than by id.
            UIChat.instance.EnterPrivateChat(curFriend.Fname);
        }
    }
    /// <summary>
    /// 查看
    /// </summary>
    void OnCheck()
    {
        if (curFriend != null)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_LOOKUP_INFO(curFriend.Fid);
        }
    }
    /// <summary>
    /// 拒绝
    /// </summary>
    void OnRefuse()
    {
        if (curFriend != null)
        {
            // Refusing and agreeing share the add-friend request; 2 is sent here and 1 in OnAgree.
            NetworkMgr.m_pSend.SEND_CG_REQ_ADD_FRIEND(curFriend.Fid, 2);
        }
    }
    /// <summary>
    /// 同意
    /// </summary>
    void OnAgree()
    {
        if (curFriend != null)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_ADD_FRIEND(curFriend.Fid, 1);
        }
    }
    /// <summary>
    /// 查询
    /// </summary>
    void OnSearch()
    {
        // Empty input sends nothing; any other text is sent as typed.
        if (input_name.value != string.Empty)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_SEARCH_FRIEND(input_name.value);
        }
    }
    /// <summary>
    /// 解除屏蔽
    /// </summary>
    void OnDeleBan()
    {
        if (curFriend != null)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_BAN_FRIEND(curFriend.Fid, 2);
        }
    }
    /// <summary>
    /// 展示找到的好友
    /// </summary>
    /// <param name="fri"></param>
    public void ShowSearchFriend(List<Friend> fri)
    {
        // Replaces curData without changing curType or the tab buttons; the next SetButtonCur call
        // points curData back at a UIGlobal.freinds list.
        curData = fri;
        Init();
    }

	#endregion

	#region 请求标志
    public void ReqSign()
    {
        // Request-tab marker visibility follows UIMethod.FriendSign(), and is refreshed on every
        // Init.
        this.go_reqListSign.SetActive(UIMethod.FriendSign());
    }
	#endregion


    /// <summary>
    /// 清空所有空间
    /// </summary>
    void SetNull()
    {
        // Called only from OnDestroy, releasing references to scene objects and lists once the
        // screen is gone.
        bt_friendList = null;      //好友列表按钮
        go_friendList = null;    //好友列表图片
        bt_banList = null;         //屏蔽名单按钮
        go_banList = null;       //屏蔽名单图片
        bt_reqList = null;         //请求列表按钮
        go_reqList = null;       //请求列表图片
        bt_add = null;             //手动添加按钮
        go_add = null;           //手动添加按钮
        go_friendMsg = null;     //每个人的数据
        panel = null;            //滚动窗口
        grid = null;                 //好友网格
        
        bt_ban = null;             //屏蔽按钮
        bt_delete = null;          //删除按钮
        bt_chat = null;            //聊天按钮
        bt_check = null;           //查看按钮

        bt_refuse = null;          //拒绝请求
        bt_agree = null;           //同意请求

        bt_search = null;          //查询按钮
        bt_deleBan = null;         //删除屏蔽用户
        input_name = null;          //输入框

        curData = null;
        curFriend = null;
        go_msg = null;
        curButton = null;
    }

    void OnDestroy()
    {
        // Unregistering is skipped when no UIManager instance exists.
        if (UIManager.instance != null)
        {
            UIManager.instance.UnRegisterUI(this.GetType().Name);
        }
        instance = null;
        SetNull();
    }
}
