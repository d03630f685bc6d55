// Stand-in for the game engine's scripting API (no engine on this machine): plain box colliders, casts and triggers; the ground is y = 0.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		CollidedSides = 1,
		Above = 2,
		CollidedAbove = 2,
		Below = 4,
		CollidedBelow = 4
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		// The collider's world axis-aligned box.
		internal virtual void GetBox(out Vector3 min, out Vector3 max)
		{
			min = max = transform.position;
		}

		internal bool Overlaps(Vector3 min, Vector3 max)
		{
			Vector3 myMin, myMax;
			GetBox(out myMin, out myMax);
			return myMin.x < max.x && min.x < myMax.x && myMin.y < max.y && min.y < myMax.y && myMin.z < max.z && min.z < myMax.z;
		}

		// Distance along a unit direction at which a sphere of that radius first touches it: a ray
		// against the box grown by the radius (slab test). Starting inside counts as 0.
		internal bool Cast(Vector3 o, Vector3 d, float radius, float maxDistance, out float distance)
		{
			Vector3 min, max;
			GetBox(out min, out max);
			Vector3 grow = new Vector3(radius, radius, radius);
			min -= grow;
			max += grow;
			float enter = float.NegativeInfinity;
			float exit = float.PositiveInfinity;
			distance = 0f;
			if(!Slab(o.x, d.x, min.x, max.x, ref enter, ref exit) || !Slab(o.y, d.y, min.y, max.y, ref enter, ref exit)
				|| !Slab(o.z, d.z, min.z, max.z, ref enter, ref exit) || enter > exit || exit < 0f)
			{
				return false;
			}
			distance = Math.Max(0f, enter);
			return distance <= maxDistance;
		}

		static bool Slab(float o, float d, float lo, float hi, ref float enter, ref float exit)
		{
			if(Math.Abs(d) < 1e-8f)
			{
				return o >= lo && o <= hi;
			}
			float t1 = (lo - o) / d;
			float t2 = (hi - o) / d;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return true;
		}
	}

	// An axis-aligned box around position + center; rotation and scale are ignored.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void GetBox(out Vector3 min, out Vector3 max)
		{
			Vector3 half = new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) * 0.5f;
			min = transform.position + center - half;
			max = transform.position + center + half;
		}
	}

	// Its shape is an axis-aligned box with half extents (radius, height / 2, radius).
	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;

		public bool isGrounded { get; private set; }

		internal override void GetBox(out Vector3 min, out Vector3 max)
		{
			Vector3 half = new Vector3(radius, height * 0.5f, radius);
			min = transform.position + center - half;
			max = transform.position + center + half;
		}

		// Moves, then stands on the ground (y = 0) when it reaches it going down.
		public CollisionFlags Move(Vector3 motion)
		{
			if(!enabled)
			{
				return CollisionFlags.None;
			}
			Vector3 beforeMin, beforeMax;
			GetBox(out beforeMin, out beforeMax);
			Vector3 p = transform.position + motion;
			float bottom = p.y + center.y - height * 0.5f;
			isGrounded = bottom <= 0f && motion.y <= 0f;
			if(isGrounded)
			{
				p.y -= bottom;
			}
			transform.position = p;
			Physics.SendTriggers(this, beforeMin, beforeMax);
			return isGrounded ? CollisionFlags.CollidedBelow : CollisionFlags.None;
		}
	}

	public class ControllerColliderHit
	{
	}

	// Nothing moves it: there is no physics engine.
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1f;
		public Vector3 velocity;

		public void AddForce(Vector3 force)
		{
			velocity += force / mass;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator LayerMask(int value)
		{
			LayerMask mask;
			mask.value = value;
			return mask;
		}

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}
	}

	public static class Physics
	{
		static readonly bool[,] m_Ignored = new bool[32, 32];

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			m_Ignored[layer1, layer2] = ignore;
			m_Ignored[layer2, layer1] = ignore;
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2)
		{
			return m_Ignored[layer1, layer2];
		}

		internal static void ClearIgnored()
		{
			Array.Clear(m_Ignored);
		}

		static bool Usable(Collider c)
		{
			return c.enabled && !c.m_Destroyed && Host.IsLive(c.gameObject);
		}

		// All colliders in the mask that the moving sphere touches, nearest first.
		static List<RaycastHit> Cast(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask)
		{
			Vector3 d = direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach(Object o in Host.World)
			{
				float distance;
				if(o is Collider c && !(c is CharacterController) && Usable(c) && (layerMask & (1 << c.gameObject.layer)) != 0
					&& c.Cast(origin, d, radius, maxDistance, out distance))
				{
					RaycastHit hit;
					hit.collider = c;
					hit.transform = c.transform;
					hit.distance = distance;
					// The centre of the moving sphere where it first touches.
					hit.point = origin + d * distance;
					hits.Add(hit);
				}
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = Cast(origin, radius, direction, maxDistance, layerMask);
			hitInfo = hits.Count > 0 ? hits[0] : default(RaycastHit);
			return hits.Count > 0;
		}

		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask)
		{
			return Cast(origin, radius, direction, maxDistance, layerMask).ToArray();
		}

		public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
		{
			return Cast(start, 0f, end - start, (end - start).magnitude, layerMask).Count > 0;
		}

		// OnTriggerEnter both ways for each trigger the controller's box has just come into.
		internal static void SendTriggers(CharacterController controller, Vector3 beforeMin, Vector3 beforeMax)
		{
			GameObject self = controller.gameObject;
			if(!Host.IsLive(self))
			{
				return;
			}
			Vector3 min, max;
			controller.GetBox(out min, out max);
			List<Collider> entered = new List<Collider>();
			foreach(Object o in Host.World)
			{
				if(o is Collider c && c.isTrigger && Usable(c) && c.gameObject != self
					&& !GetIgnoreLayerCollision(c.gameObject.layer, self.layer)
					&& c.Overlaps(min, max) && !c.Overlaps(beforeMin, beforeMax))
				{
					entered.Add(c);
				}
			}
			foreach(Collider c in entered)
			{
				if(!c.m_Destroyed && !controller.m_Destroyed)
				{
					Host.SendTrigger(c.gameObject, controller);
					Host.SendTrigger(self, c);
				}
			}
		}
	}
}
