// Stand-in for the game engine's scripting API (no engine on this machine): the engine's loop, driven by hand from the example and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal const int RandomSeed = 12345;
		// Float times such as 0.3f, added up from float steps, may land a hair short of their target.
		const double Epsilon = 1e-5;

		static readonly List<Object> m_World = new List<Object>();
		static readonly Dictionary<string, GameObject> m_Prefabs = new Dictionary<string, GameObject>();
		static readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
		static readonly List<(Object target, double time)> m_Destroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> m_Messages = new Dictionary<(Type, string), MethodInfo>();
		static int m_FrameCount;

		// Every game object and component, in creation order.
		internal static List<Object> World => m_World;

		internal static void Add(Object o)
		{
			m_World.Add(o);
		}

		// Active in the hierarchy, not destroyed and not part of a prefab.
		internal static bool IsLive(GameObject go)
		{
			return !go.m_Destroyed && go.activeInHierarchy && !go.InPrefab;
		}

		// Brings every behaviour of the hierarchy in line with its state, parents before children:
		// Awake and OnEnable when it is live, OnDisable when it is not any more.
		internal static void Sync(GameObject go)
		{
			foreach(Component c in go.m_Components.ToArray())
			{
				if(c is MonoBehaviour)
				{
					Sync((MonoBehaviour)c);
				}
			}
			foreach(Transform child in go.transform)
			{
				Sync(child.gameObject);
			}
		}

		internal static void Sync(MonoBehaviour b)
		{
			bool live = !b.m_Destroyed && IsLive(b.gameObject);
			if(live && !b.m_Awoken)
			{
				b.m_Awoken = true;
				Send(b, "Awake");
				live = !b.m_Destroyed && IsLive(b.gameObject);
			}
			bool wanted = live && b.m_Enabled;
			if(wanted && !b.m_OnEnableSent)
			{
				b.m_OnEnableSent = true;
				Send(b, "OnEnable");
			}
			else if(!wanted && b.m_OnEnableSent)
			{
				b.m_OnEnableSent = false;
				Send(b, "OnDisable");
			}
			if(!live)
			{
				StopCoroutines(b);
			}
		}

		static MethodInfo Message(Type type, string name)
		{
			MethodInfo m;
			if(!m_Messages.TryGetValue((type, name), out m))
			{
				Type[] parameters = name == "OnTriggerEnter" ? new Type[] { typeof(Collider) } : Type.EmptyTypes;
				for(Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
				}
				m_Messages[(type, name)] = m;
			}
			return m;
		}

		static void Send(MonoBehaviour b, string name, Collider other = null)
		{
			MethodInfo m = Message(b.GetType(), name);
			if(m != null)
			{
				Invoke(m, b, other is null ? null : new object[] { other });
			}
		}

		internal static void SendTrigger(GameObject go, Collider other)
		{
			foreach(Component c in go.m_Components.ToArray())
			{
				if(c is MonoBehaviour && !c.m_Destroyed)
				{
					Send((MonoBehaviour)c, "OnTriggerEnter", other);
				}
			}
		}

		// As in the engine, an exception in a script is logged and the game goes on.
		internal static void Invoke(MethodInfo m, object target, object[] args)
		{
			try
			{
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch(Exception e)
			{
				Debug.LogError(e);
			}
		}

		internal static void StartCoroutine(Coroutine c)
		{
			m_Coroutines.Add(c);
			Step(c);
		}

		static void Step(Coroutine c)
		{
			bool more;
			try
			{
				more = c.m_Routine.MoveNext();
			}
			catch(Exception e)
			{
				Debug.LogError(e);
				more = false;
			}
			if(!more || c.m_Done)
			{
				c.m_Done = true;
				m_Coroutines.Remove(c);
				// A coroutine that waited for this one goes on at once.
				foreach(Coroutine waiting in m_Coroutines.FindAll(w => w.m_WaitFor == c && w.m_Frame < m_FrameCount))
				{
					Step(waiting);
				}
				return;
			}
			object current = c.m_Routine.Current;
			c.m_Frame = m_FrameCount;
			c.m_WaitFor = current as Coroutine;
			c.m_ResumeTime = current is WaitForSeconds ? Time.m_Time + ((WaitForSeconds)current).m_Seconds : 0.0;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach(Coroutine c in m_Coroutines)
			{
				if(c.m_Owner == owner)
				{
					c.m_Done = true;
				}
			}
			m_Coroutines.RemoveAll(c => c.m_Done);
		}

		internal static void QueueDestroy(Object target, float seconds)
		{
			m_Destroys.Add((target, Time.m_Time + seconds));
		}

		// A game object goes with its children and all their components.
		static void DestroyNow(Object target)
		{
			if(target.m_Destroyed || target is Transform)
			{
				return;
			}
			List<Object> all = new List<Object>();
			Collect(target, all);
			foreach(Object o in all)
			{
				if(o is MonoBehaviour b && b.m_OnEnableSent)
				{
					b.m_OnEnableSent = false;
					Send(b, "OnDisable");
				}
			}
			foreach(Object o in all)
			{
				o.m_Destroyed = true;
				if(o is MonoBehaviour)
				{
					StopCoroutines((MonoBehaviour)o);
				}
			}
			if(target is GameObject)
			{
				((GameObject)target).transform.Attach(null);
			}
			else if(target is Component)
			{
				((Component)target).gameObject.m_Components.Remove((Component)target);
			}
		}

		static void Collect(Object target, List<Object> all)
		{
			all.Add(target);
			if(target is GameObject)
			{
				all.AddRange(((GameObject)target).m_Components);
				foreach(Transform child in ((GameObject)target).transform)
				{
					Collect(child.gameObject, all);
				}
			}
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.m_Destroyed && b.m_Enabled && b.m_Awoken && IsLive(b.gameObject);
		}

		static void Call(List<MonoBehaviour> behaviours, string name)
		{
			foreach(MonoBehaviour b in behaviours)
			{
				if(b.m_Started && Runs(b))
				{
					Send(b, name);
				}
			}
		}

		// One frame: Start, Update, coroutines, LateUpdate, OnGUI, then due destroys; input of the frame is then cleared.
		public static void Frame(float deltaTime)
		{
			m_FrameCount++;
			Time.m_DeltaTime = deltaTime * Time.timeScale;
			Time.m_Time += Time.m_DeltaTime;

			List<MonoBehaviour> behaviours = m_World.OfType<MonoBehaviour>().ToList();
			foreach(MonoBehaviour b in behaviours)
			{
				if(!b.m_Started && Runs(b))
				{
					b.m_Started = true;
					Send(b, "Start");
				}
			}
			Call(behaviours, "Update");
			foreach(Coroutine c in m_Coroutines.ToArray())
			{
				if(!c.m_Done && m_FrameCount > c.m_Frame && (c.m_WaitFor == null || c.m_WaitFor.m_Done) && Time.m_Time + Epsilon >= c.m_ResumeTime)
				{
					Step(c);
				}
			}
			Call(behaviours, "LateUpdate");
			Call(behaviours, "OnGUI");

			List<(Object target, double time)> destroys = m_Destroys.FindAll(d => Time.m_Time + Epsilon >= d.time);
			m_Destroys.RemoveAll(d => destroys.Contains(d));
			foreach((Object target, double time) d in destroys)
			{
				DestroyNow(d.target);
			}
			m_World.RemoveAll(o => o.m_Destroyed);

			Input.m_KeysDown.Clear();
			Input.m_MouseDown = false;
			Input.m_MouseUp = false;
		}

		// Frames of deltaTime until that much unscaled time has passed.
		public static void Run(float seconds, float deltaTime = 1f / 60f)
		{
			int frames = (int)Math.Ceiling((double)seconds / deltaTime - 1e-4);
			for(int i = 0; i < frames; i++)
			{
				Frame(deltaTime);
			}
		}

		// Input.GetKeyDown(key) is true during the next frame.
		public static void PressKey(KeyCode key)
		{
			Input.m_KeysDown.Add(key);
		}

		public static void SetAxis(string name, float value)
		{
			Input.m_Axes[name] = value;
		}

		public static void SetAcceleration(Vector3 value)
		{
			Input.m_Acceleration = value;
		}

		// A press or release makes GetMouseButtonDown(0) or GetMouseButtonUp(0) true during the next frame.
		public static void SetMouse(Vector3 position, bool pressed)
		{
			Input.m_MousePosition = position;
			if(pressed && !Input.m_MouseHeld)
			{
				Input.m_MouseDown = true;
			}
			else if(!pressed && Input.m_MouseHeld)
			{
				Input.m_MouseUp = true;
			}
			Input.m_MouseHeld = pressed;
		}

		// The object and everything under it get no messages and are not found; Resources.Load(path) returns it.
		public static void RegisterPrefab(string path, Object prefab)
		{
			GameObject go = prefab is Component ? ((Component)prefab).gameObject : (GameObject)prefab;
			go.m_IsPrefab = true;
			m_Prefabs[path] = go;
		}

		internal static GameObject FindPrefab(string path)
		{
			GameObject go;
			return m_Prefabs.TryGetValue(path, out go) ? go : null;
		}

		// Forgets the world (its objects then count as destroyed, without messages) and resets time, input, prefs and layers.
		public static void Reset()
		{
			foreach(Object o in m_World)
			{
				o.m_Destroyed = true;
			}
			foreach(Coroutine c in m_Coroutines)
			{
				c.m_Done = true;
			}
			m_World.Clear();
			m_Prefabs.Clear();
			m_Coroutines.Clear();
			m_Destroys.Clear();
			m_FrameCount = 0;
			Time.m_Time = 0.0;
			Time.m_DeltaTime = 0f;
			Time.timeScale = 1f;
			Input.Clear();
			PlayerPrefs.DeleteAll();
			Physics.ClearIgnored();
			Random.Reseed(RandomSeed);
			GUI.color = Color.white;
		}
	}
}
