// Stand-in for UnityEngine's physics types (colliders, Rigidbody, Physics2D, LayerMask): shapes keep their values;
// Physics2D.Raycast tests points against the enabled 2D box colliders of active objects.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] bool m_IsTrigger;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }
	}

	public class BoxCollider : Collider
	{
		[SerializeField] Vector3 m_Center;
		[SerializeField] Vector3 m_Size = Vector3.one;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }
	}

	public class SphereCollider : Collider
	{
		[SerializeField] Vector3 m_Center;
		[SerializeField] float m_Radius = 0.5f;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public float radius { get { return m_Radius; } set { m_Radius = value; } }
	}

	/// <summary>
	/// Only stores its values; nothing applies velocity or gravity here, unlike Unity, where the
	/// physics step moves the body.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public bool freezeRotation { get; set; }
	}

	public class Collider2D : Behaviour
	{
		[SerializeField] Vector2 m_Offset;

		public Vector2 offset { get { return m_Offset; } set { m_Offset = value; } }

		internal virtual bool OverlapPoint(Vector2 point) { return false; }
	}

	public class BoxCollider2D : Collider2D
	{
		[SerializeField] Vector2 m_Size = Vector2.one;

		public Vector2 size { get { return m_Size; } set { m_Size = value; } }
		public Vector2 center { get { return offset; } set { offset = value; } }

		internal override bool OverlapPoint(Vector2 point)
		{
			Vector3 local = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
			return Mathf.Abs(local.x - offset.x) <= m_Size.x * 0.5f && Mathf.Abs(local.y - offset.y) <= m_Size.y * 0.5f;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Vector2 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		// A ray of length 100 tested in steps of 0.05; a zero direction tests the origin point only.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			// Unity's two-argument Raycast has no distance limit and skips colliders on the Ignore
			// Raycast layer; this stub checks every layer, stops after 100 units, and reports as
			// point and distance the first 0.05 step found inside a box, not the exact edge.
			List<Collider2D> colliders = new List<Collider2D>();
			foreach (GameObject go in Engine.AllGameObjects(false))
				foreach (Component c in go.m_Components)
					if (c is Collider2D && ((Collider2D)c).enabled) colliders.Add((Collider2D)c);
			float len = direction.magnitude;
			Vector2 dir = len > 0f ? direction / len : Vector2.zero;
			float max = len > 0f ? 100f : 0f;
			for (float d = 0f; d <= max; d += 0.05f)
			{
				Vector2 p = origin + dir * d;
				foreach (Collider2D c in colliders)
					if (c.OverlapPoint(p)) return new RaycastHit2D { collider = c, point = p, distance = d };
			}
			return new RaycastHit2D();
		}
	}

	public struct LayerMask
	{
		// Layer names from the project settings: Unity's built-in layers and the game's MainUI/PickingUI.
		static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "MainUI", "PickingUI" };

		int m_Mask;

		public int value { get { return m_Mask; } set { m_Mask = value; } }
		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { m_Mask = intVal }; }

		public static int NameToLayer(string layerName)
		{
			for (int i = 0; i < s_Names.Length; i++)
				if (s_Names[i].Length > 0 && s_Names[i] == layerName) return i;
			return -1;
		}
		public static string LayerToName(int layer) { return layer >= 0 && layer < s_Names.Length ? s_Names[layer] : ""; }
	}
}
