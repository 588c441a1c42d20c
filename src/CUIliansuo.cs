/*
 * Mirrors two chain indicators, left and right, from the c_fuwenliansuoL and c_fuwenliansuoR state
 * on HolyManager's main UI. Start hides both and records their active flags. Update watches for a
 * flag change and either copies level and position and shows the indicator, or hides it. Every
 * frame it also copies the source position, whatever the flag, so the indicator follows its
 * anchor.
 */
using UnityEngine;

public class CUIliansuo : MonoBehaviour
{
    [System.Serializable]
    public class Cliansuo 
    {
        public UISprite sprite;                                           //精灵
        public Transform Object;                                          //浮空连锁位置
        public int  lv;                                                     //等级
        public Vector3 pos;                                               //位置
        public CAnim Canim;
    }
    public Cliansuo m_liansuoL;
    public Cliansuo m_liansuoR;

    /// <summary>
    /// These are the last flags seen, compared each frame to detect a change.
    /// </summary>
    private bool b_liansuoL = false;
    private bool b_liansuoR = false;
	// Use this for initialization
	void Start () 
    {
        OnCloseliansuo(m_liansuoL);
        OnCloseliansuo(m_liansuoR);
        // The flags are recorded after hiding. A chain already active here counts as no change, so
        // it stays hidden until its flag turns false and then true again.
        b_liansuoL = HolyManager._instance.mainui.c_fuwenliansuoL.Bm_fuwenliansuo;
        b_liansuoR = HolyManager._instance.mainui.c_fuwenliansuoR.Bm_fuwenliansuo;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (b_liansuoL != HolyManager._instance.mainui.c_fuwenliansuoL.Bm_fuwenliansuo)                                 //左
        {
            b_liansuoL = HolyManager._instance.mainui.c_fuwenliansuoL.Bm_fuwenliansuo;

            if (b_liansuoL)                                                                                                   //如果为True
            {
                m_liansuoL.lv = HolyManager._instance.mainui.c_fuwenliansuoL.LV;
                if (HolyManager._instance.mainui.c_fuwenliansuoL.pos)
                {
                    m_liansuoL.pos = HolyManager._instance.mainui.c_fuwenliansuoL.pos.transform.localPosition;
                }
                // The sprite and animation are turned on here because OnOpenliansuo only places
                // and scales them.
                m_liansuoL.sprite.enabled = true;
                m_liansuoL.Canim.enabled = true;
                OnOpenliansuo(m_liansuoL);
            }
            else
            {
                OnCloseliansuo(m_liansuoL);
            }
        }
        // This runs every frame while the source has a pos, even when the indicator is hidden; the
        // sprite stays disabled, but its transform keeps being updated.
        if (HolyManager._instance.mainui.c_fuwenliansuoL.pos)                                                                 //优化使位置固定
        {
            m_liansuoL.pos = HolyManager._instance.mainui.c_fuwenliansuoL.pos.transform.localPosition;
            OnOpenliansuo(m_liansuoL);
        }


        if (b_liansuoR != HolyManager._instance.mainui.c_fuwenliansuoR.Bm_fuwenliansuo)                                  //右
        {
            b_liansuoR = HolyManager._instance.mainui.c_fuwenliansuoR.Bm_fuwenliansuo;

            if (b_liansuoR)                                                                                                   //如果为True
            {
                m_liansuoR.lv = HolyManager._instance.mainui.c_fuwenliansuoR.LV;
                if (HolyManager._instance.mainui.c_fuwenliansuoR.pos)
                {
                    m_liansuoR.pos = HolyManager._instance.mainui.c_fuwenliansuoR.pos.transform.localPosition;
                }
                m_liansuoR.sprite.enabled = true;
                m_liansuoR.Canim.enabled = true;
                OnOpenliansuo(m_liansuoR);
            }
            else
            {
                OnCloseliansuo(m_liansuoR);
            }
        }
        if (HolyManager._instance.mainui.c_fuwenliansuoR.pos)                                                               //优化使位置固定
        {
            m_liansuoR.pos = HolyManager._instance.mainui.c_fuwenliansuoR.pos.transform.localPosition;
            OnOpenliansuo(m_liansuoR);
        }


	}
    void OnOpenliansuo(Cliansuo liansou)                   //某攻等级提升1-3 为1级
    {
        // Object is not checked, so the guard only covers sprite and Canim.
        if (liansou.sprite != null && liansou.Canim)
        {
            // lv / 3 is integer division. lv 0 to 2 gives x scale 0, lv 3 to 5 gives 0.85, and lv
            // 6 gives 1.7.
            liansou.Object.transform.localScale = new Vector3(liansou.lv / 3 * 0.85f, 0.85f, 1f);
            liansou.Object.transform.localPosition = liansou.pos;
        }
    }
    void OnCloseliansuo(Cliansuo liansou)
    {
        // The indicator is hidden by disabling its sprite and animation; its transform is left as
        // it was.
        if (liansou.sprite != null && liansou.Canim)
        {
            liansou.sprite.enabled = false;
            liansou.Canim.enabled = false;
        }

    }
}
