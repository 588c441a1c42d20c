/*
 * A draggable rune card built on NGUI's UIDragDropItem. OnDragDropStart records the card's world
 * position and parent and lifts it under UIDragDropRoot.root. OnDragDropRelease then picks an
 * outcome from the drop surface: the card moves onto a battle slot, trades places, battle flags
 * and slot numbers with another card of the same target, or flies back. These moves use iTween,
 * and the OnComplete and OnComplete2 callbacks restore parents afterwards. A press held past
 * pressAndHoldDelay without dragging plays a scale pulse, and a click raises eventClick with the
 * card's rune.
 */
using UnityEngine;

public class UIRuneCard : UIDragDropItem
{
    public delegate void ClickDelegate(ConfigsData.TxtRuneSkill rune);

    public event ClickDelegate eventClick;
	
	private Vector3 currentPos;
	
	public ConfigsData.TxtRuneSkill localRune;

	public UISprite runeIcon;
	
	public Transform startPos;
	
	public uint slot;

    public bool isBattle;

    private GameObject other;
	
	private Transform oldParent;

	/// <summary>
	/// Records which release branch ran, 1 to 5; within this class it is only written during
	/// release and logged for branch 4.
	/// </summary>
	[SerializeField]
	private int state = 0;
	
	private bool isDrag = false;
	
	protected override void Start ()
	{
		base.Start();
		
		// Hold time in seconds before BeBig pulses and before a PressAndHold drag may start.
		pressAndHoldDelay = 0.2f;
	}
	
	public void Init()
	{
		// Falls back to the atlas's first sprite when the icon name is not in it.
		if(UIMethod.SearchAtlas(runeIcon.atlas,localRune.icon))
		{
			runeIcon.spriteName = localRune.icon;
		}
		else
		{
			runeIcon.spriteName = runeIcon.atlas.spriteList[0].name;
		}
	}
	
