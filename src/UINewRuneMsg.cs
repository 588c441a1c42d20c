/*
 * One clickable rune icon holding a rune id and slot; clicks are raised through eventClick, and
 * its copies used in the swap tween destroy themselves when the move ends.
 */
using UnityEngine;

public class UINewRuneMsg : MonoBehaviour {
    public UISprite sp_icon;
    public GameObject go_cur;

    public Msg.Rune mRune = new Msg.Rune();

    public delegate void EventDelegate(UINewRuneMsg msg);
    public event EventDelegate eventClick;

    public void Init(uint runeId,uint slot) {
        mRune.Id=runeId;
        mRune.Slot=slot;
        sp_icon.spriteName=ConfigsData.cfg_runeSkill[runeId].icon;
    }

    public void Init(Msg.Rune rune) {
        Init(rune.Id,rune.Slot);
    }

    public void Init() {
        Init(mRune.Id,mRune.Slot);
    }

    public void SetCur(bool isCur) {
        go_cur.SetActive(isCur);
    }

    private void OnClick() {
        if(eventClick!=null) {
            eventClick(this);
        }
    }

    /// <summary>
    /// Run by iTween's oncomplete on each clone; both clones call it, hiding the collider and
    /// reshowing the two picked entries.
    /// </summary>
    private void OnComplete() {
        UINewRune.instance.SetCollider(false);
        UINewRune.instance.SetRuneMsg(true);
        Destroy(this.gameObject);
    }

    void OnDestroy() {
        sp_icon=null;
        go_cur=null;
    }
}
