using UnityEngine;
using Msg;

/// <summary>
/// One row in the opponent list, holding the arena entry it shows. The player's own row hides the
/// challenge button, uses a highlighted sprite and shows a win count of 2 or more. Other rows offer
/// a challenge, which goes to the ready screen if challenges remain and opens the challenge
/// purchase box otherwise.
/// </summary>
public class UIArenaMsg : MonoBehaviour 
{
    public UISprite widget = null;
    public UISprite sp_icon = null;
    public UILabel lb_rank = null;
    public UILabel lb_fight = null;
    public UILabel lb_name = null;
    public UIButton bt_challenge = null;
    public UILabel lb_winTime = null;
    public Arena arena = new Arena();
    // Use this for initialization
    void Start () 
    {
        EventDelegate.Add(bt_challenge.onClick, OnChallenge);
    }
	
    public void Init(Arena ar)
    {
        // The entry is kept so that OnChallenge can pass it to the ready screen.
        arena = ar;
        lb_rank.text = ar.Slot.ToString();
        lb_name.text = ar.Name;
        lb_fight.text = UIMethod.LoadUIText(50023)+ar.Fight.ToString();
        if (ar.PlayerId == UIGlobal.playerdata.PlayerId)
        {
            bt_challenge.gameObject.SetActive(false);
            widget.spriteName = "ui_jm_hdb_xz";
            // The win label is shown only when ArenaNum is 2 or more. Values below that hide it.
            if (UIGlobal.playerdata.ArenaNum >= 2)
            {
                lb_winTime.gameObject.SetActive(true);
                lb_winTime.text = UIGlobal.playerdata.ArenaNum + UIMethod.LoadUIText(50024);
            }
            else
                lb_winTime.gameObject.SetActive(false);
        }
        else
        {
            lb_winTime.gameObject.SetActive(false);
            bt_challenge.gameObject.SetActive(true);
            widget.spriteName = "ui_jm_hdb";
        }
        // A head value of 0 leaves the icon unchanged. An exception while setting the icon is
        // caught and logged, so one bad value does not stop the row from being filled.
        if (arena.Head != 0)
        {
            try
            {
                UIMethod.SetPlayerHeadIcon(arena.Head, sp_icon);
            }
            catch
            {
                Debuger.LogError("HeroId:" + arena.Head + ",is error");
            }
        }
    }

    
    void OnChallenge()
    {
        // Any positive challenge count allows a challenge. At 0 the purchase box opens, the same
        // one the screen's buy button uses.
        if (UIGlobal.playerdata.ArenaChallenge > 0)
        {
            StartCoroutine(UIQuickEnter.EnterArenaReady(arena, 0.02f));
        }
        else
        {
            UIBoxManager.instance.CommonBuy(UICommonShop.ShopType.ARENA_CHALLENGE);
        }
    }

    void OnDestroy()
    {
        widget = null;
        sp_icon = null;
        lb_rank = null;
        lb_fight = null;
        lb_name = null;
        bt_challenge=null ;
        lb_winTime = null;
    }
}
