/*
 * Loads hero assets by name in coroutines and caches each loaded object with its name in
 * manageData_hero, while N_Num counts loads still running. Each load tries one asset-bundle path,
 * then a second path, then Resources under Holy/, and records the name only when some object was
 * obtained.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
public class Load_Data
{

    public string name;
    public UnityEngine.Object obj;
}
public class LoadData : MonoBehaviour
{
    public int N_Num;
    public List<Load_Data> manageData_hero = new List<Load_Data>();
    public  void AddLoad(string obj_name, Mes.LoadType type_id)
    {
        

        if (manageData_hero == null)
        {
            manageData_hero = new List<Load_Data>();

        }
        // Only completed loads are in the list, so a name requested again while its first load is
        // still running starts a second load.
        for (int i = 0; i < manageData_hero.Count; i++)
        {
            if (obj_name == manageData_hero[i].name)
            {
                return;
            }
        }
        StartCoroutine(LoadObjcet(manageData_hero, obj_name, type_id));

    }

    public IEnumerator LoadObjcet(List<Load_Data> manageData, string obj_name, Mes.LoadType type_id)
    {
        N_Num++;
        //产生一个obj，用来返回给调用方
        UnityEngine.Object obj = null;

        WWW www = new WWW(L_wwwLoad.WGetReadPath(obj_name, Mes.LoadType.HERO_MODE));
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            www = null;
            www = new WWW(L_wwwLoad.GetPath(obj_name, Mes.LoadType.HERO_MODE));

            yield return www;

        }
        try
        {
            if (www.isDone && www.progress >= 1)
            {

                obj = www.assetBundle.mainAsset;

            }
        }
        catch
        {
        }
        // The Resources fallback applies only to HERO_MODE, while both bundle paths above are
        // always built with HERO_MODE.
        if (obj == null)
        {
            if (type_id == Mes.LoadType.HERO_MODE)
            {
                obj = Resources.Load("Holy/" + obj_name);
            }
        }
        //判断产生的obj不为空
        Load_Data objj = new Load_Data();
        if (objj != null && obj != null)
        {
            objj.name = obj_name;
            objj.obj = obj;
            manageData.Add(objj);
        }

        try
        {
            // Unload(false) frees the bundle but keeps the extracted object usable; any exception
            // here, such as one from a bundle that never loaded, is swallowed.
            www.assetBundle.Unload(false);
        }
        catch
        {
        }
        www = null;

        Resources.UnloadUnusedAssets();
        N_Num--;
    }
}
