// Stand-in for NGUI's UIPopupList and EventDelegate: a list of choices whose change runs the registered callbacks.
using UnityEngine;
using System.Collections.Generic;

public class UIPopupList : MonoBehaviour
{
	/// <summary>
	/// The list whose change is being handled, set while its onChange callbacks run.
	/// </summary>
	static public UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	string mSelected;

	/// <summary>
	/// Selected choice. Setting a different value runs onChange with current set to this list.
	/// </summary>
	public string value
	{
		get
		{
			return mSelected;
		}
		set
		{
			if (mSelected == value) return;
			mSelected = value;

			UIPopupList previous = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = previous;
		}
	}
}

/// <summary>
/// A callback kept in a list such as UIPopupList.onChange.
/// </summary>
public class EventDelegate
{
	public delegate void Callback ();

	Callback mCallback;

	public EventDelegate (Callback callback)
	{
		mCallback = callback;
	}

	public void Execute ()
	{
		if (mCallback != null) mCallback();
	}

	static public void Add (List<EventDelegate> list, Callback callback)
	{
		if (list != null) list.Add(new EventDelegate(callback));
	}

	static public void Execute (List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; ++i)
			if (list[i] != null) list[i].Execute();
	}
}
