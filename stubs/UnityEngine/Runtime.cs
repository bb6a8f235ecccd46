// Stand-in for Unity 4's player loop: the frame-by-frame lifecycle (Awake, OnEnable, Start, Update,
// coroutines, Invoke timers, LateUpdate, OnRenderImage, OnGUI, destroys and scene loads), cloning
// for Instantiate and SendMessage. Host is the only addition to Unity's names: it steps frames,
// resets the scene, makes prefabs and plays the player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<string> log = new List<string>();
		public static bool hasQuit { get { return Runtime.quit; } }
		public static string PlayerPrefsFile { get { return PlayerPrefs.file; } set { PlayerPrefs.Open(value); } }

		/// <summary>Removes every object, timer and routine and puts time, input and settings back to their start.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in Runtime.objects)
				foreach (GameObject g in Runtime.Subtree(go))
				{
					g.m_Destroyed = true;
					foreach (Component c in g.m_Components)
						c.m_Destroyed = true;
				}
			Runtime.objects.Clear();
			Runtime.Clear();
			Input.Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			Application.loadedLevelName = ProjectSettings.scenes.Count > 0 ? ProjectSettings.scenes[0] : "";
			Screen.Reset();
			QualitySettings.SetQualityLevel(QualitySettings.names.Length - 1);
			AudioListener.volume = 1;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
			log.Clear();
		}

		/// <summary>A GameObject outside the scene: no lifecycle, not found, no physics; only Instantiate's original.</summary>
		public static GameObject Prefab (string name)
		{
			Runtime.makingPrefab = true;
			try { return new GameObject(name); }
			finally { Runtime.makingPrefab = false; }
		}

		public static void Step (float deltaTime = 0.02f) { Runtime.Frame(deltaTime); }

		public static void Run (float seconds, float deltaTime = 0.02f)
		{
			for (float t = 0; t < seconds - 1e-4f && !Runtime.quit; t += deltaTime)
				Runtime.Frame(deltaTime);
		}

		public static void Press (KeyCode key) { Input.Set(key, true); }
		public static void Release (KeyCode key) { Input.Set(key, false); }
		public static void Press (string button) { Input.buttons.Add(button); }
		public static void SetAxis (string axis, float value) { Input.axes[axis] = value; }
		public static void MoveMouse (Vector3 position) { Input.mousePosition = position; }
	}

	internal static class Runtime
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool makingPrefab, quit;

		class Timer { public MonoBehaviour owner; public string method; public float due, rate; }
		class Routine { public MonoBehaviour owner; public string method; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public float wakeAt; public object waitFor; }
		class Doomed { public Object obj; public float due; }

		static List<Timer> timers = new List<Timer>();
		static List<Routine> routines = new List<Routine>();
		static List<Doomed> doomed = new List<Doomed>();
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		static GameObject mouseOver;
		internal static object pendingLevel;
		internal static AsyncOperation pendingAsync;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static void Clear ()
		{
			timers.Clear();
			routines.Clear();
			doomed.Clear();
			touching.Clear();
			mouseOver = null;
			pendingLevel = null;
			pendingAsync = null;
			quit = false;
		}

		internal static void Register (GameObject go)
		{
			if (makingPrefab)
				return;
			go.m_InScene = true;
			objects.Add(go);
		}

		internal static void MakePrefab (GameObject go)
		{
			foreach (GameObject g in Subtree(go))
			{
				g.m_InScene = false;
				objects.Remove(g);
			}
		}

		internal static IEnumerable<GameObject> Subtree (GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.m_Children.ToArray())
				foreach (GameObject g in Subtree(child.gameObject))
					yield return g;
		}

		internal static Type FindType (string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t))
						return t;
			throw new ArgumentException("Can't add component because class '" + name + "' doesn't exist!");
		}

		internal static MethodInfo FindMethod (Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a script's method by name; an exception is logged, as Unity does, and the frame goes on.</summary>
		internal static bool Call (Component c, string name, object value = null, bool passValue = true)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null)
				return false;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { value } : null);
				if (result is IEnumerator && c is MonoBehaviour)
					StartCoroutine((MonoBehaviour)c, (IEnumerator)result, name);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		internal static void SendMessage (GameObject go, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour && !c.m_Destroyed)
					received |= Call(c, name, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static void Message (GameObject go, string name, object value = null)
		{
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour && !c.m_Destroyed)
					Call(c, name, value);
		}

		static bool Live (Component c)
		{
			return !c.m_Destroyed && c.m_GameObject.m_InScene && c.m_GameObject.activeInHierarchy;
		}

		static bool Running (Component c)
		{
			return Live(c) && (!(c is Behaviour) || ((Behaviour)c).m_Enabled);
		}

		internal static void Activate (Component c)
		{
			if (!Live(c))
				return;
			if (!c.m_Awoken)
			{
				c.m_Awoken = true;
				if (c is MonoBehaviour)
					Call(c, "Awake");
			}
			if (Running(c) && !c.m_EnabledCalled)
			{
				c.m_EnabledCalled = true;
				if (c is MonoBehaviour)
					Call(c, "OnEnable");
			}
		}

		internal static void Deactivate (Component c, bool objectOff)
		{
			if (objectOff)
				routines.RemoveAll(r => r.owner == c);
			if (c.m_EnabledCalled)
			{
				c.m_EnabledCalled = false;
				if (c is MonoBehaviour)
					Call(c, "OnDisable");
			}
		}

		internal static void AddTimer (MonoBehaviour owner, string method, float delay, float rate)
		{
			if (FindMethod(owner.GetType(), method) == null)
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
			else
				timers.Add(new Timer { owner = owner, method = method, due = Time.time + delay, rate = rate });
		}

		internal static void CancelTimers (MonoBehaviour owner, string method)
		{
			timers.RemoveAll(t => t.owner == owner && (method == null || t.method == method));
		}

		internal static bool HasTimer (MonoBehaviour owner, string method)
		{
			return timers.Exists(t => t.owner == owner && t.method == method);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string method)
		{
			Routine r = new Routine { owner = owner, method = method };
			r.stack.Push(routine);
			routines.Add(r);
			Resume(r);
			// The handle is linked to nothing, and Ready treats any yield that is neither
			// WaitForSeconds nor AsyncOperation as ready on the next frame. Yielding this handle
			// therefore resumes the caller after one frame, unlike Unity, where the caller waits
			// until the started coroutine ends.
			return new Coroutine();
		}

		internal static void StopCoroutines (MonoBehaviour owner, string method)
		{
			routines.RemoveAll(r => r.owner == owner && (method == null || r.method == method));
		}

		static void Resume (Routine r)
		{
			try
			{
				while (r.stack.Count > 0)
				{
					IEnumerator e = r.stack.Peek();
					if (!e.MoveNext())
					{
						r.stack.Pop();
						continue;
					}
					object y = e.Current;
					if (y is IEnumerator)
					{
						r.stack.Push((IEnumerator)y);
						continue;
					}
					r.wakeAt = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).m_Seconds - 1e-4f : float.MaxValue;
					r.waitFor = y;
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
			routines.Remove(r);
		}

		static bool Ready (Routine r)
		{
			if (r.waitFor is WaitForSeconds)
				return Time.time >= r.wakeAt;
			if (r.waitFor is AsyncOperation)
				return ((AsyncOperation)r.waitFor).isDone;
			return true;
		}

		internal static void ScheduleDestroy (Object obj, float delay)
		{
			if (obj != null)
				doomed.Add(new Doomed { obj = obj, due = Time.time + delay - 1e-4f });
		}

		static void DestroyNow (Object obj)
		{
			if (obj == null)
				return;
			if (obj is GameObject)
			{
				GameObject go = (GameObject)obj;
				foreach (Transform child in go.transform.m_Children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.m_Components.ToArray())
					DestroyNow(c);
				if (go.transform.parent != null)
					go.transform.parent.m_Children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component)
			{
				Component c = (Component)obj;
				Deactivate(c, true);
				if (c.m_Awoken && c is MonoBehaviour)
					Call(c, "OnDestroy");
				if (!(c is Transform))
					c.m_GameObject.m_Components.Remove(c);
				timers.RemoveAll(t => t.owner == c);
			}
			obj.m_Destroyed = true;
		}

		static List<T> Running<T> () where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (c is T && Running(c))
							found.Add((T)c);
			return found;
		}

		internal static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Dictionary<CharacterController, Vector3> moved = new Dictionary<CharacterController, Vector3>();
			foreach (CharacterController cc in Running<CharacterController>())
				moved[cc] = cc.transform.position;

			foreach (MonoBehaviour b in Running<MonoBehaviour>())
				if (!b.m_Started && Running(b))
				{
					b.m_Started = true;
					Call(b, "Start");
				}

			// Bodies move here by their velocity once per frame, with no gravity, no forces and no
			// FixedUpdate calls, unlike Unity's physics, which steps on the fixed timestep and
			// sends FixedUpdate.
			foreach (Rigidbody body in Running<Rigidbody>())
				body.transform.position += body.velocity * Time.deltaTime;
			Physics.Contacts(touching);
			MouseOver();

			foreach (MonoBehaviour b in Running<MonoBehaviour>())
				if (b.m_Started && Running(b))
					Call(b, "Update");
			foreach (Animator a in Running<Animator>())
				a.Advance();

			foreach (Timer t in timers.ToArray())
				if (Time.time >= t.due - 1e-4f && timers.Contains(t))
				{
					if (t.rate > 0) t.due += t.rate; else timers.Remove(t);
					if (!t.owner.m_Destroyed)
						Call(t.owner, t.method);
				}
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && Ready(r))
					Resume(r);

			foreach (MonoBehaviour b in Running<MonoBehaviour>())
				if (b.m_Started && Running(b))
					Call(b, "LateUpdate");
			foreach (Camera cam in Running<Camera>())
				RenderImage(cam);
			GUI.drawn.Clear();
			// OnGUI runs once per frame here, while Unity calls it at least twice a frame, for
			// layout and repaint, and once more for each input event.
			foreach (MonoBehaviour b in Running<MonoBehaviour>())
				if (b.m_Started)
					Call(b, "OnGUI");

			foreach (Doomed d in doomed.ToArray())
				if (Time.time >= d.due)
				{
					doomed.Remove(d);
					DestroyNow(d.obj);
				}
			foreach (KeyValuePair<CharacterController, Vector3> pair in moved)
				if (pair.Key != null)
					pair.Key.velocity = deltaTime > 0 ? (pair.Key.transform.position - pair.Value) / Time.deltaTime : Vector3.zero;
			LoadPendingLevel();
			Input.EndFrame();
		}

		/// <summary>The image effects on a camera's object, in component order, from the camera's picture to its target.</summary>
		static void RenderImage (Camera cam)
		{
			const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			List<Component> effects = cam.gameObject.m_Components.FindAll(c => c is MonoBehaviour && Running(c) && c.GetType().GetMethod("OnRenderImage", any) != null);
			RenderTexture source = new RenderTexture(Screen.width, Screen.height, 24);
			for (int i = 0; i < effects.Count; i++)
			{
				RenderTexture destination = i == effects.Count - 1 && cam.targetTexture != null ? cam.targetTexture : new RenderTexture(Screen.width, Screen.height, 24);
				try { effects[i].GetType().GetMethod("OnRenderImage", any).Invoke(effects[i], new object[] { source, destination }); }
				catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
				source = destination;
			}
		}

		static void MouseOver ()
		{
			Camera cam = Camera.main;
			RaycastHit hit;
			GameObject now = cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider.gameObject : null;
			if (now == mouseOver)
				return;
			// Only OnMouseEnter and OnMouseExit are sent here; Unity also sends OnMouseOver each
			// frame, plus OnMouseDown, OnMouseUp and OnMouseDrag.
			if (mouseOver != null)
				Message(mouseOver, "OnMouseExit");
			mouseOver = now;
			if (now != null)
				Message(now, "OnMouseEnter");
		}

		internal static void SendPair (Collider a, Collider b, string message)
		{
			Message(a.gameObject, message, b);
			if (a != null && b != null)
				Message(b.gameObject, message, a);
		}

		internal static void SendCollision (Collider to, Collision collision)
		{
			if (to != null)
				Message(to.gameObject, "OnCollisionEnter", collision);
		}

		static void LoadPendingLevel ()
		{
			// An async load finishes at the end of the frame that asked for it, and its progress
			// stays 0 until then, unlike Unity, which loads over several frames with progress
			// rising.
			if (pendingAsync != null)
			{
				if (!pendingAsync.allowSceneActivation)
				{
					pendingAsync.progress = 0.9f;
					return;
				}
				pendingLevel = pendingAsync.m_Level;
			}
			if (pendingLevel == null)
				return;
			int index = pendingLevel is int ? (int)pendingLevel : ProjectSettings.scenes.IndexOf((string)pendingLevel);
			pendingLevel = null;
			if (index < 0 || index >= ProjectSettings.scenes.Count)
				Debug.LogError("Level couldn't be loaded because it has not been added to the build settings.");
			else
			{
				// A load here only destroys the root objects not kept on load and sets the level
				// index and name; unlike Unity, no objects of the new scene are created.
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && !go.m_KeepOnLoad)
						DestroyNow(go);
				Application.loadedLevel = index;
				Application.loadedLevelName = ProjectSettings.scenes[index];
			}
			if (pendingAsync != null)
			{
				pendingAsync.progress = 1;
				pendingAsync.isDone = true;
				pendingAsync = null;
			}
		}

		internal static void Quit ()
		{
			foreach (GameObject go in objects.ToArray())
				Message(go, "OnApplicationQuit");
			quit = true;
		}

		/// <summary>Instantiate: clones a GameObject with its children and components; references inside the original point at the clones.</summary>
		internal static Object Clone (Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (!(original is GameObject) && !(original is Component))
			{
				Object copy = (Object)original.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject root = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CopyTree(root, null, map);
			clone.name = root.name + "(Clone)";
			if (place)
			{
				clone.transform.position = position;
				clone.transform.rotation = rotation;
			}
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			foreach (GameObject go in Subtree(clone))
			{
				Register(go);
				foreach (Component c in go.m_Components.ToArray())
					Activate(c);
			}
			return original is Component ? map[original] : clone;
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			makingPrefab = true;
			GameObject go = new GameObject(source.name);
			makingPrefab = false;
			go.tag = source.tag;
			go.layer = source.layer;
			go.m_ActiveSelf = source.m_ActiveSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null)
			{
				go.transform.parent = parent;
			}
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.m_Components)
				if (!(c is Transform))
				{
					Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.m_GameObject = go;
					if (c is Behaviour)
						((Behaviour)copy).m_Enabled = ((Behaviour)c).m_Enabled;
					go.m_Components.Add(copy);
					map[c] = copy;
				}
			foreach (Transform child in source.transform.m_Children)
				CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields (Object source, Object target, Dictionary<Object, Object> map)
		{
			// Every instance field is copied here, private and non-serialized ones included, and
			// lists and dictionaries are rebuilt one level deep; Unity's Instantiate copies only
			// serialized fields.
			for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(target, Remap(f.GetValue(source), map));
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			if (value is Object && map.TryGetValue((Object)value, out mapped))
				return mapped;
			if (value is Array)
			{
				Array copy = (Array)((Array)value).Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
					copy.Add(Remap(item, map));
				return copy;
			}
			if (value is IDictionary)
			{
				IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
				foreach (DictionaryEntry entry in (IDictionary)value)
					copy[entry.Key] = Remap(entry.Value, map);
				return copy;
			}
			return value;
		}
	}
}
