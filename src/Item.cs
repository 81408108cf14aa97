/*
 * Serializable item record with display data, type, power, value and wood, stone and metall costs;
 * the full constructor fills these and loads the icon by name.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Item{
	public string itemName;
	public int itemId;
	public string itemDesc;
	public Sprite itemIcon;
	public GameObject itemModel;
	public int itemPower;
	public int itemValue;
	public ItemType itemType;
	public int wood;
	public int stone;
	public int metall;

	
	public enum ItemType{
		None,
		OffHand,
		Weapon,
		Amo,
		Craft,
		Food,
		Chest,
		Head,
		Legs,
		Arms,
		Build,
		Shoes
		
	}
	public Item(string name, int id, string desc, int power, int value, ItemType type, int woodPrice, int stonePrice, int metallPrice){
		itemName = name;
		itemId = id;
		itemDesc = desc;
		itemPower = power;
		itemValue = value;
		itemType = type;
		// Loads a Sprite whose Resources path equals the name; null if none.
		itemIcon = Resources.Load<Sprite>(name);
		wood = woodPrice;
		stone = stonePrice;
		metall = metallPrice;
	}
	public Item(){
		
	}
	
	
}
