/*
 * Represents one hero card in a formation grid that can be dragged between slots. Init fills the
 * card's widgets from the hero record found by heroNetId and loads a 3D model under heroPos. When
 * a drag starts, the card remembers its position and hides the toggle's active sprite. On release
 * it tweens into a slot, swaps places with another card, or returns home, and ChaneHeroData
 * updates slot to match. The tween's completion callback reshows the sprite and reruns
 * InitFormatIntensify on whichever formation screen is open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIFormatHoreCard : UIDragDropItem
{
    /// <summary>
    /// Handlers receive the card's heroNetId when it is clicked.
    /// </summary>
    public delegate void ClickDelegate(uint _heroCid);
    public event ClickDelegate eventClick;

    /// <summary>
    /// World position saved at drag start, used to send this card back or to move a swapped card
    /// into this card's old place.
    /// </summary>
    private Vector3 currentPos;

    /// <summary>
    /// Formation slot number of this card, rewritten by ChaneHeroData after each drop onto a slot
    /// root or another card.
    /// </summary>
    public uint slot;
    public uint heroId;
    /// <summary>
    /// Key Init uses to fetch the hero record, so it must be set before Init runs; heroId is
    /// derived from it.
    /// </summary>
    public uint heroNetId;
    public UITexture sp_hero;
    public UITexture sp_heroBg;
    public UISprite sp_heroIcon;
    public UISprite sp_quality;
    public UISprite sp_stype;
    public UILabel lb_name;
    public UISprite sp_color;
    public UITexture te_color;
    public GameObject go_leader;
    public UILabel lb_lv;
    public UIToggle toggle;
    public GameObject heroPos;
    public GameObject hero;

    void SlotState()
    {
    }

    protected override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Each branch starts a 0.2 second iTween move whose oncomplete calls OnComplete on the moved
    /// object. Dropping on a root moves into that slot, dropping on another card swaps the two, and
    /// any other surface or none returns the card to currentPos.
    /// </summary>
    protected override void OnDragDropRelease(GameObject surface)
    {
        base.OnDragDropRelease(surface);
        if (surface != null)
        {
            if (surface.tag == "Drag and Drop Root")
            {
                iTween.MoveTo(gameObject, iTween.Hash("position", surface.transform.position, "time", 0.2f, "oncomplete", "OnComplete"));
            }
            else if (surface.tag == "Drag and Drop Item")
            {
                iTween.MoveTo(gameObject, iTween.Hash("position", surface.transform.position, "time", 0.2f, "oncomplete", "OnComplete"));
                // The other card moves to where this card was before the drag, completing the
                // swap; its own OnComplete fires too.
                iTween.MoveTo(surface, iTween.Hash("position", currentPos, "time", 0.2f, "oncomplete", "OnComplete"));
            }
            else
            {
                iTween.MoveTo(gameObject, iTween.Hash("position", currentPos, "time", 0.2f, "oncomplete", "OnComplete"));
            }
        }
        else
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", currentPos, "time", 0.2f, "oncomplete", "OnComplete"));
        }

        // Runs at once, not after the tween, so slot already holds the new value while the cards
        // are still moving.
        ChaneHeroData(surface);
    }

    /// <summary>
    /// Reshows the sprite hidden in OnDragDropStart, then refreshes the team and expedition
    /// formations independently, each only if its current panel is active.
    /// </summary>
    private void OnComplete()
    {
        if (toggle)
        { toggle.activeSprite.gameObject.SetActive(true); }
        if (UITeamManager.instance && UITeamManager.instance.format.ui_cur.activeSelf)
            UITeamManager.instance.format.InitFormatIntensify();
        if (UIExpedition.instance && UIExpedition.instance.format.ui_cur.activeSelf)
            UIExpedition.instance.format.InitFormatIntensify();
    }

    public void ChaneHeroData(GameObject surface)
    {
        if (surface != null)
        {
            if (surface.tag == "Drag and Drop Root")
            {
                // The slot number is read from the UIFormatSlot on the root's parent, so a root
                // surface must sit under one.
                slot = surface.transform.parent.GetComponent<UIFormatSlot>().foSlot.Slot;
            }
            else if (surface.tag == "Drag and Drop Item")
            {
                uint tempNum = 0;

                UIFormatHoreCard tempTeamCard = surface.GetComponent<UIFormatHoreCard>();

                // Plain swap of the two slot numbers, e.g. 3 and 5 become 5 and 3, matching the
                // position swap.
                tempNum = slot;
                slot = tempTeamCard.slot;
                tempTeamCard.slot = tempNum;
            }
        }
    }

    void OnClick()
    {
        Debuger.Log("OnClick");
        if (eventClick != null)
        {
            eventClick(heroNetId);
        }
    }

    protected override void OnDragDropStart()
    {
        // Saved before the base start runs, so it holds the card's place from before the drag.
        currentPos = transform.position;
        base.OnDragDropStart();
        if (toggle)
        { toggle.activeSprite.gameObject.SetActive(false); }
    }

    public void Init()
    {
        // Every config lookup below uses heroId, which comes from this record's ActorId.
        HeroProperty heroPro = CHeroData.GetHeroPro(heroNetId);
        heroId = heroPro.hero.ActorId;
        if(sp_quality!=null)
            sp_quality.spriteName = UIMethod.SetQualityIcon(ConfigsData.cfg_hero[heroId].quality);
        if (sp_stype != null)
            sp_stype.spriteName = UIMethod.SetHeroStype(ConfigsData.cfg_hero[heroId].stype);
        if(lb_name!=null)
            lb_name.text = UIMethod.SetHeroNameAndColor(heroId);
        if (sp_heroIcon != null)
        {
            sp_heroIcon.atlas = UIAtlasManager.instance.heroAtlas;
            if (UIMethod.SearchAtlas(sp_heroIcon.atlas, ConfigsData.cfg_hero[heroId].icon))
            {
                sp_heroIcon.spriteName = ConfigsData.cfg_hero[heroId].icon;
            }
            else
            {
                // If the configured icon name is not in the hero atlas, the atlas's first sprite
                // is shown instead.
                sp_heroIcon.spriteName = sp_heroIcon.atlas.spriteList[0].name;
            }
        }
        if(sp_color!=null)
            sp_color.spriteName = UIMethod.SetHeroColorIcon(ConfigsData.cfg_hero[heroId].color);

        if (go_leader != null)
        {
            // A leader value of 1 shows the leader marker and also sets the toggle's starting
            // state.
            if (heroPro.leader == 1)
            {
                if (toggle != null)
                    toggle.startsActive = true;
                go_leader.SetActive(true);
            }
            else
            {
                if (toggle != null)
                    toggle.startsActive = false;
                go_leader.SetActive(false);
            }
        }
        if (lb_lv!=null)
            lb_lv.text = "Lv." + heroPro.hero.Lv;
        if(sp_hero!=null)
            DownLoadManager.instance.SetHeroCard(sp_hero, heroId);

        if (te_color != null)
            DownLoadManager.instance.SetHeroColor(te_color, heroId);

        if (sp_heroBg != null)
            DownLoadManager.instance.SetHeroBg(sp_heroBg, heroId);

        // The model loads asynchronously and only when the card has an anchor for it.
        if (heroPos)
            StartCoroutine(InitHeroModel());
    }

    private IEnumerator InitHeroModel()
    {
        if (hero)
        {
            // Unity names instantiated copies with a (Clone) suffix, so a matching name means the
            // right model is already shown and loading stops.
            if (hero.name == ConfigsData.cfg_hero[heroId].card + "(Clone)")
            {
                Debuger.Log("same model");
                yield break;
            }
            Destroy(hero);
        }
        // Loads the model's asset bundle; on any error the model comes from UIMethod.InsHeroModel
        // instead.
        WWW www = new WWW(L_wwwLoad.WGetReadPath(ConfigsData.cfg_hero[heroId].card, Mes.LoadType.HERO_MODE));
        yield return www;
        GameObject go;
        if (string.IsNullOrEmpty(www.error))
        {
            go = www.assetBundle.mainAsset as GameObject;
        }
        else
        {
            go = UIMethod.InsHeroModel(heroId);
        }
        hero = NGUITools.AddChild(heroPos, go);
        // The negative X scale mirrors the model horizontally.
        hero.transform.localScale = new Vector3(-1, 1, 1);
        hero.AddComponent<UISetModelQueue>().SetReset(10);
        go = null;
        if (string.IsNullOrEmpty(www.error))
        {
            // Unload(false) frees the bundle but keeps the model already instantiated; done only
            // when the bundle loaded.
            www.assetBundle.Unload(false);
            www = null;
        }
    }

    void SetNull()
    {
        sp_hero = null;
        sp_heroBg = null;
        sp_heroIcon = null;
        sp_quality = null;
        sp_stype = null;
        lb_name = null;
        sp_color = null;
        te_color = null;
        go_leader = null;
        lb_lv = null;
        toggle = null;
        hero = null;
    }

    /// <summary>
    /// Clears the widget and model references when the card is destroyed.
    /// </summary>
    void OnDestroy()
    {
        SetNull();
    }
}
