// Stand-in for Unity's UI (UnityEngine.UI: Text, Image, Button, Slider, Outline), its events
// (UnityEngine.Events) and the event system's pointer and drag handlers (UnityEngine.EventSystems).
// Plain holders; a click reaches Button.onClick only while the button is interactable and active.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg);
	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction a) { calls.Add(a); }
		public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }
	}
	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> a) { calls.Add(a); }
		public void Invoke(T0 v) { foreach (UnityAction<T0> a in calls.ToArray()) a(v); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public Material material;
	}
	public class MaskableGraphic : Graphic { }
	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
	}
	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite;
		public float fillAmount = 1f;
		public Type type;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public bool IsInteractable() { return interactable && isActiveAndEnabled; }
	}
	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		/// <summary>
		/// A click with any pointer button reaches onClick here, since this stub's PointerEventData
		/// has no button field; Unity's Button ignores clicks that are not the left button.
		/// </summary>
		public void OnPointerClick(PointerEventData data) { if (IsInteractable()) onClick.Invoke(); }
	}
	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue, maxValue = 1f;
		float v;
		public float value
		{
			get { return v; }
			set { float n = Mathf.Clamp(value, minValue, maxValue); if (n == v) return; v = n; onValueChanged.Invoke(n); }
		}
	}
	/// <summary>
	/// The shadow and outline colour starts as opaque black here, while Unity's Shadow starts as
	/// black at half alpha.
	/// </summary>
	public class Shadow : Behaviour { public Color effectColor = Color.black; public Vector2 effectDistance = new Vector2(1, -1); }
	public class Outline : Shadow { }
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData data); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData data); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData data); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData data); }

	public class BaseEventData { }
	public class PointerEventData : BaseEventData
	{
		public Vector2 position, delta, pressPosition;
		public GameObject pointerPress, pointerDrag;
		public PointerEventData() { }
		public PointerEventData(EventSystem es) { }
	}
	public class EventSystem : Behaviour { public static EventSystem current; }

	/// <summary>Sends a pointer event to the handlers of an active object, as the event system does.</summary>
	public static class ExecuteEvents
	{
		public delegate void EventFunction<T>(T handler, BaseEventData data);
		public static bool Execute<T>(GameObject target, BaseEventData data, EventFunction<T> f) where T : IEventSystemHandler
		{
			if (target == null || !target.activeInHierarchy) return false;
			bool any = false;
			foreach (T h in target.GetComponents<T>())
				if (!(h is Behaviour) || ((Behaviour)(object)h).isActiveAndEnabled) { any = true; f(h, data); }
			return any;
		}
		public static EventFunction<IPointerDownHandler> pointerDownHandler { get { return (h, d) => h.OnPointerDown((PointerEventData)d); } }
		public static EventFunction<IPointerUpHandler> pointerUpHandler { get { return (h, d) => h.OnPointerUp((PointerEventData)d); } }
		public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return (h, d) => h.OnPointerClick((PointerEventData)d); } }
		public static EventFunction<IDragHandler> dragHandler { get { return (h, d) => h.OnDrag((PointerEventData)d); } }
	}
}
