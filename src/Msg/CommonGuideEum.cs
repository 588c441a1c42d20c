namespace Msg
{
	/// <summary>
	/// Guide ids as held in UIGlobal.UIGuideId; 3024 is the sweep guide (UIGuide.CheckID3024).
	/// </summary>
	public enum CommonGuideEum
	{
		EUM_SECTION_CLEAN=3024,
	}
}
