/*
 * Holds three integer per-axis values and one Vector3 for rotation.
 */
using UnityEngine;

public partial class SM_rotateThis
{
	public int rotationSpeedX;
	public int rotationSpeedY;
	public int rotationSpeedZ;
	public Vector3 rotationVector;
}
