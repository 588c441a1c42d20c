/*
 * Sends the typed text as a chat request with 5u as the first argument, shows common tip 12109
 * when the text is empty, and then clears the input in both cases.
 */
using UnityEngine;
using Msg;

public class UIPvpChat : MonoBehaviour
{
    public UIButton bt_send;

    public UIInput input_content;

    public UIButton bt_exit;

    void Start()
    {
        EventDelegate.Add(bt_send.onClick, OnSend);
    }

    void OnSend()
    {
        if (input_content.value != string.Empty)
        {
            NetworkMgr.m_pSend.SEND_CG_REQ_CHAT(5u, input_content.value);
        }
        else
        {
            UIBoxManager.instance.CommonTips(12109);
        }
		input_content.value = string.Empty;
    }
}
