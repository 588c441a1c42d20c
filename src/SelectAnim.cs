/*
 * Lets the player turn a three-way camp selector by swiping, by dragging in the editor, or with
 * two side buttons. Each input steps the integer target to by one. Move then scrubs every clip in
 * mAnim toward that target at one unit of time per second. On arrival, SetCamp turns the target
 * into a camp value on HolyManager and shows or hides the random-camp description.
 */
using UnityEngine;
using System.Collections.Generic;
public class SelectAnim : MonoBehaviour
{
    public Animation mAnim;
    public GameObject go_randomDesc;
    public float time;
    private bool end = true;
    public List<UIPanel> mPanel;
    public UIButton bt_left;
    public UIButton bt_right;
    private float recX;
    private bool isMove = false;
    private bool isLeft;
    public int to;
    private bool plus;
    void Start()
    {
        EventDelegate.Add(bt_left.onClick, OnClick);
        EventDelegate.Add(bt_right.onClick, OnClick);
        HolyManager._instance.lianmengVSbuluo = 3;
    }
    void Update()
    {
        if (!end)
        {
            Move();
        }
        // Only the first touch is tracked. A swipe needs a Moved phase between Began and Ended,
        // and its direction comes from the end x against the start x.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                recX = Input.GetTouch(0).position.x;
                isMove = false;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                isMove = true;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended && isMove)
            {
                // Moving right steps to upward; moving left steps it downward.
                if (Input.GetTouch(0).position.x > recX)
                { isLeft = false; }
                else { isLeft = true; }
                SetPos();
                isMove = false;
            }
        }
        if (Application.isEditor)
        {
            if (Input.GetMouseButtonDown(0))
            {
                recX = Input.mousePosition.x;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                // In the editor, a release counts as a drag once the pointer has moved at least
                // one pixel horizontally.
                if (Mathf.Abs(recX - Input.mousePosition.x) >= 1)
                { isMove = true; }
                if (isMove)
                {
                    if (Input.mousePosition.x > recX)
                    { isLeft = false; }
                    else { isLeft = true; }
                    SetPos();
                    isMove = false;
                }
            }
        }


    }
    void LateUpdate()
    {
        // Stops mAnim in each frame it is playing, so the pose comes only from the time that Move
        // samples.
        if (mAnim.isPlaying)
        {
            mAnim.Stop();
        }
    }
    void OnClick()
    {
        // The left button steps to upward and the right one downward, the same as swiping right
        // and left.
        if (UIButton.current == bt_left)
        { isLeft = false; }
        else if (UIButton.current == bt_right)
        { isLeft = true; }
        SetPos();
        isMove = false;
    }
    void SetPos()
    {
        if (isLeft)
        {
            to--;
        }
        else
        {
            to++;
        }
        // The direction is fixed when the input arrives; another input during a move computes it
        // again against the current time.
        plus = to > time ? true : false;
        end = false;
    }
    void Move()
    {
        if (plus)
        {
            // time is not clamped, so it can pass to by up to one frame's delta before end is set.
            if (time < to)
            {
                time += Time.deltaTime * 1f;
            }
            else { end = true; SetCamp(to); }
        }
        else
        {
            if (time > to)
            {
                time -= Time.deltaTime * 1f;
            }
            else { end = true; SetCamp(to); }
        }
        foreach (AnimationState state in mAnim)
        {
            state.time = time;
        }
        mAnim.Play();
        //设置层级
        foreach (UIPanel panel in mPanel)
        {
            // A panel scaled above 1.1 gets depth 6, drawing it in front of the others at 5.
            if (panel.transform.localScale.x > 1.1f)
            {
                panel.depth = 6;
            }
            else
            {
                panel.depth = 5;
            }
        }
    }

    void SetCamp(int num)
    {
        uint camp = 0;
        // C# remainder keeps the sign of the dividend, so negative targets give 0, -1 or -2. The
        // two tables give the same camp one full turn apart: to = 2 and to = -1 both give camp 1,
        // to = 1 and to = -2 both give camp 2, and every multiple of 3 gives camp 3 with the
        // random description shown.
        int i = num % 3;
        if (num >= 0)
        {
            switch (i)
            {
                case 0:
                    go_randomDesc.SetActive(true);
                    camp = 3;
                    break;
                case 1:
                    go_randomDesc.SetActive(false);
                    camp = 2;
                    break;
                case 2:
                    go_randomDesc.SetActive(false);
                    camp = 1;
                    break;
            }
        }
        else
        {
            switch (i)
            {
                case 0:
                    go_randomDesc.SetActive(true);
                    camp = 3;
                    break;
                case -1:
                    go_randomDesc.SetActive(false);
                    camp = 1;
                    break;
                case -2:
                    go_randomDesc.SetActive(false);
                    camp = 2;
                    break;
            }
        }
        HolyManager._instance.lianmengVSbuluo = camp;
    }


}
