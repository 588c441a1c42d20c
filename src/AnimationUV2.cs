/*
 * Scrolls the renderer's main texture sideways each frame, moving its horizontal offset by speed
 * units per second and wrapping it back into the 0 to 1 range.
 */
using System;
using UnityEngine;

[Serializable]
public partial class AnimationUV2 : MonoBehaviour
{
	public AnimationUV2() : base()
	{
		this.speed = 0.5f;
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		var c = this.renderer.material.mainTextureOffset;
		c.x = c.x + this.speed * Time.deltaTime;
		this.renderer.material.mainTextureOffset = c;
		// Past 1 the offset resets to 0; at the default speed of 0.5, one full cycle takes two
		// seconds.
		if (!(this.renderer.material.mainTextureOffset.x <= 1))
		{
			c = this.renderer.material.mainTextureOffset;
			c.x = 0;
			this.renderer.material.mainTextureOffset = c;
		}
		if (!(this.renderer.material.mainTextureOffset.x >= 0))
		{
			c = this.renderer.material.mainTextureOffset;
			c.x = 1;
			this.renderer.material.mainTextureOffset = c;
		}
	}
	public virtual void Main()
	{
	}
}
