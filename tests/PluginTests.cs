/*
 * Checks two components built by hand in StandIn, without a server: UICommonShop closing by its
 * tween, and HerosAnimation standing again once an attack clip on a BoneAnimation has finished.
 * The constructor resets StandIn before each test.
 */
using SmoothMoves;
using UnityEngine;
using Xunit;

public class PluginTests
{
	public PluginTests() { StandIn.Reset(); }

	[Fact]
	public void CommonShopClosesAfterItsCloseTweenWhenCloseIsClicked()
	{
		GameObject go = new GameObject("CommonShop");
		UICommonShop shop = go.AddComponent<UICommonShop>();
		shop.bt_buy = new GameObject("bt_buy").AddComponent<UIButton>();
		shop.bt_close = new GameObject("bt_close").AddComponent<UIButton>();
		TweenScale tw = go.AddComponent<TweenScale>();
		tw.from = Vector3.zero;
		tw.duration = 0.3f;
		shop.tw = tw;
		StandIn.Run(0.5f);

		shop.bt_close.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		StandIn.Frame();
		// One frame after the close click, the buy button is already disabled while the shop still
		// exists.
		Assert.False(shop.bt_buy.isEnabled);
		Assert.True(shop != null);
		StandIn.Run(0.5f);
		// The 0.3 s tween has finished within 0.5 s; the shop is then destroyed and compares equal
		// to null, and the scale is back at the tween's from value of 0.
		Assert.True(shop == null);
		Assert.Equal(0f, go.transform.localScale.x);
	}

	[Fact]
	public void HeroStandsAgainOnceItsAttackClipHasPlayed()
	{
		BoneAnimation bone = new GameObject("hero").AddComponent<BoneAnimation>();
		HerosAnimation anim = new HerosAnimation();
		anim.HerosAnim(bone, "h");
		anim.OnPlayAnimAttack();
		StandIn.Run(0.5f);
		Assert.False(anim.Is_stand());
		// The attack lasts more than 0.4 s, so the hero is still not standing after 0.5 s but
		// stands after 1.1 s in all.
		Assert.True(anim.OnSkillTimeAime(false) > 0.4f);
		StandIn.Run(0.6f);
		Assert.True(anim.Is_stand());
	}
}
