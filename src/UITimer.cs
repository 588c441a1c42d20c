/*
 * Keeps a running server clock. GetServerTime seeds it from a count of seconds, a repeating
 * one-second invoke advances it, and UpdateLocalTime corrects drift against
 * Time.realtimeSinceStartup before asking the server again.
 */
using System;
using UnityEngine;
using Msg;

public class UITimer : MonoBehaviour
{
    public static DateTime ServerTime = new DateTime();

    public float updateHz;

    private static int recTime = 0;

    public static UITimer instance = null;

    public static uint second;
    public static MsgServerTime serverTime;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void GetServerTime(uint _time)
    {
        second = _time;
        // recTime is server seconds minus real seconds since startup, an offset that stays
        // constant while the clock keeps pace.
        recTime = (int)_time - (int)Time.realtimeSinceStartup;
        // Cancelling before restarting keeps repeated syncs from doubling the tick rate.
        CancelInvoke("UpdateTime");
        // Seconds are added to 1970-01-01 08:00 UTC, eight hours after the Unix epoch.
        ServerTime = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc).AddSeconds(_time);
        Debuger.Log("服务器当前时间:" + ServerTime.ToString());
        InvokeRepeating("UpdateTime", 1, 1f);
    }

    /// <summary>
    /// 向服务器请求服务器系统时间
    /// </summary>
    public static void CheckTime()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(MsgId.ID_MsgServerTime);
    }

    public static DateTime TimeChange(uint _time)
    {
        return new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc).AddSeconds(_time);
    }

    void UpdateTime()
    {
        ServerTime = ServerTime.AddSeconds(1);
        second++;
    }

    public static void UpdateLocalTime()
    {
        // Adds the ticks the invoke missed. For example, with recTime 1000, real time 70 and
        // second 1060, add is 1000 - 990 = 10, which brings second to 1070.
        int add = recTime - ((int)second - (int)Time.realtimeSinceStartup);
        second = (uint)(second + add);
        ServerTime = ServerTime.AddSeconds(add);
        recTime = (int)second - (int)Time.realtimeSinceStartup;
        CheckTime();
    }
}
