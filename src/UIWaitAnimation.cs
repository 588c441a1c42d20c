/*
 * Makes a spinner by rotating sprite names across a fixed set of sprites. Awake records each
 * sprite's starting name. While the object is enabled, Change runs every 0.1 s, moving the first
 * name to the end and reassigning the names in order.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWaitAnimation : MonoBehaviour
{
    public List<UISprite> spriteList = new List<UISprite>();

    private List<string> spriteNameList = new List<string>();

    private void Awake()
    {
        foreach (UISprite current in this.spriteList)
        {
            this.spriteNameList.Add(current.spriteName);
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void Change()
    {
        try
        {
            string item = this.spriteNameList[0];
            this.spriteNameList.RemoveAt(0);
            this.spriteNameList.Add(item);
            int num = 0;
            foreach (UISprite current in this.spriteList)
            {
                current.spriteName = this.spriteNameList[num];
                num++;
            }
        }
        catch
        {
            Debuger.Log("UIWaitAnimation err!");
        }
    }

    private void OnEnable()
    {
        // Cancelling first stops a repeat enable from stacking a second repeating call.
        base.CancelInvoke("Change");
        base.InvokeRepeating("Change", 0f, 0.1f);
    }

    private void OnDestroy()
    {
        this.spriteList = null;
    }
}
