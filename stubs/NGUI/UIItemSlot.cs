// Stand-in for NGUI's UIItemSlot: base of the inventory example's slot buttons (UIEquipmentSlot, UIStorageSlot).
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>
	/// The item the cursor holds, shared by all slots.
	/// </summary>
	static InvGameItem mDraggedItem;

	/// <summary>
	/// Item currently in this slot.
	/// </summary>
	protected abstract InvGameItem observedItem { get; }

	/// <summary>
	/// Puts the item into this slot and returns the item that was there, or the item itself if
	/// the slot refuses it.
	/// </summary>
	protected abstract InvGameItem Replace (InvGameItem item);

	/// <summary>
	/// A click swaps the held item with the slot's item.
	/// </summary>
	void OnClick ()
	{
		if (mDraggedItem == null && observedItem == null) return;
		mDraggedItem = Replace(mDraggedItem);
	}
}
