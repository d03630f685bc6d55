// Stand-in for the game engine's scripting API (no engine on this machine): components, behaviours, coroutines, cameras.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject => m_GameObject;
		public Transform transform => m_GameObject.transform;

		public override string name
		{
			get => m_GameObject.name;
			set => m_GameObject.name = value;
		}

		public Animation animation => m_GameObject.animation;
		public Rigidbody rigidbody => m_GameObject.rigidbody;
		public Renderer renderer => m_GameObject.renderer;

		public T GetComponent<T>() => m_GameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => m_GameObject.GetComponentsInChildren<T>();

		public void SendMessage(string methodName) => m_GameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => m_GameObject.SendMessage(methodName, value);
		public void SendMessage(string methodName, SendMessageOptions options) => m_GameObject.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => m_GameObject.SendMessage(methodName, value, options);

		// Called on a fresh copy after Instantiate has copied the fields.
		internal virtual void OnCloned()
		{
		}
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get => m_Enabled;
			set
			{
				if(m_Enabled != value)
				{
					m_Enabled = value;
					if(this is MonoBehaviour && ((MonoBehaviour)this).m_Awoken)
					{
						Host.Sync((MonoBehaviour)this);
					}
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_OnEnableSent;
		internal bool m_Started;

		// The first step runs at once; the rest in Host.Frame.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			// Here an inactive object gets a finished Coroutine after the error is logged, while
			// Unity returns null in that case.
			if(m_Destroyed || !Host.IsLive(gameObject))
			{
				Debug.LogError("Coroutine could not start: " + name + " is inactive.");
				c.m_Done = true;
				return c;
			}
			Host.StartCoroutine(c);
			return c;
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Routine;
		internal bool m_Done;
		internal int m_Frame;
		internal double m_ResumeTime;
		internal Coroutine m_WaitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Routine = routine;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class Camera : Behaviour
	{
		public float depth;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach(Object o in Host.World)
				{
					if(o is Camera c && c.enabled && !c.m_Destroyed && c.gameObject.tag == "MainCamera" && Host.IsLive(c.gameObject))
					{
						return c;
					}
				}
				return null;
			}
		}

		public static Camera mainCamera => main;
	}
}
