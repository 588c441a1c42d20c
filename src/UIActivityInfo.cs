/*
 * Drives the activity menu's notification badges and its scroll arrows. Each sign method shows its
 * badge when the matching UIMethod check returns true; Start runs all of them once, and they can
 * be called again to refresh. Update shows the up and down arrows from the scroll progress bar
 * while the main panel is active.
 */
using UnityEngine;

public class UIActivityInfo : MonoBehaviour
{
	public GameObject go_checkIn_sign;
	public GameObject go_levelUpRewards_sign;
	public GameObject go_liveness_sign;
	public GameObject go_online_sing;

	public GameObject go_growUp_sign;

	public static UIActivityInfo instance;
	public UIProgressBar proBar;
	public GameObject go_up;
	public GameObject go_down;
	public GameObject ui_main;

	public UIPanel pan;

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		SetCheckInSign();
		SetLevelUpRewardsSign();
		SetLivenessSign();
		SetOnlineSign();
		GrowUpSign();
		// Starts at the top of the scroll range, with only the down arrow visible.
		go_down.gameObject.SetActive(true);
		go_up.gameObject.SetActive(false);
		proBar.value = 0f;
	}

	public void SetCheckInSign()
	{
		if (UIMethod.HasMonCheckIn())
		{
			go_checkIn_sign.SetActive(true);
		}
		else
		{
			go_checkIn_sign.SetActive(false);
		}
	}

	public void SetLevelUpRewardsSign()
	{
		if (UIMethod.HasLevelUpRewards())
		{
			go_levelUpRewards_sign.SetActive(true);
		}
		else
		{
			go_levelUpRewards_sign.SetActive(false);
		}
	}

	public void SetLivenessSign()
	{
		if (UIMethod.HasLiveness())
		{
			go_liveness_sign.SetActive(true);
		}
		else
		{
			go_liveness_sign.SetActive(false);
		}
	}

	public void SetOnlineSign()
	{
		if (UIMethod.HasOnline())
		{
			go_online_sing.SetActive(true);
		}
		else
		{
			go_online_sing.SetActive(false);
		}
	}

	public void GrowUpSign()
	{
		go_growUp_sign.SetActive(UIMethod.GrowUpSign());
	}

	private void Update()
	{
		if (ui_main.activeSelf)
		{
			// Between 0.3 and 0.7 both arrows show; at 0.5, up is shown because it is above 0.3
			// and down because it is below 0.7.
			if (proBar.value > 0.3f)
			{
				go_up.gameObject.SetActive(true);
			}
			else
			{
				go_up.gameObject.SetActive(false);
			}
			if (proBar.value < 0.7f)
			{
				go_down.gameObject.SetActive(true);
			}
			else
			{
				go_down.gameObject.SetActive(false);
			}
		}
	}

	private void OnDestroy()
	{
		instance = null;
		go_checkIn_sign = null;
		go_levelUpRewards_sign = null;
		go_liveness_sign = null;
		go_online_sing = null;
		go_growUp_sign = null;
		proBar = null;
		go_up = null;
		go_down = null;
		ui_main = null;
		pan = null;
	}
}