	protected override void OnDragDropRelease(GameObject surface)
	{
		other = surface;
		// This block mirrors the base release: it frees the touch, re-enables input and parents
		// the card to the container under the surface, or back to its parent from drag start.
		if (!cloneOnDrag)
		{
			mTouchID = int.MinValue;
			
			if (mButton != null)
			{
				mButton.isEnabled = true;
			}
			else if (mCollider != null)
			{
				mCollider.enabled = true;
			}
			UIDragDropContainer container = (surface != null) ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;

			if (container != null)
			{
				// Container found -- parent this object to the container's reparent target
				mTrans.parent = (container.reparentTarget != null) ? container.reparentTarget : container.transform;
				Vector3 pos = mTrans.localPosition;
				pos.z = 0f;
				mTrans.localPosition = pos;
			}
			else
			{
				mTrans.parent = mParent;
			}
			
			mParent = mTrans.parent;
			if (mDragScrollView != null) mDragScrollView.enabled = true;
			NGUITools.MarkParentAsChanged(gameObject);
		}
		else
		{
			NGUITools.Destroy(gameObject);
		}

		if(surface != null)
		{	
			// Dropped on a root-tagged surface: the card moves to that surface's position and
			// counts as in battle.
			if(surface.CompareTag("Drag and Drop Root"))
			{
				iTween.MoveTo(gameObject,iTween.Hash("position",surface.transform.position,"time",0.2f,"oncomplete","OnComplete"));
				isBattle = true;
			}
			else if(surface.CompareTag("Drag and Drop Item"))
			{
				UIRuneCard card = surface.GetComponent<UIRuneCard>();
				
                // Cards of different target never swap; the dragged card flies back to where the
                // drag began.
                if (localRune.target == card.localRune.target)
				{
					if(isBattle)
					{
						//处于战斗状态下相应的操作
						if(card.isBattle)
						{
							// Both in battle: no swap, the card returns to its battle position.
							state = 1;
							iTween.MoveTo(gameObject,iTween.Hash("position",currentPos,"time",0.2f,"oncomplete","OnComplete2"));
						}
						else
						{
							// Battle card dropped on a pool card: this card returns to its
							// startPos, the other takes this card's battle position, and battle
							// flags and slot numbers are exchanged.
							state = 2;
							iTween.MoveTo(gameObject,iTween.Hash("position",startPos.position,"time",0.2f,"oncomplete","OnComplete"));
							iTween.MoveTo(surface,iTween.Hash("position",currentPos,"time",0.2f,"oncomplete","OnComplete"));
							if(UIDragDropRoot.root != null)
							{
								surface.transform.parent = UIDragDropRoot.root;
							}
							NGUITools.MarkParentAsChanged(surface);
							isBattle = false;
							card.isBattle = true;
							ChangeRuneData(surface);
						}
					}
					else
					{
						if(card.isBattle)
						{
							// Pool card dropped on a battle card: the reverse of case 2, with the
							// same exchange of flags and slot numbers.
							state = 3;
							iTween.MoveTo(gameObject,iTween.Hash("position",surface.transform.position,"time",0.2f,"oncomplete","OnComplete"));
							iTween.MoveTo(surface,iTween.Hash("position",card.startPos.position,"time",0.2f,"oncomplete","OnComplete"));
							if(UIDragDropRoot.root != null)
							{
								surface.transform.parent = UIDragDropRoot.root;
							}
							NGUITools.MarkParentAsChanged(surface);
							isBattle = true;
							card.isBattle = false;
							ChangeRuneData(surface);
						}
						else
						{
							// Neither card is in battle: the dragged card just goes back to its
							// startPos.
							state = 4;
							Debuger.Log(state);
							if(UIDragDropRoot.root != null)
							{
								transform.parent = UIDragDropRoot.root;
						        NGUITools.MarkParentAsChanged(gameObject);
							}
						    iTween.MoveTo(gameObject,iTween.Hash("position",startPos.position,"time",0.2f,"oncomplete","OnComplete2"));
						}
					}
				}
				else
				{
					if(UIDragDropRoot.root != null)
					{
						transform.parent = UIDragDropRoot.root;
				    	NGUITools.MarkParentAsChanged(gameObject);
					}
				    iTween.MoveTo(gameObject,iTween.Hash("position",currentPos,"time",0.2f,"oncomplete","OnComplete2"));
				}
			}
			else
			{
				// Any other surface, or no surface at all below, sends the card back to its drag
				// start position.
				state = 5;
				if(UIDragDropRoot.root != null)
				{
					transform.parent = UIDragDropRoot.root;
				    NGUITools.MarkParentAsChanged(gameObject);
			    }
			    iTween.MoveTo(gameObject,iTween.Hash("position",currentPos,"time",0.2f,"oncomplete","OnComplete2"));
			}
		}
		else
		{
			state = 5;
			if(UIDragDropRoot.root != null)
			{
				transform.parent = UIDragDropRoot.root;
				NGUITools.MarkParentAsChanged(gameObject);
			}
			iTween.MoveTo(gameObject,iTween.Hash("position",currentPos,"time",0.2f,"oncomplete","OnComplete2"));
		}
	}
	
	private void ChangeRuneData(GameObject surface)
	{
		// Swaps the slot numbers of this card and the surface card; e.g. slots 3 and 0 become 0
		// and 3.
		if(surface != null && surface.CompareTag("Drag and Drop Item"))
		{
			uint temp = 0;
			UIRuneCard card  = surface.GetComponent<UIRuneCard >();
			temp = slot;
			slot = card.slot;
			card.slot = temp;
		}
	}

	private void OnComplete()
	{
        Debuger.Log("OnComplete");
		// Only a card surface is reparented, to the parent this card had at drag start; other is
		// then cleared so a repeat call returns early.
		if(other == null)
		{
			return;
		}
		
		if(other.CompareTag("Drag and Drop Item"))
		{
			other.transform.parent = oldParent;
			NGUITools.MarkParentAsChanged(other);
		}
		other = null;
	}
	
	private void OnComplete2()
	{
		transform.parent = oldParent;
		NGUITools.MarkParentAsChanged(gameObject);
	}
	
