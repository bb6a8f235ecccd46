// Stand-in for the classes of NGUI's inventory example: items, item databases, equipment and item storage.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Item template kept in an InvDatabase.
/// </summary>
public class InvBaseItem
{
	/// <summary>
	/// The slot an item goes into; the scene numbers its slots, None takes no item.
	/// </summary>
	public enum Slot
	{
		None,
	}

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 1;

	/// <summary>
	/// Model shown on the character's attachment point while the item is equipped.
	/// </summary>
	public GameObject attachment;
}

/// <summary>
/// An item the player owns, made from an InvBaseItem.
/// </summary>
public class InvGameItem
{
	/// <summary>
	/// The item's quality, cast from a number.
	/// </summary>
	public enum Quality
	{
	}

	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem (int id, InvBaseItem bi)
	{
		this.id = id;
		baseItem = bi;
	}
}

/// <summary>
/// Component holding item templates. Enabled databases are in list.
/// </summary>
public class InvDatabase : MonoBehaviour
{
	static public List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable ()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	void OnDisable ()
	{
		list.Remove(this);
	}

	/// <summary>
	/// The item with this id in the enabled databases.
	/// </summary>
	static public InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item != null && item.id == id) return item;
		return null;
	}
}

/// <summary>
/// The items a character wears, one per slot. Equipping shows the item's model on the
/// InvAttachmentPoints below this object that have the same slot.
/// </summary>
public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>
	/// Puts the item into its own slot and returns the item it displaced.
	/// </summary>
	public InvGameItem Equip (InvGameItem item)
	{
		if (item == null || item.baseItem == null) return item;
		return Replace(item.baseItem.slot, item);
	}

	/// <summary>
	/// Puts the item (null to empty the slot) into the slot and returns the item that was there.
	/// An item that does not belong in that slot is refused and returned as it is.
	/// </summary>
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		InvBaseItem bi = (item != null) ? item.baseItem : null;
		if (slot == InvBaseItem.Slot.None) return item;
		if (item != null && (bi == null || bi.slot != slot)) return item;

		InvGameItem previous = GetItem(slot);
		mItems[slot] = item;

		GameObject model = (bi != null) ? bi.attachment : null;
		foreach (InvAttachmentPoint ap in GetComponentsInChildren<InvAttachmentPoint>())
			if (ap.slot == slot) ap.Attach(model);

		return previous;
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}
}

/// <summary>
/// A fixed number of item slots, such as a bag.
/// </summary>
public class UIItemStorage : MonoBehaviour
{
	/// <summary>
	/// The number of slots, set by the scene.
	/// </summary>
	public int maxItemCount;

	Dictionary<int, InvGameItem> mItems = new Dictionary<int, InvGameItem>();

	public InvGameItem GetItem (int slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}

	/// <summary>
	/// Puts the item into the slot and returns the item that was there; a slot out of range
	/// refuses the item and returns it.
	/// </summary>
	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		InvGameItem previous = GetItem(slot);
		mItems[slot] = item;
		return previous;
	}
}
