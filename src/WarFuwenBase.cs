/*
 * Rune button on the battle UI, built on NGUI drag-and-drop. setData fills it from the rune skill
 * config, OnAddFuwen sets its id, cost and a list of WarFuwenBase entries, and a press spawns a
 * prefab_move copy whose WarFuwenMove takes that data and carries the drag. While the list is
 * empty, presses do nothing and Update flags HolyManager.UPdataFuwen every frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Mes;

//战斗的符文
public class WarFuwenBase : UIDragDropItem 
{
	public uint id;
	
	public uint  Useid;
	
	public uint type;
	
	/// <summary>
	/// Config consumeValue at first; OnAddFuwen overwrites it.
	/// </summary>
	public int mofazhi = 1;
	
	public int mfx = 1;
	
	public GameObject prefab;

	public GameObject prefab_move;
	
	public string icon;
	
	/// <summary>
	/// Set only in setData, which must run before SetCanUse(true) or OnAddFuwen01.
	/// </summary>
	private UISprite sprite;
		
	public uint target;
	
	public  bool can_use = true;

	public List<WarFuwenBase> m_ObjectFuwen2 = new List<WarFuwenBase>();
	
	public int ID = 0;
	
	protected override void Start ()
	{
		// Apply threshold value
		pressAndHoldDelay = 0.2f;
		
		// Cache the transform
		mTrans = transform;

		// Cache the collider
		mCollider = collider;

		// Get the parent button
		mButton = GetComponent<UIButton>();

		// Get the drag scroll view
		mDragScrollView = GetComponent<UIDragScrollView>();
	}
	
	public void setData(uint p_id)
	{
		ConfigsData.TxtRuneSkill data =ConfigsData.Getcfg_runeSkill(p_id);
		ID = (int)p_id;
		target = data.target;
		type = data.type;
		icon = data.icon;
		mofazhi = data.consumeValue;
		sprite =this.GetComponent<UISprite>();
		sprite.spriteName = data.icon;
		id = p_id;
		mfx = (int)data.target;
	}

	void OnDragStart()
	{
	
	}
	
	void Update()
	{
		if(m_ObjectFuwen2.Count <= 0)
		{
			HolyManager._instance.UPdataFuwen = true;
		}
	}
	/// <summary>
	/// Only true restores the white tint; false leaves the color as is.
	/// </summary>
	public void SetCanUse(bool p_canuse)
	{
		can_use = p_canuse;
		if(p_canuse)
		{
			sprite.color = new Color(1f,1f,1f,1);
		}
	}
	
	protected override void OnDragDropRelease(GameObject surface)
	{
		
	}
	
	
	public void OnPress (bool isPressed) 
	{
		if(LocalData.instance.m_IaAIplay) return;
		
		if (isPressed) 
		{
			if(can_use&&m_ObjectFuwen2.Count>0)
			{
				GameObject go;
				// Made a sibling of the button, then moved to the touch point converted from
				// screen to world space by the UI camera.
				go = NGUITools.AddChild(gameObject.transform.parent.gameObject,prefab_move);
				
				go.transform.position = transform.position;
				
				Vector3 temp = (Vector3)UICamera.currentTouch.pos;
				temp = UICamera.mainCamera.ScreenToWorldPoint(temp);
				go.transform.position = temp;
				
				go.transform.localRotation = transform.localRotation;
				go.transform.localScale = transform.localScale;
				// Makes the copy the dragged object of this touch. Start is called by hand so its
				// setup exists before Init and OnDragDropStart.
				UICamera.currentTouch.dragged = go;
				WarFuwenMove _m_FuwenMove = go.GetComponent<WarFuwenMove>();
				_m_FuwenMove.Start();
				_m_FuwenMove.Init(Useid,mofazhi,m_ObjectFuwen2,mfx,icon);
				_m_FuwenMove.OnDragDropStart();
			}
		}
		else
		{
			// On release, a copy still pending (m_dianji) is dropped with no surface.
			if(WarFuwenMove._inst != null && WarFuwenMove._inst.m_dianji == true)
			{
				WarFuwenMove._inst.OnDragDropRelease(null);
			}
		}
	}
	
	
	/// <summary>
	/// As OnPress but with no AI-play check or touch input: the copy stays at the button and starts
	/// via OnAIDragDropStart.
	/// </summary>
	public void OnAIPress (bool isPressed) 
	{
		if (isPressed) 
		{
			if(can_use&&m_ObjectFuwen2.Count>0)
			{
				GameObject go;
				go = NGUITools.AddChild(gameObject.transform.parent.gameObject,prefab_move);
				
				go.transform.position = transform.position;
				
				go.transform.localRotation = transform.localRotation;
				go.transform.localScale = transform.localScale;
				WarFuwenMove _m_FuwenMove = go.GetComponent<WarFuwenMove>();
				_m_FuwenMove.Start();
				_m_FuwenMove.Init(Useid,mofazhi,m_ObjectFuwen2,mfx,icon);
				_m_FuwenMove.OnAIDragDropStart();
			}
		}
		else
		{
			if(WarFuwenMove._inst != null && WarFuwenMove._inst.m_dianji == true)
			{
				WarFuwenMove._inst.OnDragDropRelease(null);
			}
			
		}
	}
	/// <summary>
	/// Replaces the list rather than appending.
	/// </summary>
	public void OnAddFuwen(List<WarFuwenBase> list,uint u_id,int mofa)
	{
		m_ObjectFuwen2.Clear();
		m_ObjectFuwen2.AddRange(list);
		Useid = u_id;
		mofazhi = mofa;
	}
	/// <summary>
	/// With the list empty, presses do nothing and the sprite stays black until SetCanUse(true).
	/// </summary>
	public void OnAddFuwen01()
	{
		m_ObjectFuwen2.Clear();
		sprite.color= new Color(0,0,0);
	}
}
