// Stands in for NGUI 3.6's widgets: they hold their state (text, sprite, color, size, value) but draw nothing.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public virtual float alpha { get; set; } = 1f;
	public void SetAnchor(GameObject go) { }
}

public class UIWidget : UIRect
{
	[SerializeField] Color mColor = Color.white;
	[SerializeField] int mWidth = 100;
	[System.NonSerialized] public UIDrawCall drawCall;
	public Color color { set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int width { get { return mWidth; } set { mWidth = value; } }
	/// <summary>
	/// Always 100 here, whatever the widget's size, unlike NGUI, where height is the widget's own
	/// settable value.
	/// </summary>
	public int height { get { return 100; } }
}

public class UISprite : UIWidget
{
	public enum Flip { Nothing, Horizontally, Vertically }
	public Flip flip { get; set; }
	public float fillAmount { get; set; } = 1f;
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName = "";
	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
	public void MakePixelPerfect() { }
}

public class UITexture : UIWidget
{
	public Texture mainTexture { get; set; }
	public Rect uvRect { set { } }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
	public UIFont bitmapFont { set { } }
	public int fontSize { set { } }
}

public class UIPanel : UIRect
{
	public Vector2 clipOffset { get; set; }
	public int depth { get; set; }
	public Vector4 baseClipRegion { set { } }
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	[SerializeField] string mValue = "";
	public string value { get { return mValue; } set { mValue = value ?? ""; if (label != null) label.text = mValue; } }
}

// A placeholder atlas holds one blank sprite, which scripts show when an icon is not in the atlas.
public class UIAtlas : MonoBehaviour
{
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData> { new UISpriteData { name = "" } };
	public List<UISpriteData> spriteList { get { return mSprites; } }
}

[System.Serializable]
public class UISpriteData
{
	public string name;
}

public class UIFont : MonoBehaviour { }

public class UIDrawCall : MonoBehaviour
{
	public int renderQueue { get; }
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
	/// <summary>
	/// Fixed at 1 here, while NGUI works it out from the screen height.
	/// </summary>
	public float pixelSizeAdjustment { get { return 1f; } }
}
