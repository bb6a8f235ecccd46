using UnityEngine;

/// <summary>
/// Storage slot that displays the contents of the specified storage element, and retains its values between game sessions.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;	// Storage element this slot belongs to
	public int slot;				// Slot ID that this icon represents

	// Item that this slot is observing
	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	// Replace the item
	protected override InvGameItem Replace (InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
