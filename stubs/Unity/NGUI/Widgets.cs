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
	[SerializeField] int mHeight = 100;
	[System.NonSerialized] public UIDrawCall drawCall;
	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int width { get { return mWidth; } set { mWidth = value; } }
	public int height { get { return mHeight; } set { mHeight = value; } }
}

public abstract class UIBasicSprite : UIWidget
{
	public enum Flip { Nothing, Horizontally, Vertically }
	public Flip flip { get; set; }
	public float fillAmount { get; set; } = 1f;
}

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName = "";
	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
	public void MakePixelPerfect() { }
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture { get; set; }
	public Rect uvRect { get; set; }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
	public UIFont bitmapFont { get; set; }
	public int fontSize { get; set; } = 16;
}

public class UIPanel : UIRect
{
	public Vector2 clipOffset { get; set; }
	public int depth { get; set; }
	public Vector4 baseClipRegion { get; set; }
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	[SerializeField] string mValue = "";
	public string value { get { return mValue; } set { mValue = value ?? ""; if (label != null) label.text = mValue; } }
}

public class UIAtlas : MonoBehaviour
{
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();
	public List<UISpriteData> spriteList { get { return mSprites; } set { mSprites = value; } }
}

[System.Serializable]
public class UISpriteData
{
	public string name;
}

public class UIFont : MonoBehaviour { }

public class UIDrawCall : MonoBehaviour
{
	public int renderQueue { get; set; }
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
	public float pixelSizeAdjustment { get { return 1f; } }
}
