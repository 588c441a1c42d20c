/*
 * Singleton that supplies five atlases. It uses any atlas assigned in the inspector and starts a
 * loading coroutine for each one that is unassigned. Each loaded atlas is added to allAtlas, and
 * every one except heroAtlas is also added to itemAtlas. finish turns true once all five fields
 * are set, so callers should wait on it before using the fields or lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIAtlasManager : MonoBehaviour
{
	
	public static UIAtlasManager instance;
	public UIAtlas heroAtlas;
	public UIAtlas heroAtlas_bing;
	public UIAtlas heroPropertyAtlas;
	public UIAtlas item_equip;
	public UIAtlas item_gem;
	public UIAtlas item_other;
	public List<UIAtlas> itemAtlas = new List<UIAtlas> ();
	public List <UIAtlas> allAtlas = new List<UIAtlas> ();
	
	public bool finish;

	void Awake ()
	{
		finish = false;

		// A second instance only logs an error, then still takes over the static reference.
		if (instance != null)
			Debuger.LogError (this.GetType ().ToString () + " more than one! at GameObject:" + this.gameObject);
		instance = this;
		
		if (heroAtlas == null) 
			StartCoroutine (LoadAtlas ("HeroIconAtlas"));
		if (heroAtlas_bing == null) 
			StartCoroutine (LoadAtlas ("HeroIcon_bingAtlas"));
		if (item_equip == null) 
			StartCoroutine (LoadAtlas ("Item_EqAtlas"));
		if (item_gem == null) 
			StartCoroutine (LoadAtlas ("Item_GemAtlas"));
		if (item_other == null) 
			StartCoroutine (LoadAtlas ("Item_OtherAtlas"));
		// The lists are filled here only when all five atlases were preassigned. Atlases that load
		// later are added inside LoadAtlas instead.
		if (heroAtlas != null && heroAtlas_bing != null && item_equip != null && item_gem != null && item_other != null) {
			allAtlas.Add (heroAtlas);
			itemAtlas.Add (heroAtlas_bing);
			allAtlas.Add (heroAtlas_bing);
			itemAtlas.Add (item_equip);
			allAtlas.Add (item_equip);
			itemAtlas.Add (item_gem);
			allAtlas.Add (item_gem);
			itemAtlas.Add (item_other);
			allAtlas.Add (item_other);
		}

		// With all five assigned in the inspector no load is left to set finish.
		finish = heroAtlas != null && heroAtlas_bing != null && item_equip != null && item_gem != null && item_other != null;

	}
	
	IEnumerator LoadAtlas (string atlasName)
	{	

		DownLoadManager.Init ();
		// Tries the path from WGetReadPath first. On an error it retries once with GetPath, and
		// nothing checks whether that retry fails too.
		WWW wwWN = new WWW (L_wwwLoad.WGetReadPath(atlasName, Mes.LoadType.AL_HEROICON));
		yield return wwWN;
		if (!string.IsNullOrEmpty(wwWN.error)) {
			wwWN = new WWW (L_wwwLoad.GetPath(atlasName, Mes.LoadType.AL_HEROICON));
			yield return wwWN;				
		}
		GameObject go = wwWN.assetBundle.mainAsset as GameObject;
		// The name decides which field and which lists receive the atlas. A name outside the five
		// is loaded and then dropped.
		switch (atlasName) {
		case "HeroIconAtlas":
			heroAtlas = go.GetComponent<UIAtlas> ();
			allAtlas.Add (heroAtlas);
			break;
		case "HeroIcon_bingAtlas":
			heroAtlas_bing = go.GetComponent<UIAtlas> ();
			itemAtlas.Add (heroAtlas_bing);
			allAtlas.Add (heroAtlas_bing);
			break;
		case "Item_EqAtlas":
			item_equip = go.GetComponent<UIAtlas> ();
			itemAtlas.Add (item_equip);
			allAtlas.Add (item_equip);
			break;
		case "Item_GemAtlas":
			item_gem = go.GetComponent<UIAtlas> ();
			itemAtlas.Add (item_gem);
			allAtlas.Add (item_gem);
			break;
		case "Item_OtherAtlas":
			item_other = go.GetComponent<UIAtlas> ();
			itemAtlas.Add (item_other);
			allAtlas.Add (item_other);
			break;
		default:
			break;
		}
		go = null;
		// The coroutines run independently, so whichever one completes the set is the one that
		// sets finish.
		if (heroAtlas != null && heroAtlas_bing != null && item_equip != null && item_gem != null && item_other != null) {
			finish = true;
		}
	}
	
	void OnDestroy ()
	{
	}
}
