/*
 * WarFuwenMove is a draggable NGUI object that is dropped onto FuwenCell slots, either by a
 * player's touch or through the AI entry points. A touch drag runs in order: OnPress records the
 * time, OnDragStart checks the restriction, OnDragDropStart takes ownership of the touch, OnDrag
 * moves the object and updates hover previews, and OnDragEnd passes the hovered object to
 * OnDragDropRelease. During a drag every sprite in fuwenlist is tinted black. A release on a valid
 * cell of the same TeamID during War hands the data to that cell, and every path that ends a drag
 * destroys the object. The static _inst tracks the most recently started instance, and Update
 * makes any other live instance destroy itself.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to an object will make it draggable.
/// </summary>

public class WarFuwenMove : MonoBehaviour
{
    /// <summary>
    /// Set in Start and cleared whenever an instance is destroyed here. When a newer instance
    /// replaces it, older instances restore their colours and destroy themselves in their next
    /// Update.
    /// </summary>
    public static WarFuwenMove _inst;
    public UISprite Oneself;
    /// <summary>
    /// Passed to FuwenCell.OnCreatfuwen and used as the key for Getcfg_runeSkill, whose lv decides
    /// whether the release clears the liansuo flag.
    /// </summary>
    public uint m_fuwenID;
    public WarFuwenBase Fuwen;
    /// <summary>
    /// Set only by the list overload of Init. It is previewed on hovered cells and passed to
    /// OnCreatfuwen.
    /// </summary>
    public string icon_name;
    public Restriction restriction = Restriction.None;


    /// <summary>
    /// Scratch reference that holds the last sprite recoloured by SetColorbegin or SetColorEnd.
    /// </summary>
    public UISprite T_UISprite; 

    public bool cloneOnDrag = false;

    protected Transform mTrans;
    protected Transform mParent;
    protected Collider mCollider;
    protected UIRoot mRoot;
    protected UIGrid mGrid;
    protected UITable mTable;
    /// <summary>
    /// int.MinValue means no touch owns this drag. It is not reset afterwards, because the object
    /// is destroyed on release.
    /// </summary>
    protected int mTouchID = int.MinValue;
    protected float mPressTime = 0f;

    /// <summary>
    /// Minimum time the object has to be pressed before dragging starts when the restriction is PressAndHold.
    /// </summary>

    [HideInInspector]
    public float pressAndHoldDelay = 1f;

    /// <summary>
    /// True from the start of a drag until a release method begins.
    /// </summary>
    public bool m_dianji;
    public GameObject CellFe;
    /// <summary>
    /// Cfuwen is the cell hovered this frame and Cfuwen2 is the cell currently showing the preview.
    /// Comparing the two means the cells are refreshed only when the hover changes.
    /// </summary>
    public FuwenCell Cfuwen;
    public FuwenCell Cfuwen2;
    /// <summary>
    /// Mirrors the frame number (1 or 2) passed to OnShowfuwenkuang when the drag starts.
    /// </summary>
    public int m_Show;

    //----符文等级
    public int m_fangxiang = 2;
    public int target = 1;
    public int m_fuwenLV=1;
    public int m_mofanum =1;
    public HolyBuff holybuff;

    // 符文小球列表
    public System.Collections.Generic.List<WarFuwenBase> fuwenlist= new System.Collections.Generic.List<WarFuwenBase>();


    /// <summary>
    /// This must run before any drag, because OnDragDropStart reads mTrans and mCollider.
    /// </summary>
    public virtual void Start()         
    {
        _inst = this;         
        mTrans = transform;

        mCollider = collider;
    }

    public void Update()
    {
        // An instance destroys itself only when another instance is registered, not when _inst is
        // null after a release.
        if (_inst != this&&_inst!=null)
        {
            SetColorEnd();
            NGUITools.Destroy(gameObject);
        }
    }

    /// <summary>
    /// Remember the press time.
    /// </summary>

    void OnPress(bool isPressed) { if (isPressed) mPressTime = RealTime.time; }


    //初始化该符文球
    public void Init(uint id,int mfz,WarFuwenBase obj,int nfx)      
    {                    
        // This overload does not set icon_name or Oneself.spriteName, and it leaves fuwenlist at
        // its previous value.
        m_fuwenID = id;
        m_mofanum = mfz;
        Fuwen = obj;
        m_fangxiang = nfx;       
    }

    public void Init(uint id, int mfz, System.Collections.Generic.List<WarFuwenBase> obj, int nfx, string icon)
    {
        m_fuwenID = id;
        m_mofanum = mfz;
        fuwenlist = obj;
        m_fangxiang = nfx;
        icon_name = icon;
        // Oneself must be assigned in the Inspector before Init is called.
        Oneself.spriteName = icon_name;
    }

    //---开始拖动

    void OnDragStart()
    {
        // A drag that is already owned by a touch ignores new drag starts.
        if (!enabled || mTouchID != int.MinValue) return;

        if (restriction != Restriction.None)
        {
            if (restriction == Restriction.Horizontal)
            {
                // For example, a totalDelta of (3, 5) gives |3| < |5|, so a Horizontal restriction
                // refuses to start the drag.
                Vector2 delta = UICamera.currentTouch.totalDelta;
                if (Mathf.Abs(delta.x) < Mathf.Abs(delta.y)) return;
            }
            else if (restriction == Restriction.Vertical)
            {
                Vector2 delta = UICamera.currentTouch.totalDelta;
                if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y)) return;
            }
            else if (restriction == Restriction.PressAndHold)
            {
                // If the object was pressed at 10.0 s with a delay of 1, the drag can start only
                // once RealTime.time reaches 11.0.
                if (mPressTime + pressAndHoldDelay > RealTime.time) return;
            }
        }

        OnDragDropStart();
    }


    //---拖动中
    void OnDrag(Vector2 delta)
    {
        if (!enabled || mTouchID != UICamera.currentTouchID) return;
        // The screen-pixel delta is scaled into UIRoot units. This needs the UIRoot found by
        // OnDragDropStart, so the object's original parent must have a UIRoot above it.
        OnDragDropMove((Vector3)delta * mRoot.pixelSizeAdjustment);
        if (mTouchID == UICamera.currentTouchID)
        {
            if (UICamera.hoveredObject)
            {
                CellFe = UICamera.hoveredObject;
                Cfuwen = CellFe.GetComponent<FuwenCell>();
                // When the hover changes, the new cell previews icon_name and the previous cell
                // reverts through OnShowhitfuwen.
                if (Cfuwen != Cfuwen2)
                {
                    if (Cfuwen)
                    {
                        Cfuwen.OnShowicon(icon_name);
                    }
                    if (Cfuwen2)
                    {
                        Cfuwen2.OnShowhitfuwen();
                    }
                    Cfuwen2 = Cfuwen;
                }
              
            }
            else
            {
                // Hovering over nothing reverts the last previewed cell.
                if (Cfuwen2 != null)
                {
                    Cfuwen2.OnShowhitfuwen();
                    Cfuwen2 = null;
                }
                
            }
        }
    }

    //拖动结束
    void OnDragEnd()
    {
        if (!enabled || mTouchID != UICamera.currentTouchID) return;
        // The object under the touch at release becomes the drop surface.
        OnDragDropRelease(UICamera.hoveredObject);
    }

    /// <summary>
    /// Notification sent when this object starts to get dragged.
    /// </summary>

    public void OnDragDropStart()
    {
        // With the collider off, hover raycasts reach the cells under the object instead of the
        // object itself.
        if (mCollider != null)
        {
            mCollider.enabled = false;
        }
        mTouchID = UICamera.currentTouchID;
        // The original parent is saved before reparenting, so the UIRoot, UIGrid and UITable are
        // searched from the container the object is leaving.
        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);
        mGrid = NGUITools.FindInParents<UIGrid>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);

        // Reparenting under the drag-drop root lets the object move outside its original
        // container.
        if (UIDragDropRoot.root != null)
            mTrans.parent = UIDragDropRoot.root;

        Vector3 pos = mTrans.localPosition;
        pos.z = 0f;
        mTrans.localPosition = pos;


        // The tween and spring are disabled so they do not pull the object back while it is
        // dragged.
        TweenPosition tp = GetComponent<TweenPosition>();
        if (tp != null) tp.enabled = false;


        SpringPosition sp = GetComponent<SpringPosition>();
        if (sp != null) sp.enabled = false;


        NGUITools.MarkParentAsChanged(gameObject);

        // The grid or table it left is told to reposition and close the gap.
        if (mTable != null) mTable.repositionNow = true;
        if (mGrid != null) mGrid.repositionNow = true;
        // This block, from here to m_dianji, is the same in OnAIDragDropStart.
        SetColorbegin();
        HolyManager._instance.mainui.m_MoveFuwen = true;
        if (m_fangxiang == 1)
        {
            m_Show = 1;
            HolyManager._instance.warscene.OnShowfuwenkuang(1);
        }
        else
        {
            m_Show = 2;
            HolyManager._instance.warscene.OnShowfuwenkuang(2);
        }
        m_dianji = true;
    }


    /// <summary>
    /// 拖拽开始
    /// </summary>
    public void OnAIDragDropStart()
    {
        // Gives the same visual and state changes as a touch drag start, but without disabling the
        // collider, taking a touch ID or reparenting.
        SetColorbegin();
        HolyManager._instance.mainui.m_MoveFuwen = true;
        if (m_fangxiang == 1)
        {
            m_Show = 1;
            HolyManager._instance.warscene.OnShowfuwenkuang(1);
        }
        else
        {
            m_Show = 2;
            HolyManager._instance.warscene.OnShowfuwenkuang(2);
        }
        m_dianji = true;
    }

    void SetColorbegin()
    {
        // Every sprite in the list is set to opaque black; the reverse order of the loop has no
        // effect on the result.
        int nLen = fuwenlist.Count;
        for (int i = nLen - 1; i >= 0; i--)
        {
            T_UISprite = fuwenlist[i].GetComponent<UISprite>();
            T_UISprite.color = new Color(0, 0, 0,1f);
        }
    }
    void SetColorEnd()
    {
        int nLen = fuwenlist.Count;
        for (int i = nLen - 1; i >= 0; i--)
        {
            T_UISprite = fuwenlist[i].GetComponent<UISprite>();
            // Restores the sprites to opaque white, their untinted colour.
            T_UISprite.color = new Color(1, 1, 1, 1f);
        }
    }


    /// <summary>
    /// Adjust the dragged object's position.
    /// </summary>

    protected virtual void OnDragDropMove(Vector3 delta)
    {
        // The delta is already in local units, because OnDrag scales it.
        mTrans.localPosition += delta;
    }

    /// <summary>
    /// Notification sent when the drag event finishes.
    /// </summary>
    // 拖拽结束
    public virtual void OnDragDropRelease(GameObject surface)
    {
        // There are three outcomes: a cell with alpha 0 cancels at once; a matching cell in War
        // creates the item; anything else restores the colours.
        m_dianji = false;
        bool b_is_jiahuo = false;
        if (surface != null)
        {
            FuwenCell ff = surface.GetComponent<FuwenCell>();
            // A cell whose sprite alpha is 0 cancels the drop. The colours are restored, the
            // frames are hidden, and the object is destroyed without creating anything.
            if (ff != null && ff.sprite.alpha == 0)
            {
                if (b_is_jiahuo == false)
                {
                    SetColorEnd();
                }
                HolyManager._instance.mainui.m_MoveFuwen = false;
                HolyManager._instance.warscene.OnHitfuwenkuang();
                OnDestroys();
                return;
            }
            else
            {
                if (ff != null && ff.GetCell())
                {
                    if (m_fangxiang == 1)
                    {
                        // The drop succeeds only when the cell's TeamID equals this side and the
                        // war state is War.
                        if (ff.TeamID == m_fangxiang && HolyManager._instance.warstate == Mes.WarState.War)
                        {
                            ff.OnCreatfuwen(m_fuwenID, icon_name, fuwenlist);
                            OnCleat();
                            ConfigsData.TxtRuneSkill cfg = (ConfigsData.TxtRuneSkill)ConfigsData.Getcfg_runeSkill(m_fuwenID);

                            // The level thresholds differ by side. For example, with lv 2 the
                            // right side (2) clears its flag and calls Onliangji, while the left
                            // side (1) does neither.
                            if (cfg.lv > 2)
                            {
                                HolyManager._instance.mainui.c_fuwenliansuoL.Bm_fuwenliansuo = false;
                                // In Guide wars the flag is cleared, but Onliangji is not called.
                                if (HolyManager._instance.wartype != Mes.WarType.Guide)
                                {
                                    HolyManager._instance.Onliangji(m_fangxiang);
                                }
                            }
                            _inst = null;
                            // This flag stops SetColorEnd, so the sprites handed to the cell stay
                            // black. Execution then falls through to the shared cleanup below.
                            b_is_jiahuo = true;
                            OnDestroys();
                        }
                    }
                    else
                    {
                        if (m_fangxiang == 2)
                        {
                            if (ff.TeamID == m_fangxiang && HolyManager._instance.warstate == Mes.WarState.War)
                            {
                                ff.OnCreatfuwen(m_fuwenID, icon_name, fuwenlist);
                                OnCleat();
                                ConfigsData.TxtRuneSkill cfg = (ConfigsData.TxtRuneSkill)ConfigsData.Getcfg_runeSkill(m_fuwenID);
                                if (cfg.lv > 1)
                                {
                                    HolyManager._instance.mainui.c_fuwenliansuoR.Bm_fuwenliansuo = false;
                                    if (HolyManager._instance.wartype != Mes.WarType.Guide)
                                    {
                                        HolyManager._instance.Onliangji(m_fangxiang);
                                    }
                                }
                                _inst = null;
                                b_is_jiahuo = true;
                                OnDestroys();
                            }
                        }
                    }
                }
            }
        }
        // Every path except the alpha 0 early return reaches this cleanup, including a successful
        // drop. The cleanup clears m_MoveFuwen, hides the frames and destroys the object.
        if (b_is_jiahuo == false)
        {
            SetColorEnd();
        }
        HolyManager._instance.mainui.m_MoveFuwen = false;
        HolyManager._instance.warscene.OnHitfuwenkuang();
        OnDestroys();
    }


    /// <summary>
    /// AI拖拽结束
    /// </summary>
    /// <param name="surface"></param>
    public virtual void OnAIDragDropRelease(GameObject surface)
    {
        // Works like OnDragDropRelease, except that it has no alpha 0 cancel branch.
        m_dianji = false;
        bool b_is_jiahuo = false;
        if (surface != null)
        {
            FuwenCell ff = surface.GetComponent<FuwenCell>();
            if (ff != null && ff.GetCell())
            {
                if (m_fangxiang == 1)
                {
                    if (ff.TeamID == m_fangxiang && HolyManager._instance.warstate == Mes.WarState.War)
                    {
                        ff.OnCreatfuwen(m_fuwenID, icon_name, fuwenlist);
                        OnCleat();
                        ConfigsData.TxtRuneSkill cfg = (ConfigsData.TxtRuneSkill)ConfigsData.Getcfg_runeSkill(m_fuwenID);

                        if (cfg.lv > 2)
                        {
                            HolyManager._instance.mainui.c_fuwenliansuoL.Bm_fuwenliansuo = false;
                            if (HolyManager._instance.wartype != Mes.WarType.Guide)
                            {
                                HolyManager._instance.Onliangji(m_fangxiang);
                            }
                        }
                        _inst = null;
                        b_is_jiahuo = true;
                        OnDestroys();
                    }
                }
                else
                {
                    if (m_fangxiang == 2)
                    {
                        if (ff.TeamID == m_fangxiang && HolyManager._instance.warstate == Mes.WarState.War)
                        {
                            ff.OnCreatfuwen(m_fuwenID, icon_name, fuwenlist);
                            OnCleat();
                            ConfigsData.TxtRuneSkill cfg = (ConfigsData.TxtRuneSkill)ConfigsData.Getcfg_runeSkill(m_fuwenID);
                            if (cfg.lv > 1)
                            {
                                HolyManager._instance.mainui.c_fuwenliansuoR.Bm_fuwenliansuo = false;
                                if (HolyManager._instance.wartype != Mes.WarType.Guide)
                                {
                                    HolyManager._instance.Onliangji(m_fangxiang);
                                }
                            }
                            _inst = null;
                            b_is_jiahuo = true;
                            OnDestroys();
                        }
                    }
                }
            }
        }
        if (b_is_jiahuo == false)
        {
            SetColorEnd();
        }
        HolyManager._instance.mainui.m_MoveFuwen = false;
        HolyManager._instance.warscene.OnHitfuwenkuang();
        OnDestroys();
    }

    void OnCleat()
    {
    }

    void OnDestroys()
    {        
        // _inst is cleared even when it points to a newer instance.
        _inst = null;
        NGUITools.Destroy(gameObject);
    }


    /// <summary>
    /// 中断拖拽
    /// </summary>
    public void OnNOShowfuwen()
    {
        // Aborts a drag with the same cleanup as a failed drop: colours are restored, m_MoveFuwen
        // is cleared, the frames are hidden and the object is destroyed.
        SetColorEnd();
        HolyManager._instance.mainui.m_MoveFuwen = false;
        HolyManager._instance.warscene.OnHitfuwenkuang();
        _inst = null;
        NGUITools.Destroy(gameObject);
    }

    /// <summary>
    /// Read only by OnDragStart, which it uses to decide whether a drag may begin.
    /// </summary>
    public enum Restriction
    {
        None,
        Horizontal,
        Vertical,
        PressAndHold,
    }
}
