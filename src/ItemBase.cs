using UnityEngine;

public class EquipBase : ItemBase
{

	void Start () {
	
	}
	
	void Update () {
	
	}
}
/// <summary>
/// Plain item record. Most numeric fields start at 1, while ID starts at 0.
/// </summary>
public class ItemBase  {

    /// <summary>
    /// ID
    /// </summary>
    public uint ID;

    /// <summary>
    /// 名字
    /// </summary>
    public string name;

    /// <summary>
    /// 描述
    /// </summary>
    public string description;
    
    /// <summary>
    ///图标
    /// </summary>
    public string iconName = string.Empty;

    /// <summary>
    /// 格子
    /// </summary>
    public Slot slot;

    /// <summary>
    /// 等级
    /// </summary>
    public int Level =1;

    /// <summary>
    /// 使用等级
    /// </summary>
    public int UseLevel = 1;

    /// <summary>
    /// 数量
    /// </summary>
    public uint N_Nub = 1;
    /// <summary>
    /// 类型
    /// </summary>
    public uint ItemType = 1;

    /// <summary>
    /// 小类型
    /// </summary>
    public uint SType = 1;

    /// <summary>
    /// 网络ID
    /// </summary>
    public uint NetID = 1;

    public UIAtlas  iconAtlas;
    public enum Slot
    {
        /// <summary>
        /// None is 0, so it is the default value of slot.
        /// </summary>
        None,
        Weapon,
        Clothes,
        Boots,
        Necklace,
        Horse,
        Wing,
        Gem,
        Debris,
        AdamWar,
        Stuff,
        Consume,
    }

    /// <summary>
    /// Sets the numbers to 0, not back to their initial 1. The description, icon, slot and atlas
    /// are left unchanged.
    /// </summary>
    public void OnClear()
    {
        ID = 0;
        name = null;
        Level = 0;
        UseLevel = 0;
        N_Nub = 0;
        ItemType = 0;
        SType = 0;
        NetID = 0;
    }
    /// <summary>
    /// Returns this same instance, not a copy.
    /// </summary>
    public ItemBase GetItem()
    {
        return this;
    }
    public UIAtlas GetUIAtlas()
    {
        return iconAtlas;
    }
    public string GeticonName()
    {
        return iconName;
    }
}
