/*
 * Shows one notice entry: a title line prefixed by its time and an indented body. Open plays the
 * tween and flips the state sprite vertically; clicks toggle that flip.
 */
using System.Collections.Generic;
using UnityEngine;

public class UINoticeMsg : MonoBehaviour {
    public UILabel lb_title;
    public UIPlayTween ptw;
    public UISprite sp_state;

    private KeyValuePair<uint, ConfigsData.TxtNotice> local;
    public UILabel lb_desc;

    public void Init(KeyValuePair<uint, ConfigsData.TxtNotice> info) {
        local=info;
        lb_title.text=info.Value.time+"    "+info.Value.title;
        string str=info.Value.desc;
        // Config text marks breaks as "/n", which is turned into real newlines.
        str=str.Replace("/n","\n");
        lb_desc.text="      "+UIConstValue.Black+str;
    }

    public void Open() {
        ptw.Play(true);
        sp_state.flip=UISprite.Flip.Vertically;
    }

    private void OnClick() {
        if(sp_state.flip== UISprite.Flip.Vertically) {
            sp_state.flip=UISprite.Flip.Nothing;
        } else {
            sp_state.flip=UISprite.Flip.Vertically;
        }
    }

    void OnDestroy() {
        lb_title=null;
    }
}
