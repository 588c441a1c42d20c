public partial class Rotate
{
	public float Speed;
	public float Rot;
	public float bottom;
}
