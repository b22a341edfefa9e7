// Stand-in for the Unity engine's space: Transform, Camera, Screen, Input (fed by the host) and
// Physics2D over box and circle colliders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position; Quaternion rot = rotation;
			m_Parent?.m_Children.Remove(this);
			m_Parent = p;
			p?.m_Children.Add(this);
			if (worldPositionStays) { position = pos; rotation = rot; }
			Host.RefreshTree(this);
		}
		public Transform root { get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
		public int childCount { get { return m_Children.Count; } }
		public IEnumerator GetEnumerator() { return m_Children.ToList().GetEnumerator(); }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.m_Children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Vector3 lossyScale { get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); } }
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}
		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
			set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public void Translate(Vector3 translation) { position += rotation * translation; }
	}

	public sealed class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		/// <summary>
		/// These are fixed at 1920 by 1080 and 96 dpi unless the host sets them, whereas Unity
		/// reports the real display. The camera's pixelWidth and pixelHeight, and so its world
		/// mapping, follow these values.
		/// </summary>
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
		public static float dpi { get; internal set; } = 96;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float depth;
		public float nearClipPlane = 0.3f;
		public int cullingMask = -1;

		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }
		/// <summary>The camera rendering now; nothing renders here, so none.</summary>
		public static Camera current { get { return null; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		float UnitsPerPixel { get { return orthographicSize * 2f / pixelHeight; } }
		/// <summary>
		/// This always maps as an orthographic camera looking down +z and ignores the camera's
		/// rotation and its orthographic flag, whereas Unity also handles perspective and turned
		/// cameras. Example: with the defaults (size 5, 1080 pixels high), one pixel is 10/1080
		/// units, so the screen centre (960, 540) gives the camera's own x and y.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - pixelWidth / 2f) * UnitsPerPixel, c.y + (p.y - pixelHeight / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + pixelWidth / 2f, (p.y - c.y) / UnitsPerPixel + pixelHeight / 2f, p.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.forward);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>Touches that the host feeds for the next frame. As on a device, the first finger
	/// also drives the mouse (Unity's simulateMouseWithTouches).</summary>
	public static class Input
	{
		static Touch[] s_Next = new Touch[0];
		static bool s_HasNext;
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get; private set; }
		static bool s_Down, s_Held, s_Up;
		/// <summary>
		/// Only button 0 ever reports, and it is driven by the first touch; Unity also reports the
		/// other buttons of a real mouse.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && s_Held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }

		public static void Feed(params Touch[] next) { s_Next = next; s_HasNext = true; }

		internal static void BeginFrame()
		{
			touches = s_HasNext ? s_Next : new Touch[0];
			s_HasNext = false;
			s_Down = s_Up = false;
			if (touches.Length > 0)
			{
				Touch t = touches[0];
				mousePosition = t.position;
				s_Down = t.phase == TouchPhase.Began;
				s_Up = t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
				s_Held = !s_Up;
			}
			else s_Held = false;
		}

		internal static void Clear() { s_Next = touches = new Touch[0]; s_HasNext = s_Down = s_Held = s_Up = false; }
	}

	public struct LayerMask
	{
		/// <summary>Unity's built-in layers, and the user layers the host names.</summary>
		public static Dictionary<string, int> Names = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };
		public static int NameToLayer(string layerName) { return Names.TryGetValue(layerName, out int l) ? l : -1; }
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset;
		internal Vector2 Center { get { return transform.TransformPoint(offset); } }
		public virtual Bounds bounds { get { return new Bounds(Center, Vector3.zero); } }
		public virtual bool OverlapPoint(Vector2 point) { return false; }
		/// <summary>Where a ray from origin along the unit dir enters this collider (0 when it starts
		/// inside), or -1.</summary>
		internal virtual float Enter(Vector2 origin, Vector2 dir) { return -1; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		/// <summary>
		/// The size is scaled but the box's rotation is ignored, so OverlapPoint and Enter test a
		/// turned box as an upright one around its centre, whereas Unity's queries follow the
		/// rotated box.
		/// </summary>
		public override Bounds bounds
		{
			get { Vector3 s = transform.lossyScale; return new Bounds(Center, new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0)); }
		}
		public override bool OverlapPoint(Vector2 p)
		{
			Bounds b = bounds;
			return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y;
		}
		internal override float Enter(Vector2 o, Vector2 d)
		{
			Bounds b = bounds;
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 2; i++)
			{
				float oi = i == 0 ? o.x : o.y, di = i == 0 ? d.x : d.y, lo = i == 0 ? b.min.x : b.min.y, hi = i == 0 ? b.max.x : b.max.y;
				if (Mathf.Abs(di) < 1e-6f) { if (oi < lo || oi > hi) return -1; continue; }
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				near = Mathf.Max(near, Mathf.Min(t1, t2)); far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
		public override Bounds bounds { get { float r = WorldRadius * 2; return new Bounds(Center, new Vector3(r, r, 0)); } }
		public override bool OverlapPoint(Vector2 p) { return (p - Center).magnitude <= WorldRadius; }
		internal override float Enter(Vector2 o, Vector2 d)
		{
			Vector2 m = o - Center;
			float r = WorldRadius, b = Vector2.Dot(m, d), c = Vector2.Dot(m, m) - r * r;
			if (c <= 0) return 0;
			float disc = b * b - c;
			if (b > 0 || disc < 0) return -1;
			return -b - Mathf.Sqrt(disc);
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
		public const int DefaultRaycastLayers = ~4;

		static IEnumerable<Collider2D> Colliders(int layerMask)
		{
			return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled && ((1 << c.gameObject.layer) & layerMask) != 0);
		}

		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			Vector2 dir = direction.magnitude < 1e-6f ? Vector2.zero : direction.normalized;
			var hits = new List<RaycastHit2D>();
			foreach (Collider2D c in Colliders(layerMask))
			{
				float d = dir == Vector2.zero ? (c.OverlapPoint(origin) ? 0 : -1) : c.Enter(origin, dir);
				if (d >= 0 && d <= distance) hits.Add(new RaycastHit2D { collider = c, distance = d, point = origin + dir * d });
			}
			return hits.OrderBy(h => h.distance).ThenBy(h => h.collider.transform.position.z).ToArray();
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return RaycastAll(origin, direction, distance, layerMask).FirstOrDefault();
		}

		public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = DefaultRaycastLayers)
		{
			return RaycastAll(point, Vector2.zero, 0, layerMask).Select(h => h.collider).ToArray();
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
		{
			return Colliders(layerMask).Where(c =>
			{
				Bounds b = c.bounds;
				Vector2 nearest = new Vector2(Mathf.Clamp(point.x, b.min.x, b.max.x), Mathf.Clamp(point.y, b.min.y, b.max.y));
				return c is CircleCollider2D ? (point - (Vector2)b.center).magnitude <= radius + b.extents.x : (point - nearest).magnitude <= radius;
			}).OrderBy(c => c.transform.position.z).ToArray();
		}
	}

	/// <summary>3D physics: the game has no 3D colliders, so no ray hits one.</summary>
	public class Collider : Component { }
	public struct RaycastHit { public Collider collider { get; internal set; } }
	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction) { return new RaycastHit[0]; }
	}
}
