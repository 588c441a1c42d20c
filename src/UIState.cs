/*
 * Process-wide static flags used by UI code; three start true and the other four default to false.
 */
using System.Net.Sockets;
using UnityEngine;
public class UIState
{
    public static bool chat_hasPM;
    public static bool hasNewFried;
    public static bool showIntesifySign;
    public static bool showFormatIntesifySign;

    public static bool bossRevive = true;
    public static bool eqRefineUseGold = true;
    public static bool expeditionWin = true;
}
