// Stand-in for Unity 4's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
// A destroyed object compares equal to null, as in Unity. The lifecycle itself runs in Runtime.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool m_Destroyed;
		string m_Name;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.m_Destroyed, bNull = (object)b == null || b.m_Destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o == null ? m_Destroyed : o is Object && this == (Object)o; }
		public override int GetHashCode () { return RuntimeHelpers.GetHashCode(this); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Runtime.Clone(original, true, position, rotation); }
		public static void Destroy (Object obj, float t = 0) { Runtime.ScheduleDestroy(obj, t); }
		public static void DestroyObject (Object obj, float t = 0) { Runtime.ScheduleDestroy(obj, t); }
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null)
				go.transform.root.gameObject.m_KeepOnLoad = true;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true, m_InScene, m_KeepOnLoad;
		string m_Tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform();
			transform.m_GameObject = this;
			m_Components.Add(transform);
			Runtime.Register(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is stored here. Unity throws a UnityException when the tag is not defined in
		/// its tag settings.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		/// <summary>
		/// Any int is stored here, while Unity rejects a layer outside 0 to 31 with an error.
		/// </summary>
		public int layer { get; set; }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy { get { return m_ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (m_ActiveSelf == value)
				return;
			List<KeyValuePair<GameObject, bool>> before = new List<KeyValuePair<GameObject, bool>>();
			foreach (GameObject go in Runtime.Subtree(this))
				before.Add(new KeyValuePair<GameObject, bool>(go, go.activeInHierarchy));
			m_ActiveSelf = value;
			foreach (KeyValuePair<GameObject, bool> pair in before)
				if (pair.Key.activeInHierarchy != pair.Value)
					foreach (Component c in pair.Key.m_Components.ToArray())
						if (value) Runtime.Activate(c); else Runtime.Deactivate(c, true);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (string className) { return AddComponent(Runtime.FindType(className)); }
		public Component AddComponent (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.m_Type0) == null)
					AddComponent(required.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			Runtime.Activate(c);
			return c;
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c) && !c.m_Destroyed)
					return c;
			return null;
		}
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }

		public T GetComponentInChildren<T> () where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Runtime.Subtree(this))
				if (includeInactive || go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (c is T && !c.m_Destroyed)
							found.Add((T)c);
			return found.ToArray();
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { Runtime.SendMessage(this, methodName, value, options); }
		public void SendMessage (string methodName, SendMessageOptions options) { Runtime.SendMessage(this, methodName, null, options); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>Active objects of the scene only, as in Unity.</summary>
		public static GameObject Find (string name)
		{
			// A name containing slashes is compared whole against object names here; Unity reads
			// such a name as a path through the hierarchy.
			foreach (GameObject go in Runtime.objects)
				if (go.name == name && go.activeInHierarchy && !go.m_Destroyed)
					return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag (string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws
		/// a UnityException.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Runtime.objects)
				if (go.tag == tag && go.activeInHierarchy && !go.m_Destroyed)
					found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_Awoken, m_EnabledCalled, m_Started;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

		public Component GetComponent (Type type) { return m_GameObject.GetComponent(type); }
		public T GetComponent<T> () where T : Component { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T> () where T : Component { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) where T : Component { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.SendMessage(methodName, value, options); }

		public Renderer renderer { get { return m_GameObject.renderer; } }
		public Rigidbody rigidbody { get { return m_GameObject.rigidbody; } }
		public AudioSource audio { get { return m_GameObject.audio; } }
		public Light light { get { return m_GameObject.light; } }
		public Collider collider { get { return m_GameObject.collider; } }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				if (value) Runtime.Activate(this); else Runtime.Deactivate(this, false);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) { Runtime.AddTimer(this, methodName, time, -1); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Runtime.AddTimer(this, methodName, time, repeatRate); }
		public void CancelInvoke () { Runtime.CancelTimers(this, null); }
		public void CancelInvoke (string methodName) { Runtime.CancelTimers(this, methodName); }
		public bool IsInvoking (string methodName) { return Runtime.HasTimer(this, methodName); }
		public Coroutine StartCoroutine (IEnumerator routine) { return Runtime.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine (string methodName, object value = null)
		{
			MethodInfo m = Runtime.FindMethod(GetType(), methodName);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
			return Runtime.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
		}
		public void StopCoroutine (string methodName) { Runtime.StopCoroutines(this, methodName); }
		public void StopAllCoroutines () { Runtime.StopCoroutines(this, null); }
		public static void print (object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 m_LocalPosition, m_LocalScale = Vector3.one;
		Quaternion m_LocalRotation = Quaternion.identity;
		Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 lossyScale { get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint (Vector3 p) { return rotation * Vector3.Scale(lossyScale, p) + position; }
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale, local = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}

		/// <summary>Keeps the world position and rotation, as Unity does.</summary>
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (m_Parent != null)
					m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (value != null)
				{
					value.m_Children.Add(this);
					if (!value.gameObject.m_InScene)
						Runtime.MakePrefab(gameObject);
				}
				position = p;
				rotation = r;
			}
		}
		public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
		public IEnumerator GetEnumerator () { return m_Children.ToArray().GetEnumerator(); }

		public void Rotate (float xAngle, float yAngle, float zAngle) { m_LocalRotation = m_LocalRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
	}
}