	protected override void OnDragDropStart ()
	{
		currentPos = transform.position;
		oldParent = transform.parent;
		if(mDragScrollView != null) mDragScrollView.enabled = false;
		
		// Input on the card is switched off while it is dragged, so the release reports the
		// surface under the card rather than the card itself.
		if (mButton != null)
		{
			mButton.isEnabled = false;
		}
		else if (mCollider != null)
		{
			mCollider.enabled = false;
		}
		
		mTouchID = UICamera.currentTouchID;
		mParent = mTrans.parent;
		mRoot = NGUITools.FindInParents<UIRoot>(mParent);
		
		if (UIDragDropRoot.root != null)
			mTrans.parent = UIDragDropRoot.root;
		
		Vector3 pos = mTrans.localPosition;
		pos.z = 0f;
		mTrans.localPosition = pos;
		
		TweenPosition tp = GetComponent<TweenPosition>();
		if (tp != null) tp.enabled = false;
		
		SpringPosition sp = GetComponent<SpringPosition>();
		if (sp != null) sp.enabled = false;

		NGUITools.MarkParentAsChanged(gameObject);
	}
	
	void OnPress (bool isPressed)
	{
		if (isPressed)
		{
			isDrag = false;
			mPressTime = RealTime.time;
			// Polls BeBig at the frame interval measured at press time until release or until the
			// hold pulse has played.
			InvokeRepeating("BeBig", 0f, Time.deltaTime);
		}
		else
		{
			CancelInvoke("BeBig");
		}
	}
	
	void BeBig ()
	{
		// Nothing happens until the press has lasted pressAndHoldDelay; then polling stops either
		// way, pulsing only if no drag began.
		if (mPressTime + pressAndHoldDelay > RealTime.time) return;
		if (!isDrag)
		{
			iTween.ScaleTo(gameObject,new Vector3 (1.2f,1.2f,1.2f),0.1f);
			iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3 (1f,1f,1f),"delay",0.1f,"time",0.1f));
		   	CancelInvoke("BeBig");
		}
		else
		{
			CancelInvoke("BeBig");
		}
	}
	
	/// <summary>
	/// 覆写ondrag
	/// </summary>
	void OnDragStart ()
	{
		isDrag = true;
		// Ignored while disabled or while a touch already owns this card.
		if (!base.enabled || mTouchID != int.MinValue){
			return ;
		}
		
			if (restriction != Restriction.None)
			{
				// Horizontal drags need at least as much x movement as y, vertical ones the
				// opposite, and press-and-hold needs the delay to have passed.
				if (restriction == Restriction.Horizontal)
				{
					Vector2 delta = UICamera.currentTouch.totalDelta;
					
					if (Mathf.Abs(delta.x) < Mathf.Abs(delta.y))
					{
						return;
					}
				}
				else if (restriction == Restriction.Vertical)
				{
					Vector2 delta = UICamera.currentTouch.totalDelta;
					if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
					{
						return;
					}
				}
				else if (restriction == Restriction.PressAndHold)
				{
					if (mPressTime + pressAndHoldDelay > RealTime.time){
						return;
					}
				}
			}

		// With cloneOnDrag, the clone is made under the same parent with the same transform and
		// colour. It becomes the dragged object and is started by hand, because its own Start has
		// not run yet.
		if (cloneOnDrag)
		{
			GameObject clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
			
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = transform.localScale;
			
			UIButtonColor bc = clone.GetComponent<UIButtonColor>();
			if (bc != null) bc.defaultColor = GetComponent<UIButtonColor>().defaultColor;
			UICamera.currentTouch.dragged = clone;

			UIRuneCard item = clone.GetComponent<UIRuneCard >();
			item.Start();
			item.OnDragDropStart();
		}
		else
		{
	        OnDragDropStart();
		}
	}

	private void OnClick()
	{
        Debuger.Log("OnClick");
        if (eventClick != null)
			eventClick(localRune);
	}

    private void OnDestroy()
    {
        localRune = null;
        runeIcon = null;
        startPos = null;
        other = null;
        oldParent = null;
    }
}
