using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Simple script that equips a random item from the database. Attach to the equipment indicator.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick()
	{
		if (equipment == null)
		{
			return;
		}

		// Picks only from the first database; the list index doubles as the item ID.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int maxQuality = 12;
		int itemIndex = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[itemIndex];
		InvGameItem item = new InvGameItem(itemIndex, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
