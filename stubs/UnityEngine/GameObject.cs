// Stand-in for the game engine's scripting API (no engine on this machine): game objects and SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public class GameObject : Object
	{
		internal bool m_ActiveSelf;
		internal bool m_IsPrefab;
		internal readonly List<Component> m_Components = new List<Component>();
		readonly Transform m_Transform;

		/// <summary>
		/// This stub takes any string as a tag, while Unity accepts only tags defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// This stub keeps any int, while Unity accepts only layers 0 to 31.
		/// </summary>
		public int layer;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool active)
		{
			this.name = name;
			m_ActiveSelf = active;
			Host.Add(this);
			m_Transform = new Transform();
			Attach(m_Transform);
		}

		public Transform transform => m_Transform;
		public GameObject gameObject => this;

		public bool activeSelf => m_ActiveSelf;

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = m_Transform.parent;
				return m_ActiveSelf && (parent is null || parent.gameObject.activeInHierarchy);
			}
		}

		// Old name for activeSelf / SetActive.
		public bool active
		{
			get => m_ActiveSelf;
			set => SetActive(value);
		}

		// True for a registered prefab and everything under it.
		internal bool InPrefab
		{
			get
			{
				Transform parent = m_Transform.parent;
				return m_IsPrefab || (!(parent is null) && parent.gameObject.InPrefab);
			}
		}

		public void SetActive(bool value)
		{
			if(m_ActiveSelf != value)
			{
				m_ActiveSelf = value;
				Host.Sync(this);
			}
		}

		// Sets activeSelf on this object and every descendant, then sends the messages.
		public void SetActiveRecursively(bool value)
		{
			SetFlags(this, value);
			Host.Sync(this);
		}

		static void SetFlags(GameObject go, bool value)
		{
			go.m_ActiveSelf = value;
			foreach(Transform child in go.m_Transform)
			{
				SetFlags(child.gameObject, value);
			}
		}

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
			Host.Add(c);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			if(c is MonoBehaviour)
			{
				Host.Sync((MonoBehaviour)(object)c);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach(Component c in m_Components)
			{
				if(c is T && !c.m_Destroyed)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		// This object and its active descendants, parents before children.
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found)
		{
			foreach(Component c in go.m_Components)
			{
				if(c is T && !c.m_Destroyed)
				{
					found.Add((T)(object)c);
				}
			}
			foreach(Transform child in go.m_Transform)
			{
				if(child.gameObject.m_ActiveSelf)
				{
					Collect(child.gameObject, found);
				}
			}
		}

		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();

		public void SendMessage(string methodName)
		{
			Send(methodName, false, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			Send(methodName, true, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Send(methodName, false, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Send(methodName, true, value, options);
		}

		// Calls the method on each script of the object: with the value as its one parameter, or with
		// none; of any access, declared in the script's class or a base class.
		void Send(string methodName, bool hasValue, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach(Component c in m_Components.ToArray())
			{
				if(!(c is MonoBehaviour) || c.m_Destroyed)
				{
					continue;
				}
				MethodInfo best = null;
				object[] args = null;
				for(Type t = c.GetType(); args == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						ParameterInfo[] ps = m.Name == methodName ? m.GetParameters() : null;
						if(ps == null || m.ContainsGenericParameters)
						{
							continue;
						}
						if(ps.Length == 1 && hasValue && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
						{
							best = m;
							args = new object[] { value };
							break;
						}
						if(ps.Length == 0 && best == null)
						{
							best = m;
						}
					}
				}
				if(best != null)
				{
					received = true;
					Host.Invoke(best, c, args);
				}
			}
			if(!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + ".");
			}
		}

		// The first active object in the world with that name.
		public static GameObject Find(string name)
		{
			return First(go => go.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return First(go => go.tag == tag);
		}

		static GameObject First(Predicate<GameObject> match)
		{
			foreach(Object o in Host.World)
			{
				if(o is GameObject go && match(go) && Host.IsLive(go))
				{
					return go;
				}
			}
			return null;
		}
	}
}
