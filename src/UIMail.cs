/*
 * Builds the mailbox list from UIGlobal.emailData.Emails, one UIMailMsg row per email, and shows
 * the selected mail's text and attachments. mailList and mailGOList are filled together and kept
 * index-aligned, and DeleteMail relies on this to pick a neighbouring mail. Clicking a row whose
 * State is 1 sends email command 1 for that mail; any other state shows the content at once. The
 * get button sends command 2 for curEmail. OnEnter rebuilds the list by tearing everything down
 * first.
 */
using System.Collections.Generic;
using UnityEngine;
using Msg;

public class UIMail : UIBase
{
    public List<UIMailMsg> mailList = new List<UIMailMsg>();
    public List<GameObject> mailGOList = new List<GameObject>();
    /// <summary>
    /// Attachment slot objects created by ShowItem for the current mail.
    /// </summary>
    List<GameObject> itemList = new List<GameObject>();

    public GameObject go_mail;

    public UIGrid grid;

    public GameObject go_item_mail;
    public UIGrid itemGrid;

    public Email curEmail;
    public static UIMail instance;
    private void Awake()
    {
        instance = this;
        UIManager.instance.RegisterUI(this);
    }

    protected override void Start()
    {
        base.Start();
        EventDelegate.Add(bt_getItem.onClick, OnGetItem);
        ShowNewNum();
    }

    public List<UILabel> lb_newNum;
    public UIButton bt_getItem;
    public UILabel lb_title;
    public UILabel lb_content;
    
    public override void OnExit()
    {
        foreach (GameObject item in mailGOList)
        {
            Destroy(item);
        }
        foreach (var item in mailList)
        {
            item.eventClick -= OnEventClick;
        }
        foreach (var item in itemList)
        {
            Destroy(item);
        }
        itemList.Clear();
        mailList.Clear();
        mailGOList.Clear();
        lb_content.text = string.Empty;
        lb_title.text = string.Empty;
    }
    public override void OnEnter()
    {
        // Tearing down first prevents duplicate rows when the panel is entered again.
        OnExit();
        CreateEmail();
        // Nothing is selected right after a rebuild, so the get button stays hidden.
        bt_getItem.gameObject.SetActive(false);
    }

    void OnGetItem()
    {
        if (curEmail != null)
        {
           NetworkMgr.m_pSend.SEND_CG_REQ_CMD_EMAIL(2, curEmail.EmailId);
        }
    }

    void CreateEmail()
    {
        foreach (Email v in UIGlobal.emailData.Emails)
        {
            GameObject go_em = NGUITools.AddChild(grid.gameObject, go_mail);
            mailGOList.Add(go_em);
            UIMailMsg ui_em = go_em.GetComponent<UIMailMsg>();
            ui_em.email = v;
            ui_em.Init();
            ui_em.eventClick += OnEventClick;
            mailList.Add(ui_em);
        }
        // With no mail, the text and the get button are cleared instead of repositioning the grid.
        if (mailGOList.Count != 0)
        {
            grid.repositionNow = true;
        }
        else
        {
           bt_getItem.gameObject.SetActive(false);
           lb_content.text = string.Empty;
           lb_title.text = string.Empty;
        }
    }

    void SetValue()
    {
        // Rebinds rows by index, so mailList must have at least as many rows as Emails has
        // entries.
        for (int i = 0; i < UIGlobal.emailData.Emails.Count; i++)
        {
            mailList[i].email = UIGlobal.emailData.Emails[i];
            mailList[i].Init();
        }
    }

    void OnEventClick(Email em)
    {
        curEmail = em;
        // A mail in state 1 is first sent to the server with command 1, and its content is not
        // shown here.
        if (em.State == 1u)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_CMD_EMAIL(1u, curEmail.EmailId);
        }
        else
        {
            ShowMailContent();
        }
    }
    public void ShowMailContent()
    {
        lb_title.text = curEmail.Name + "\n" + curEmail.Title;
        lb_content.text = curEmail.Content;
        // Places the attachment grid below the content text. With a content height of 120, the
        // grid sits at y = 40 - 120 = -80.
        itemGrid.transform.localPosition = new Vector3(116, 40 - lb_content.height, 0);
        ShowItem();
    }

    void ShowItem()
    {
        foreach (var v in itemList)
        {
            Destroy(v);
        }
        // A mail without attachments hides the get button and creates no slots.
        if (curEmail.Items.Count != 0)
        {
            bt_getItem.gameObject.SetActive(true);
        }
        else
        {
            bt_getItem.gameObject.SetActive(false);
            return;
        }

        foreach (ItemList item in curEmail.Items)
        {
            GameObject go_it = NGUITools.AddChild(itemGrid.gameObject, go_item_mail);
            UIItem_mail ui_it = go_it.GetComponent<UIItem_mail>();
            ui_it.itemId = item.Id;
            ui_it.itemNum = item.Num;
            ui_it.Init();
            itemList.Add(go_it);
        }
        itemGrid.repositionNow = true;
    }

    public void ShowNewNum()
    {
        int c = 0;
        foreach (var em in UIGlobal.emailData.Emails)
        {
            // Every mail not in state 3 counts toward the badge, and a count of zero blanks every
            // badge label.
            if (em.State != 3)
            {
                c++;
            }
        }
        for (int i = 0; i < lb_newNum.Count; i++)
        {
            if (c == 0)
            {
                lb_newNum[i].text = string.Empty;
            }
            else
            {
                lb_newNum[i].text = c.ToString();
            }
        }
    }

    public void DeleteMail(uint id)
    {
        for (int i = 0; i < mailList.Count; i++)
        {
            // Both lists are removed at the same index so they stay aligned.
            if (id == mailList[i].email.EmailId)
            {
                mailList.RemoveAt(i);
                Destroy(mailGOList[i]);
                mailGOList.RemoveAt(i);
                // After the removal, index i holds the mail that followed the deleted one. If i is
                // past the end, the previous mail at i - 1 is chosen; for example, deleting the
                // last of three mails selects index 1.
                if (mailList.Count > i)
                {
                    Debuger.Log("下一封邮件");
                    curEmail = mailList[i].email;
                    // SendMessage runs the row's OnClick, which raises eventClick and passes
                    // through OnEventClick just as a tap would.
                    mailGOList[i].SendMessage("OnClick");
                }
                else if (mailList.Count > 0)
                {
                    Debuger.Log("上一封邮件");
                    foreach (var item in itemList)
                    {
                        Destroy(item);
                    }
                    curEmail = mailList[i-1].email;
                    mailGOList[i-1].SendMessage("OnClick");
                }
                else
                {
                    Debuger.Log("邮箱空了");
                    lb_title.text = string.Empty;
                    lb_content.text = string.Empty;
                    bt_getItem.gameObject.SetActive(false);
                    foreach (var item in itemList)
                    {
                        Destroy(item);
                    }
                }
            }
        }
        grid.repositionNow = true;
    }

    public void UpdateCurEmail(Email em)
    {
        // Every row whose EmailId matches gets the new data and is redrawn.
        curEmail = em;
        foreach (var ui_em in mailList)
        {
            if (em.EmailId == ui_em.email.EmailId)
            {
                ui_em.email = em;
                ui_em.Init();
            }
        }
    }

    void SetNull()
    {
        go_mail = null;
        grid = null;
        go_item_mail = null;
        itemGrid = null;
        curEmail = null;
        mailList = null;
        mailGOList = null;
        lb_newNum = null;
        bt_getItem = null;
        lb_title = null;
        lb_content = null;
        itemList = null;
    }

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
