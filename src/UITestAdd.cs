/*
 * Test panel that sends add-item and add-hero requests to the server from three input fields when
 * the add button is clicked.
 */
using UnityEngine;
using Msg;

public class UITestAdd : MonoBehaviour
{
    public UIInput itemId;
    public UIInput itemNum;
    public UIInput heroId;
    public UIButton bt_add;

    public GameObject go_testAddBox;
    // Use this for initialization
    void Start()
    {
        EventDelegate.Add(bt_add.onClick, OnAdd);
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// The item and hero requests are independent, so one click can send both. Empty fields are
    /// skipped, and uint.Parse throws on text that is not a whole number within uint range.
    /// </summary>
    void OnAdd()
    {
        if (itemId != null && itemNum != null)
        {
            if (itemId.value != string.Empty && itemNum.value != string.Empty)
            {
                uint id = uint.Parse(itemId.value);
                uint num = uint.Parse(itemNum.value);
                NetworkMgr.m_pSend.SEND_CG_REQ_ADD_ITEM(id, num);
            }
        }


        if (heroId != null)
        {
            if (heroId.value != string.Empty)
            {
                uint hid = uint.Parse(heroId.value);
                NetworkMgr.m_pSend.SEND_CG_REQ_ADD_HERO(hid);
            }
        }
    }

}
