/*
 * Spins the object about the world vertical axis at Rot degrees per second, 80 by default.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Rotate : MonoBehaviour
{
	public Rotate() : base()
	{
		this.Speed = 3f;
		this.Rot = 80f;
	}
	public virtual void Awake()
	{
		bottom = this.transform.position.y;
	}
	public virtual void Update()
	{
		// Space.World keeps the axis global even when the object is tilted.
		this.transform.Rotate(new Vector3(0, Rot, 0) * Time.deltaTime, Space.World);
	}
	public virtual void Main()
	{
	}
}
