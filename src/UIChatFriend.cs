/*
 * Friend picker for the chat window. Init clears the old rows, resets the scroll position and adds
 * one row per entry in UIGlobal.freinds.Myfriends for the grid to lay out. Clicking a row copies
 * that friend's name into the chat's recipient field and closes the picker.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIChatFriend : MonoBehaviour {

    public GameObject go_chatFriendMsg;
    public UIPanel panel;
    public UIGrid grid;
    public UIButton bt_exit;
    public UIWindowAnimation2 anima;

    List<GameObject> go_msg = new List<GameObject>();

    void Start() {
        EventDelegate.Add(bt_exit.onClick, OnExit);
    }

    public void Init() {
        OnDelete();
        panel.clipOffset = Vector2.zero;
        panel.transform.localPosition = Vector3.zero;
        foreach (Friend fri in UIGlobal.freinds.Myfriends) {
            GameObject msg = NGUITools.AddChild(grid.gameObject, go_chatFriendMsg);
            UIChatFriendMsg chatFriMsg = msg.GetComponent<UIChatFriendMsg>();
            chatFriMsg.Init(fri);
            chatFriMsg.eventClick += EventClick;
            go_msg.Add(msg);
        }
        // UIGrid places these rows, unlike UIChat, which sets each row's position itself.
        grid.repositionNow = true;
    }

    void OnExit() {
        OnDelete();
        anima.OnClose();
    }

    void OnDelete() {
        foreach (GameObject go in go_msg) {
            GameObject.Destroy(go);
        }
        go_msg.Clear();
    }

    public void EventClick(Msg.Friend friend) {
        // Requires UIChat.instance to be set. Closing also destroys the rows.
        UIChat.instance.input_name.value = friend.Fname;
        OnExit();
    }

    void SetNull() {
        go_chatFriendMsg = null;
        panel = null;
        grid = null;
        bt_exit = null;
        anima = null;
        go_msg = null;
    }

    void OnDestroy() {
        SetNull();
    }
}
