using UnityEngine;

/// <summary>
/// This class is used in the Item Inventory - Equipment demo scene to equip items immediately upon startup.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			var equipment = GetComponent<InvEquipment>();
			// Adds the equipment component when it is missing, so the listed items always have
			// somewhere to go.
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();
			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id32 = itemIDs[i];
				var bi = InvDatabase.FindByID(id32);

				if (bi != null)
				{
					var item = new InvGameItem(id32, bi);
					// The integer Random.Range excludes its maximum, so quality is 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					equipment.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id32);
			}
		}

		// Runs once. The component removes itself even when the list is empty.
		Destroy(this);
	}
}
