/*
 * Turns the object about its own axes at per-axis degrees-per-second rates, 90 about X by default.
 */
using System;
using UnityEngine;

[Serializable]
public partial class SM_rotateThis : MonoBehaviour
{
	public SM_rotateThis() : base()
	{
		this.rotationSpeedX = 90;
		this.rotationVector = new Vector3(this.rotationSpeedX, this.rotationSpeedY, this.rotationSpeedZ);
	}
	public virtual void Update()
	{
		// The rates are read each frame rather than from rotationVector, so changes to them apply
		// at once.
		this.transform.Rotate(new Vector3(this.rotationSpeedX, this.rotationSpeedY, this.rotationSpeedZ) * Time.deltaTime);
	}
	public virtual void Main()
	{
	}
}
