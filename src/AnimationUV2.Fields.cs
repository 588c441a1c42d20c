public partial class AnimationUV2
{
	/// <summary>
	/// Public and unset here, so it stays 0 until something assigns it.
	/// </summary>
	public float speed;
}
