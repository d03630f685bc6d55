// Stand-in for the game engine's scripting API (no engine on this machine): the transform hierarchy (scale is kept but not used).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Vector3 m_LocalPosition;
		Quaternion m_LocalRotation = Quaternion.identity;
		Vector3 m_LocalScale = Vector3.one;
		Transform m_Parent;
		readonly List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition
		{
			get => m_LocalPosition;
			set => m_LocalPosition = value;
		}

		public Quaternion localRotation
		{
			get => m_LocalRotation;
			set => m_LocalRotation = value;
		}

		public Vector3 localScale
		{
			get => m_LocalScale;
			set => m_LocalScale = value;
		}

		public Vector3 localEulerAngles
		{
			set => m_LocalRotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Vector3 position
		{
			get => m_Parent is null ? m_LocalPosition : m_Parent.position + m_Parent.rotation * m_LocalPosition;
			set => m_LocalPosition = m_Parent is null ? value : Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position);
		}

		public Quaternion rotation
		{
			get => m_Parent is null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
			set => m_LocalRotation = m_Parent is null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;

		// Keeps the world position and rotation; null makes it a root.
		public Transform parent
		{
			get => m_Parent;
			set
			{
				if(ReferenceEquals(m_Parent, value) || ReferenceEquals(value, this))
				{
					return;
				}
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Attach(value);
				position = worldPosition;
				rotation = worldRotation;
				Host.Sync(gameObject);
			}
		}

		internal void Attach(Transform newParent)
		{
			if(!ReferenceEquals(m_Parent, null))
			{
				m_Parent.m_Children.Remove(this);
			}
			m_Parent = newParent;
			if(!ReferenceEquals(newParent, null))
			{
				newParent.m_Children.Add(this);
			}
		}

		internal void CopyLocal(Transform from)
		{
			m_LocalPosition = from.m_LocalPosition;
			m_LocalRotation = from.m_LocalRotation;
			m_LocalScale = from.m_LocalScale;
		}

		public int childCount => m_Children.Count;

		// Direct child by name, or null.
		public Transform FindChild(string name)
		{
			foreach(Transform child in m_Children)
			{
				if(child.name == name)
				{
					return child;
				}
			}
			return null;
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}

		// Moves along its own axes.
		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		// Enumerates a copy of the direct children, so they may be moved meanwhile.
		public IEnumerator GetEnumerator()
		{
			return m_Children.ToArray().GetEnumerator();
		}
	}
}
