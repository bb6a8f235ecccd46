// Stand-in for UFPS's vp_FPPlayerEventHandler (with its event types): the player's events as the scripts call them, plus the inventory they fill.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// A value event: Get() reads it, Set(v) writes it (both are delegates, so Set.Invoke(v) works too).
public class vp_Value<V>
{
	public Func<V> Get;
	public Action<V> Set;
}

// An activity: TryStart(arg) answers whether it started.
public class vp_Activity<V>
{
	public Func<V, bool> TryStart;
}

// An attempt: Try(arg) answers whether it succeeded.
public class vp_Attempt<V>
{
	public Func<V, bool> Try;
}

// A message: Send() reaches every registered OnMessage_<Event>.
public class vp_Message
{
	public Action Send;
}

public class vp_FPPlayerEventHandler : MonoBehaviour
{
	public vp_Value<int> CurrentWeaponID;
	public vp_Activity<int> SetWeapon;
	public vp_Attempt<object[]> AddItem;
	public vp_Attempt<object[]> AddAmmo;
	public vp_Message LoadMyGuns;
	public vp_Value<float> Health;
	public vp_Value<Vector2> InputMoveVector;
	public vp_Value<Texture> Crosshair;

	// The player's inventory: item name -> count, and weapon name -> ammo.
	public Dictionary<string, int> items;
	public Dictionary<string, int> ammo;

	private int m_CurrentWeapon;
	private Vector2 m_InputMoveVector;
	private Texture m_Crosshair;

	// "OnStop_SetWeapon" -> the registered components' methods of that name.
	// Made on first Register, which may come from another component's OnEnable before this Awake.
	private Dictionary<string, List<KeyValuePair<object, MethodInfo>>> m_Bindings;

	void Awake()
	{
		items = new Dictionary<string, int>();
		ammo = new Dictionary<string, int>();

		CurrentWeaponID = new vp_Value<int>();
		CurrentWeaponID.Get = () => m_CurrentWeapon;
		CurrentWeaponID.Set = v => m_CurrentWeapon = v;

		SetWeapon = new vp_Activity<int>();
		SetWeapon.TryStart = TryStartSetWeapon;

		AddItem = new vp_Attempt<object[]>();
		AddItem.Try = args => Add(items, args);

		AddAmmo = new vp_Attempt<object[]>();
		AddAmmo.Try = args => Add(ammo, args);

		LoadMyGuns = new vp_Message();
		LoadMyGuns.Send = () => Call("OnMessage_LoadMyGuns");

		// Health lives on the player's damage handler.
		Health = new vp_Value<float>();
		Health.Get = () => GetComponent<vp_PlayerDamageHandler>().m_CurrentHealth;
		Health.Set = v => GetComponent<vp_PlayerDamageHandler>().m_CurrentHealth = v;

		InputMoveVector = new vp_Value<Vector2>();
		InputMoveVector.Get = () => m_InputMoveVector;
		InputMoveVector.Set = v => m_InputMoveVector = v;

		Crosshair = new vp_Value<Texture>();
		Crosshair.Get = () => m_Crosshair;
		Crosshair.Set = v => m_Crosshair = v;
	}

	// Binds the target's methods named OnMessage_<Event> and OnStop_<Event>, of any visibility.
	public void Register(object target)
	{
		Unregister(target);
		if (m_Bindings == null)
			m_Bindings = new Dictionary<string, List<KeyValuePair<object, MethodInfo>>>();

		List<string> bound = new List<string>();
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!(m.Name.StartsWith("OnMessage_") || m.Name.StartsWith("OnStop_")))
					continue;
				// An override and the method it overrides are bound once, from the most derived class.
				if (bound.Contains(m.Name))
					continue;
				bound.Add(m.Name);
				if (!m_Bindings.ContainsKey(m.Name))
					m_Bindings[m.Name] = new List<KeyValuePair<object, MethodInfo>>();
				m_Bindings[m.Name].Add(new KeyValuePair<object, MethodInfo>(target, m));
			}
		}
	}

	public void Unregister(object target)
	{
		if (m_Bindings == null)
			return;
		foreach (List<KeyValuePair<object, MethodInfo>> list in m_Bindings.Values)
			list.RemoveAll(b => b.Key == target);
	}

	// Calls every bound method of that name.
	private void Call(string method)
	{
		if (m_Bindings == null || !m_Bindings.ContainsKey(method))
			return;
		foreach (KeyValuePair<object, MethodInfo> b in m_Bindings[method].ToArray())
			b.Value.Invoke(b.Key, null);
	}

	// Weapon 0 is bare hands; any other needs an item whose name starts with its number ("2Revolver").
	private bool TryStartSetWeapon(int weapon)
	{
		if (weapon != 0 && !HasWeapon(weapon))
			return false;
		m_CurrentWeapon = weapon;
		Call("OnStop_SetWeapon");
		return true;
	}

	private bool HasWeapon(int weapon)
	{
		foreach (KeyValuePair<string, int> item in items)
		{
			if (item.Value > 0 && item.Key.StartsWith(weapon.ToString()))
				return true;
		}
		return false;
	}

	// args is { name, count }.
	private bool Add(Dictionary<string, int> store, object[] args)
	{
		string name = (string)args[0];
		int count = (int)args[1];
		int held;
		store.TryGetValue(name, out held);
		store[name] = held + count;
		UpdateRevolverCounts();
		return true;
	}

	// The HUD draws, and GameSave saves, the revolver's clips and bullets from these counts.
	private void UpdateRevolverCounts()
	{
		items.TryGetValue("AmmoClip", out HUDRevolverClips.numberClips);
		ammo.TryGetValue("2Revolver", out HUDRevolverClips.numberBullets);
		HUDRevolverClips.show_updateClips = 1;
		HUDRevolverClips.show_updateBullets = 1;
	}
}
