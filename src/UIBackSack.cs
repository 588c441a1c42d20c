/*
 * Holds the player's bag in two forms: a static dictionary keyed by ItemId, and category lists in
 * UIGlobal. Categories come from the item config. Type 1 goes to equipment. Type 2 is split by
 * Stype 1 to 6 into consumables (or colourful gems when Sstype is 1016), stuff (also comp stuff
 * when Sstype is 1), debris, adamWar, gems and treasure. Any other type lives only in the
 * dictionary. InitItem fills the dictionary, ItemClassify rebuilds the lists, and AddItem,
 * DeleteItem and ItemChange update both forms incrementally. All four must keep this same mapping.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;
public class UIBackSack {
	//封装item  只可增减 封装起来方便其他地方 要知道对应其他类需实验内存分析器
	public static Dictionary<uint,Item> items=new Dictionary<uint, Item>();
	public static void InitItem(ItemData itemData){
		// Clears and refills only the dictionary. The category lists are left as they are.
		items.Clear ();
		foreach(Item item in itemData.Items){
			items[item.ItemId]=item;
		}
	}
	
	/// <summary>
	/// Rebuilds every list from UIGlobal.itemData, without reading the items dictionary.
	/// </summary>
	public static void ItemClassify(){
		UIGlobal.equipData.Clear ();
		UIGlobal.consumeData.Clear ();
		UIGlobal.stuffData.Clear ();
		UIGlobal.debrisData.Clear ();
		UIGlobal.adamWarData.Clear ();
		UIGlobal.gemData.Clear ();
		UIGlobal.treasureData.Clear ();
		UIGlobal.colourfulGemDate.Clear();
		UIGlobal.compStuffData.Clear ();
		foreach(Item tempItem in UIGlobal.itemData.Items){
			switch (ConfigsData.GetItemData(tempItem.ItemId).Type) {
			case 1:
				UIGlobal.equipData.Add(tempItem);
				break;
			case 2:
			switch(ConfigsData.GetItemData(tempItem.ItemId).Stype){
				case 1:
					// For example, an item with Type 2, Stype 1 and Sstype 1016 lands only in
					// colourfulGemDate. An item with Stype 2 and Sstype 1 lands in both stuffData
					// and compStuffData.
					if(ConfigsData.GetItemData(tempItem.ItemId).Sstype!=1016)
						UIGlobal.consumeData.Add(tempItem);
					else
						UIGlobal.colourfulGemDate.Add(tempItem);
					break;
				case 2:
					UIGlobal.stuffData.Add(tempItem);
					if(ConfigsData.GetItemData(tempItem.ItemId).Sstype==1)
						UIGlobal.compStuffData.Add(tempItem);
					break;
				case 3:
					UIGlobal.debrisData.Add(tempItem);
					break;
				case 4:
					UIGlobal.adamWarData.Add(tempItem);
					break;
				case 5:
					UIGlobal.gemData.Add(tempItem);
					break;
				case 6:
					UIGlobal.treasureData.Add(tempItem);
					break;
				}
				break;
			}
		}
	}
	//封装若有list也记得改变list
	public static void AddItem(Item it){
		// The dictionary entry is overwritten, but the lists use Add, so adding an id that is
		// already present leaves two list entries.
		items[it.ItemId]=it;
		switch (ConfigsData.GetItemData(it.ItemId).Type) {
		case 1:
			UIGlobal.equipData.Add(it);
			break;
		case 2:
			switch(ConfigsData.GetItemData(it.ItemId).Stype){
			case 1:
				if(ConfigsData.GetItemData(it.ItemId).Sstype!=1016)
					UIGlobal.consumeData.Add(it);
				else
					UIGlobal.colourfulGemDate.Add(it);
				break;
			case 2:
				UIGlobal.stuffData.Add(it);
				if(ConfigsData.GetItemData(it.ItemId).Sstype==1)
					UIGlobal.compStuffData.Add(it);
				break;
			case 3:
				UIGlobal.debrisData.Add(it);
				break;
			case 4:
				UIGlobal.adamWarData.Add(it);
				break;
			case 5:
				UIGlobal.gemData.Add(it);
				break;
			case 6:
				UIGlobal.treasureData.Add(it);
				break;
			}
			break;
		}
	}
	
	/// <summary>
	/// The dictionary entry is removed by id. The lists use List.Remove, which drops the first
	/// element equal to it by Item's Equals.
	/// </summary>
	public static void DeleteItem(Item it){
		if (items.ContainsKey (it.ItemId)) {
			items.Remove(it.ItemId);
		}
		switch (ConfigsData.GetItemData(it.ItemId).Type) {
			case 1:
				UIGlobal.equipData.Remove(it);
				break;
			case 2:
				switch(ConfigsData.GetItemData(it.ItemId).Stype){
					case 1:
					if(ConfigsData.GetItemData(it.ItemId).Sstype!=1016)
						UIGlobal.consumeData.Remove(it);
					else
						UIGlobal.colourfulGemDate.Remove(it);
					break;
					case 2:
						UIGlobal.stuffData.Remove(it);
						if(ConfigsData.GetItemData(it.ItemId).Sstype==1)
							UIGlobal.compStuffData.Remove(it);
					break;
					case 3:
						UIGlobal.debrisData.Remove(it);
						break;
					case 4:
						UIGlobal.adamWarData.Remove(it);
						break;
					case 5:
						UIGlobal.gemData.Remove(it);
						break;
					case 6:
						UIGlobal.treasureData.Remove(it);
						break;
				}
				break;
		}
	}
	
	public static void ItemChange(Item it){
		// Replaces the first list entry with the same ItemId. If the list has no such entry, the
		// list is left unchanged and nothing is added.
		items[it.ItemId]=it;
		switch (ConfigsData.GetItemData(it.ItemId).Type) {
			case 1://equip
				for(int i=0;i<UIGlobal.equipData.Count;i++){
					if(it.ItemId==UIGlobal.equipData[i].ItemId){
						UIGlobal.equipData[i]=it;
						break;
					}
				}
			break;
			case 2:
			switch(ConfigsData.GetItemData(it.ItemId).Stype){
				case 1:
					// The else belongs to this if, so the consume loop runs only when Sstype is
					// not 1016.
					if(ConfigsData.GetItemData(it.ItemId).Sstype!=1016)
				for(int i=0;i<UIGlobal.consumeData.Count;i++){
					if(it.ItemId==UIGlobal.consumeData[i].ItemId){
						UIGlobal.consumeData[i]=it;
						break;
					}
				}
					else
						for(int i=0;i<UIGlobal.colourfulGemDate.Count;i++){
							if(it.ItemId==UIGlobal.colourfulGemDate[i].ItemId){
								UIGlobal.colourfulGemDate[i]=it;
								break;
							}
						}
					break;
					case 2:
						for(int i=0;i<UIGlobal.stuffData.Count;i++){
					if(it.ItemId==UIGlobal.stuffData[i].ItemId){
						UIGlobal.stuffData[i]=it;
						break;
					}
				}
						// Comp stuff entries are replaced in addition to the stuffData entry.
						if(ConfigsData.GetItemData(it.ItemId).Sstype==1)
							for(int i=0;i<UIGlobal.compStuffData.Count;i++){
						if(it.ItemId==UIGlobal.compStuffData[i].ItemId){
							UIGlobal.compStuffData[i]=it;
							break;
						}
					}
					break;
					case 3:
						for(int i=0;i<UIGlobal.debrisData.Count;i++){
					if(it.ItemId==UIGlobal.debrisData[i].ItemId){
						UIGlobal.debrisData[i]=it;
						break;
					}
				}
						break;
					case 4:
						for(int i=0;i<UIGlobal.adamWarData.Count;i++){
					if(it.ItemId==UIGlobal.adamWarData[i].ItemId){
						UIGlobal.adamWarData[i]=it;
						break;
					}
				}
						break;
					case 5:
						for(int i=0;i<UIGlobal.gemData.Count;i++){
					if(it.ItemId==UIGlobal.gemData[i].ItemId){
						UIGlobal.gemData[i]=it;
						break;
					}
				}
						break;
					case 6:
						for(int i=0;i<UIGlobal.treasureData.Count;i++){
					if(it.ItemId==UIGlobal.treasureData[i].ItemId){
						UIGlobal.treasureData[i]=it;
						break;
					}
				}
						break;
				}
				break;
		}
		
	}
}
