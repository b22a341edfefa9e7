// Stand-in for Unity's UI (Graphic, Text, Image, Button), its event system (pointer clicks the host delivers) and UnityEvent.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> m_Calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { m_Calls.Add(call); }
		public void Invoke() { foreach (UnityAction call in m_Calls.ToArray()) call(); }
	}
}

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		protected virtual void OnEnable() { }
		protected virtual void OnDisable() { }
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
		public Vector2 position { get; set; }
		public GameObject pointerPress { get; set; }
	}

	public abstract class BaseInputModule : UIBehaviour { }
	public class StandaloneInputModule : BaseInputModule
	{
		public bool forceModuleActive;
	}

	public class EventSystem : UIBehaviour
	{
		static readonly List<EventSystem> s_Systems = new List<EventSystem>();
		public static EventSystem current { get { return s_Systems.Count > 0 ? s_Systems[0] : null; } }

		protected override void OnEnable() { s_Systems.Add(this); }
		protected override void OnDisable() { s_Systems.Remove(this); }

		/// <summary>The host's pointer click on go: as Unity's ExecuteEvents.ExecuteHierarchy, the
		/// nearest object from go upwards with an active IPointerClickHandler gets it on each of its
		/// handlers. Needs an active EventSystem with an active input module, as Unity does; false
		/// when nothing took the click.</summary>
		public static bool Click(GameObject go)
		{
			EventSystem es = current;
			BaseInputModule module = es == null ? null : es.GetComponent<BaseInputModule>();
			if (module == null || !module.isActiveAndEnabled || go == null || !go.activeInHierarchy) return false;
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				bool any = false;
				foreach (IPointerClickHandler h in t.gameObject.GetComponents<IPointerClickHandler>())
				{
					if (h is Behaviour b && !b.isActiveAndEnabled) continue;
					any = true;
					h.OnPointerClick(new PointerEventData(es) { pointerPress = t.gameObject });
				}
				if (any) return true;
			}
			return false;
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>Builds no mesh for a screen; a rebuild only runs OnPopulateMesh and keeps the vertex count.</summary>
	public abstract class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		/// <summary>Stand-in: the vertices the last rebuild made (Unity hands them to the CanvasRenderer).</summary>
		public int vertexCount { get; private set; }

		protected override void OnEnable() { SetAllDirty(); }
		public virtual void SetAllDirty() { SetVerticesDirty(); }
		public virtual void SetVerticesDirty()
		{
			var vh = new VertexHelper();
			OnPopulateMesh(vh);
			vertexCount = vh.currentVertCount;
		}
		/// <summary>Unity's default: one quad in the graphic's colour.</summary>
		protected virtual void OnPopulateMesh(VertexHelper vh)
		{
			vh.Clear();
			for (int i = 0; i < 4; i++) vh.AddVert(Vector3.zero, color, Vector2.zero);
		}
	}

	public abstract class MaskableGraphic : Graphic { }

	public class VertexHelper
	{
		readonly List<Vector3> m_Positions = new List<Vector3>();
		public int currentVertCount { get { return m_Positions.Count; } }
		public void Clear() { m_Positions.Clear(); }
		public void AddVert(Vector3 position, Color color, Vector2 uv0) { m_Positions.Add(position); }
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }
		readonly ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get { return m_OnClick; } }

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsActive() && interactable) m_OnClick.Invoke();
		}
	}
}
