using UnityEngine;

/// <summary>
/// Sprite frame loop: while enabled, the UISprite of this object shows namePrefix1 .. namePrefix{frameCount}, mFPS a second.
/// </summary>
public class CAnim : MonoBehaviour
{
	public string namePrefix;
	public int frameCount = 1;
	public int mFPS = 10;
	private float index;
	private UISprite sprite;

	void Awake()
	{
		sprite = GetComponent<UISprite>();
	}

	void OnEnable()
	{
		index = 0;
	}

	void Update()
	{
		index += GameTime.deltaTime * mFPS;
		if (index >= frameCount)
		{
			index = 0;
		}
		sprite.spriteName = namePrefix + ((int)index + 1);
	}
}
