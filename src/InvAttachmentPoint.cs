using UnityEngine;

/// <summary>
/// Attachment points are meant to be dummy objects parented to certain points on a character or some other object.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Instantiate the specified prefab and attach it to this object.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again returns the existing model without recreating it. Passing
		// null removes the current model.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null)
				Destroy(mChild);

			if (mPrefab != null)
			{
				Transform trans = transform;
				mChild = Instantiate(mPrefab, trans.position, trans.rotation) as GameObject;
				Transform t = mChild.transform;
				t.parent = trans;
				// Resetting the local transform places the model exactly on this point, whatever
				// transform its prefab carries.
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
