/*
 * Displays a hero card from the hero config and, when canTurn is set, flips it on click with a
 * rotation tween that reveals a description background. isBg records which side is up, and
 * turnNext blocks clicks until the tween's onFinished fires. Reset returns the card to its front
 * each time Init runs.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

public class UIHeroCardBase : MonoBehaviour
{
    public UITexture te_heroColor;
    public UITexture te_heroCard;
    public UISprite sp_quality;
    public UILabel lb_name;
    public UILabel lb_desc;
    public List<GameObject> stars = new List<GameObject>();
    /// <summary>
    /// OnClick uses tw without a null check, so a card with canTurn set needs it assigned.
    /// </summary>
    public TweenRotation tw;
    public bool canTurn = true;  //是否可翻牌
    public UILabel lb_heroDesc;
    public GameObject go_descBg;
    public UISprite sp_advancedLv;
    public UISprite sp_heroStype;
    bool isBg = false;
    bool turnNext = true;

    void Start()
    {
        if (tw)
        {
            // Hooks OnFinished so clicks are allowed again; the duration set here also fixes the
            // SetBg and HideBg delay.
            EventDelegate.Add(tw.onFinished, OnFinished);
            tw.duration = 0.5f;
        }
    }

    public void Init(uint heroId)
    {
        // Cancels a pending flip and shows the front before new data is drawn.
        if (canTurn)
            Reset();
        ConfigsData.Hero cfg_h = ConfigsData.cfg_hero[heroId];

        // Each widget is optional; only the assigned ones are filled.
        if (lb_name)
            lb_name.text = UIMethod.SetHeroNameAndColor(heroId);
        if (sp_quality)
            sp_quality.spriteName = UIMethod.SetHeroStar(cfg_h.quality);
        if (lb_heroDesc)
            lb_heroDesc.text = cfg_h.about.Replace("/n","\n");
        if (te_heroColor)
            DownLoadManager.instance.SetHeroColor(te_heroColor, heroId);
        if (te_heroCard)
        {
            DownLoadManager.instance.SetHeroCard(te_heroCard, heroId);
            te_heroCard.transform.localPosition = cfg_h.pos;
            te_heroCard.transform.localScale = cfg_h.scale;
        }
        if (sp_advancedLv)
            sp_advancedLv.spriteName = UIMethod.SetHeroAdvancedLv(cfg_h.quality);
        if (sp_heroStype)
            sp_heroStype.spriteName = UIMethod.SetHeroStype(cfg_h.stype);

        foreach (GameObject go in stars)
        {
            go.SetActive(false);
        }
        if (stars.Count >= 3)
        {
            // Stars cycle in threes: quality 5 gives 5 % 3 = 2 stars, and quality 6 gives 0, which
            // becomes 3.
            int count = (int)ConfigsData.cfg_hero[heroId].quality % 3;
            if (count == 0)
            {
                count = 3;
            }
            for (int i = 0; i < count; i++)
            {
                stars[i].SetActive(true);
            }
        }
    }

    public void SetDesc(string desc)
    {
        if (lb_desc)
            lb_desc.text = desc;
    }

    void OnClick()
    {
        if (!canTurn || !turnNext)
            return;
        Debuger.Log("OnClick");
        turnNext = false;
        if (!isBg)
        {
            tw.PlayForward();
            // With duration 0.5 the background changes 0.5 / 2 - 0.1 = 0.15 s after the tween
            // starts.
            Invoke("SetBg", tw.duration / 2 - 0.1f);
            isBg = true;
        }
        else
        {
            tw.PlayReverse();
            Invoke("HideBg", tw.duration / 2 - 0.1f);
            isBg = false;
        }
    }

    void Reset()
    {
        // CancelInvoke stops a pending SetBg or HideBg from firing after the reset.
        CancelInvoke();
        if (isBg)
        {
            tw.ResetToBeginning();
        }
        if (go_descBg)
        {
            go_descBg.SetActive(false);
        }
        isBg = false;
        turnNext = true;
        // Rotation is zeroed here because ResetToBeginning runs only when the back was showing.
        transform.rotation = Quaternion.Euler(0, 0, 0);
    }

    void OnFinished()
    {
        turnNext = true;
    }

    void SetBg()
    {
        if (go_descBg)
        {
            go_descBg.gameObject.SetActive(true);
        }
    }

    void HideBg()
    {
        if (go_descBg)
        {
            go_descBg.gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        te_heroColor = null;
        te_heroCard = null;
        sp_quality = null;
        lb_name = null;
        stars = null;
    }
}
