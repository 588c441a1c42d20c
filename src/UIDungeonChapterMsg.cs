/*
 * Drives one dungeon chapter button. Init reads the chapter config for name, level text and icon,
 * then finds the player's record with the same chapterId. From that record's state it sets the
 * button, the current-chapter marker, the scores and the box sign. A click raises eventClick with
 * the found record, which is null when none exists. chapterId must be set before Init.
 */
using UnityEngine;

public class UIDungeonChapterMsg : MonoBehaviour {
    public delegate void ClickDelegate(Msg.Chapter _chapter);

    public event ClickDelegate eventClick;

    public Msg.Chapter chapter;
    public UISprite sp_icon;
    public GameObject go_section;
    public UIButton button;
    public uint chapterId;
    public UILabel lb_name;
    public GameObject go_scores;
    public UILabel lb_AllScores;
    public UILabel lb_curScores;
    public GameObject go_sign;
    public UILabel lb_lv;
    void Start()
    {
    }

    public void Init()
    {
        chapter = null;
        ConfigsData.FB_Chapter cfg = ConfigsData.cfg_FB_Chapter[chapterId];
        lb_name.text = cfg.name;
        lb_lv.text = cfg.lvDesc;
        // Uses a default sprite when the icon is not in the atlas, and the button's normal sprite
        // follows either way.
        sp_icon.spriteName = UIMethod.SearchAtlas(sp_icon.atlas, cfg.icon) ? cfg.icon : "sign_chengbao_01";
        button.normalSprite = sp_icon.spriteName;
        foreach(var it in UIGlobal.dungeronData.Chapters)
        {
            if (it.ChapterId == chapterId) { chapter = it; break; }
        }
        // Without a record the button is disabled and no scores show.
        if (chapter == null) { SetEmpty(); go_scores.SetActive(false); return; }
        // Only state 2 shows the current marker. Every state but 1 enables the button and scores,
        // and shows the sign when HasSectionBox is true.
        if (chapter.State == 1)//未开启
        {
            SetCruuentIcon(false);
            button.isEnabled = false;
            go_scores.SetActive(false);
        }
        else if (chapter.State == 2)//当前
        {
            SetCruuentIcon(true);
            button.isEnabled = true;
            go_scores.SetActive(true);
            SetScores();
            if (UIMethod.HasSectionBox(chapter)) { go_sign.SetActive(true); }
            else go_sign.SetActive(false);
        }
        else//以开启 
        {
            SetCruuentIcon(false);
            button.isEnabled = true;
            go_scores.SetActive(true);
            SetScores();
            if (UIMethod.HasSectionBox(chapter)) { go_sign.SetActive(true); }
            else go_sign.SetActive(false);
        }
    }

    private void SetScores()
    {
        // Chapter total from ChapterAllScores beside the current total from CurChapterAllScore,
        // both looked up by chapter id.
        if (chapter != null) lb_AllScores.text = UIMethod.ChapterAllScores(chapter.ChapterId).ToString();
        lb_curScores.text = UIMethod.CurChapterAllScore(chapter.ChapterId).ToString();
    }

    private void SetEmpty()
    {
        button.isEnabled = false;
        SetCruuentIcon(false);
        chapter = null;
    }

    void OnClick() { if (eventClick != null) eventClick(chapter); }

    public void SetCruuentIcon(bool isTrue)
    {
        go_section.SetActive(isTrue);
    }

    void OnDestroy()
    {
        chapter = null;
        sp_icon = null;
        go_section = null;
        button = null;
        lb_name = null;
        go_scores = null;
        lb_AllScores = null;
        lb_curScores = null;
        go_sign = null;
        lb_lv = null;
    }
}
