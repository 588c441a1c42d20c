/*
 * Manages the expedition lineup: a grid of heroes not in the team and a fixed row of battle slots
 * mirroring UIGlobal.heroTeam.Team. CreatHero rebuilds the grid from CHeroData, either as all idle
 * heroes whose clicks go to the local EventReplace, or as injured idle heroes whose clicks go to
 * the recovery panel. EventReplace is a two-click state machine held in oldRepHero and curRepHero.
 * An idle hero moves straight into the first free unlocked slot, or a hero from one group swaps
 * with a hero from the other. The animation plays behind a blocking collider, then ReplaceSucceed
 * updates the widgets and sends the fight request.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;

/// <summary>
/// 遠征 -- 布陣
/// </summary>
public class UIExpeditionHeroManager : MonoBehaviour {

    //英雄預制體
    public GameObject go_hero;

    //未出戰英雄列表
    public UIGrid heroGrid;
    public UIPanel heroPanel;
    public UIToggle tg_empty;

    //英雄動畫panel
    public UIPanel animPanel;

    public GameObject go_aminCollider;

    public UIWindowAnimation2 wdAnim;

    List<Msg.Hero> heroList = new List<Msg.Hero>();

    //出戰英雄列表
    public List<UIExpeditionHero> battleHero = new List<UIExpeditionHero>();
    
    //未出戰英雄對象
    private List<GameObject> go_heros = new List<GameObject>();

    //下陣按鈕
    public List<UIButton> bt_down = new List<UIButton>();

    private float speed = 0.5f;
    private iTween.EaseType easeType = iTween.EaseType.easeInOutQuad;  

	// Use this for initialization
	void Start ()
    {
        //下陣
        for (int i = 0; i < bt_down.Count; i++)
        {
            EventDelegate.Add(bt_down[i].onClick, OnDown);
        }
        
        // The clip width scales with the aspect ratio relative to 960x640: at 960x640 the ratio
        // 1.5 gives 946.7*1.5*640/960 = 946.7, and at 16:9 it is about 1122.
        float _ratio = (float)Screen.width / (float)Screen.height;
        heroPanel.baseClipRegion = new Vector4(0, -260.2f, 946.7f * _ratio * 640 / 960, 320);

        wdAnim.eventFinish += OnFinish;
	}

    /// <summary>
    /// Runs after the window animation finishes and passes a null GameObject to SetAnchor on the
    /// grid's parent widget.
    /// </summary>
    private void OnFinish()
    {
        GameObject go = null;
        heroGrid.transform.parent.gameObject.GetComponent<UIWidget>().SetAnchor(go);
    }

    public void Init()
    {
        CreatHero(1);
        SetBattleHero();
        go_aminCollider.SetActive(false);
        SetToggleEmpty();
    }

    //獲取英雄數據
    private void GetHeroData(int type)
    {
        // Type 1 keeps every hero with Fight 0; type 2 also needs CurLife below 1; any other type
        // leaves the list empty.
        heroList.Clear();
        foreach (System.Collections.Generic.KeyValuePair<uint, HeroProperty> var in CHeroData.heros)
        {
            if (type == 1)//未出戰列表
            {
                if (var.Value.hero.Fight == 0)
                {
                    Msg.Hero he = var.Value.hero;
                    heroList.Add(he);
                }
            }
            else if (type == 2)//受傷英雄
            {
                if (var.Value.hero.Fight == 0 && var.Value.hero.CurLife < 1)
                {
                    Debuger.Log(var.Value.name + var.Value.hero.CurLife);
                    Msg.Hero he = var.Value.hero;
                    heroList.Add(he);
                }
            }
        }
    }

    //生成英雄
    private void CreatHero()
    {
        for (int i = 0; i < go_heros.Count; i++)
        {
            Destroy(go_heros[i]);
        }
        go_heros.Clear();

        // Rebuilds the grid from the current heroList without fetching again, and always wires
        // clicks to the lineup handler.
        for (int i = 0; i < heroList.Count; i++)
        {
            GameObject go = NGUITools.AddChild(heroGrid.gameObject, go_hero);
            UIExpeditionHero hero = go.GetComponent<UIExpeditionHero>();
            hero.Init(heroList[i]);
            hero.eventClick += EventReplace;

            go_heros.Add(go);
        }
        heroGrid.repositionNow = true;

    }

    //生成英雄
    public void CreatHero(int type)
    {
        Debuger.Log("CreatHero" + type);
        GetHeroData(type);
        // Old items are destroyed before new ones are created, and an unknown type gives an empty
        // grid.
        for (int i = 0; i < go_heros.Count; i++)
        {
            Destroy(go_heros[i]);
        }
        go_heros.Clear();

        for (int i = 0; i < heroList.Count; i++)
        {
            GameObject go = NGUITools.AddChild(heroGrid.gameObject, go_hero);
            UIExpeditionHero hero = go.GetComponent<UIExpeditionHero>();
            hero.Init(heroList[i]);

            go_heros.Add(go);
            if (type == 1)
            {
                hero.eventClick += EventReplace;
            }
            else if (type == 2)
            {
                // Injured items go to the recovery panel's EventReplace, which chooses between
                // cure and massage.
                hero.eventClick += UIExpedition.instance.ui_cure.EventReplace;
            }
        }
        heroGrid.repositionNow = true;
    }

    //設置出戰英雄
    public void SetBattleHero()
    {
        // battleHero[i] mirrors Team[i], so Team needs at least as many entries as battleHero;
        // HeroId 0 hides the slot.
        for (int i = 0; i < battleHero.Count; i++)
        {
            if (UIGlobal.heroTeam.Team[i].HeroId != 0)
            {
                battleHero[i].gameObject.SetActive(true);
                battleHero[i].Init(CHeroData.heros[UIGlobal.heroTeam.Team[i].HeroId].hero);

                // Removing before adding keeps exactly one subscription when this runs again on
                // the same slot widgets.
                battleHero[i].eventClick -= EventReplace;
                battleHero[i].eventClick += EventReplace;
            }
            else
            {
                battleHero[i].gameObject.SetActive(false);
            }
        }
    }

    public UIExpeditionHero oldRepHero = null;
    public UIExpeditionHero curRepHero = null;

    //英雄事件
    private void EventReplace(UIExpeditionHero msg)
    {
        Debuger.Log("EventReplace");

        // A completed pair is cleared so this click starts a new selection.
        if (oldRepHero != null && curRepHero != null)
        {
            oldRepHero = null;
            curRepHero = null;
        }
        //第一個英雄
        if (oldRepHero == null)
        {
            
            if (!msg.isBattle)//如果是待出戰英雄366，有空格上陣
            {
                foreach (var var in UIGlobal.heroTeam.Team)
                {
                    // The target is the first team entry with Lock 1 and HeroId 0; Slot is
                    // 1-based, so Slot 1 maps to battleHero[0].
                    if (var.Lock == 1 && var.HeroId == 0)
                    {
                        Debuger.Log("有空位置上阵");
                        SetToggleEmpty();

                        oldRepHero = msg;
                        msg.transform.parent = animPanel.transform;
                        NGUITools.MarkParentAsChanged(msg.gameObject);

						// The clicked item itself flies and is destroyed by OnComplete at the end;
						// go_aminCollider blocks input until ReplaceSucceed runs after the same
						// duration.
						iTween.MoveTo(msg.gameObject, iTween.Hash("position", battleHero[(int)var.Slot - 1].transform.position, "time", speed, "oncomplete", "OnComplete", "easetype", easeType));

                        go_aminCollider.SetActive(true);
						Invoke("ReplaceSucceed",speed);
                        return;
                    }
                }
                
            }
            // When there is no free slot, or a battle hero is clicked first, the hero only becomes
            // the first selection.
            oldRepHero = msg;
        }
        else //第二個英雄
        {
            if (oldRepHero != msg)//如果兩個英雄不相同
            {
                if (oldRepHero.isBattle != msg.isBattle) //不相同類型，可以交換
                {
                    Debuger.Log("不同组，交换");
                    curRepHero = msg;

                    SetToggleEmpty();
                    // Copies fly in place of the hidden originals, each to the other's position,
                    // and OnComplete destroys only the copies.
                    GameObject go1 = NGUITools.AddChild(animPanel.gameObject, curRepHero.gameObject);
                    go1.transform.position = curRepHero.transform.position;
                    curRepHero.gameObject.SetActive(false);

                    GameObject go2 = NGUITools.AddChild(animPanel.gameObject, oldRepHero.gameObject);
                    go2.transform.position = oldRepHero.transform.position;
                    oldRepHero.gameObject.SetActive(false);

					iTween.MoveTo(go1, iTween.Hash("position", oldRepHero.transform.position, "time", speed, "oncomplete", "OnComplete", "easetype", easeType));
					iTween.MoveTo(go2, iTween.Hash("position", curRepHero.transform.position, "time", speed, "oncomplete", "OnComplete", "easetype", easeType));
					
                    go_aminCollider.SetActive(true);
					Invoke("ReplaceSucceed",speed);
                }
                else //相同類型 不交換
                {
                    Debuger.Log("同组，不交换 ");
                    // A click in the same group, or on the same hero, replaces the first selection
                    // instead of swapping.
                    oldRepHero = msg;
                    return;
                }
            }
            else //兩個相同
            {
                Debuger.Log("两个相同");
                oldRepHero = msg;
                return;
            }
        }
    }

    void ReplaceSucceed()
    {
        //空位上陣
        if (curRepHero == null)
        {
            Debuger.Log("空位置直接上阵");
            foreach (var var in UIGlobal.heroTeam.Team)
            {
                if (var.Lock == 1 && var.HeroId == 0)
                {
                    battleHero[(int)var.Slot - 1].Init(oldRepHero.hero);
                    Debuger.Log(var.Slot);
                    NetworkMgr.m_pSend.SEND_CG_REQ_HERO_FIGHT(oldRepHero.hero.Cid, var.Slot);

                    oldRepHero = null;
                    curRepHero = null;
                    heroGrid.repositionNow = true;
                    break;
                }
            }
        }
        else//交換位置
        {
            Debuger.Log("交换位置");


            // The two widgets exchange hero data, so the hero now in a battle slot is the one that
            // came from the grid.
            Msg.Hero h = new Msg.Hero();
            h = oldRepHero.hero;
            oldRepHero.Init(curRepHero.hero);
            curRepHero.Init(h);
            oldRepHero.gameObject.SetActive(true);
            curRepHero.gameObject.SetActive(true);

            // Example: grid hero A is clicked first (old) and slot 2 hero B second (cur); after
            // the swap cur shows A, so A's Cid is sent with slot 2. In the reverse order the
            // request goes through old.
            if (oldRepHero.isBattle)
            {
                Debuger.Log(oldRepHero.slot);
                NetworkMgr.m_pSend.SEND_CG_REQ_HERO_FIGHT(oldRepHero.hero.Cid, (uint)oldRepHero.slot);
                oldRepHero = null;
                curRepHero = null;
            }
            else
            {
                Debuger.Log(curRepHero.slot);
                NetworkMgr.m_pSend.SEND_CG_REQ_HERO_FIGHT(curRepHero.hero.Cid, (uint)curRepHero.slot);

                oldRepHero = null;
                curRepHero = null;
            }
        }
        // Both paths end by unblocking input and resetting the toggle.
        go_aminCollider.SetActive(false);
        SetToggleEmpty();
    }
   

    //設置英雄切換按鈕為空，避免不能切換
    public void SetToggleEmpty()
    {
        tg_empty.value = true;
    }

    //下陣
    private void OnDown()
    {
        // bt_down[i] maps to Team[i] and to slot i+1, so bt_down[0] removes slot 1; an empty slot
        // sends nothing. The selection is cleared either way.
        for (int i = 0; i < bt_down.Count; i++)
        {
            if (UIButton.current == bt_down[i])
            {
                if (UIGlobal.heroTeam.Team[i].HeroId != 0)
                {
                    NetworkMgr.m_pSend.SEND_CG_REQ_CANCEL_FIGHT((uint)(i + 1));
                    break;
                }
            }
        }
        curRepHero = null;
        oldRepHero = null;
    }
}
