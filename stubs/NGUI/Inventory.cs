// Replacement for the UI library's (NGUI) inventory example classes: item database, items
// and equipment, with just the members the game and its host call.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public string name;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality
	{
		Broken,
		Cursed,
		Damaged,
		Worn,
		Sturdy,
		Polished,
		Improved,
		Crafted,
		Superior,
		Enchanted,
		Epic,
		Legendary
	}

	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;
	public InvBaseItem baseItem;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.baseItem = baseItem;
	}
}

public class InvDatabase : MonoBehaviour
{
	/// <summary>
	/// The databases in the scene.
	/// </summary>
	public static List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	private void OnEnable()
	{
		list.Add(this);
	}

	private void OnDisable()
	{
		list.Remove(this);
	}

	/// <summary>
	/// Item id of the first database; the list index doubles as the ID.
	/// </summary>
	public static InvBaseItem FindByID(int id)
	{
		if (list.Count == 0 || id < 0 || id >= list[0].items.Count) return null;
		return list[0].items[id];
	}
}

public class InvEquipment : MonoBehaviour
{
	public List<InvGameItem> equippedItems = new List<InvGameItem>();

	public void Equip(InvGameItem item)
	{
		equippedItems.Add(item);
	}
}
