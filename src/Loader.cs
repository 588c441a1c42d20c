using Mes;
using System;
using UnityEngine;

public class WWWData
{
    public string name;
    public LoadType type;
    public WWW www;

    /// <summary>
    /// Unloads only after a successful download. The flag goes to AssetBundle.Unload, where true
    /// also destroys objects loaded from the bundle. With www set to null, IsLoaded stays false
    /// afterwards.
    /// </summary>
    public virtual void Clear(bool flag)
    {
        if ((this.www != null) && this.www.isDone && string.IsNullOrEmpty(this.www.error))
        {
            this.www.assetBundle.Unload(flag);
        }
        this.www = null;
    }

    public virtual UnityEngine.Object GetAsset()
    {
        if (!this.IsLoaded)
        {
            return null;
        }
        if (!string.IsNullOrEmpty(this.www.error))
        {
            return null;
        }
        return this.www.assetBundle.mainAsset;
    }

    public static WWWData getElementByType(LoadType t)
    {
        WWWData data = null;
        LoadType type = t;
        if (type == LoadType.GO_UI)
        {
            data = new GameObjectElement();
        }
        else
        {
            data = new WWWData();
        }
        return data;
    }

    public virtual bool IsLoaded
    {
        get
        {
            if ((this.www == null) || !this.www.isDone)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(this.www.error))
            {
                Debuger.Log("DownLoad " + this.name + " Error:" + this.www.error);
                return true;
            }
            return true;
        }
    }
}

public class GameObjectElement : WWWData
{
    private UnityEngine.AssetBundleRequest gameObjectRequest;

    public override void Clear(bool flag)
    {
        base.Clear(flag);
        this.gameObjectRequest = null;
    }

    public override UnityEngine.Object GetAsset()
    {
        if ((this.gameObjectRequest == null) || !this.gameObjectRequest.isDone)
        {
            return null;
        }
        // Each call instantiates a new copy renamed to the entry name, and the caller owns that
        // copy.
        UnityEngine.Object obj2 = UnityEngine.Object.Instantiate(this.gameObjectRequest.asset);
        obj2.name = this.name;
        return obj2;
    }

    public override bool IsLoaded
    {
        get
        {
            if (!base.IsLoaded)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(this.www.error))
            {
                return true;
            }
            // The first poll after a successful download starts the async prefab load. IsLoaded
            // stays false until that request is done, and GetAsset returns null until then.
            if (this.gameObjectRequest == null)
            {
                this.gameObjectRequest = this.www.assetBundle.LoadAsync(this.name, typeof(GameObject));
            }
            if (!this.gameObjectRequest.isDone)
            {
                return false;
            }
            return true;
        }
    }
}

public class NotAssetBoundleElement : WWWData
{
    public override void Clear(bool flag)
    {
        this.www = null;
    }
}
