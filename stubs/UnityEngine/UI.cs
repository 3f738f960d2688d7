// Stand-in for Unity's UI (UnityEngine.UI: Graphic, Image, Text, Selectable, Button, Canvas),
// events (UnityEngine.Events) and pointer events (UnityEngine.EventSystems). No drawing: values are
// kept; a Button's click runs its onClick listeners when it is interactable and active.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 a);

	[Serializable]
	public class UnityEvent
	{
		List<UnityAction> posluchaci = new List<UnityAction>();
		public void AddListener(UnityAction a) { posluchaci.Add(a); }
		public void RemoveListener(UnityAction a) { posluchaci.Remove(a); }
		public void RemoveAllListeners() { posluchaci.Clear(); }
		public void Invoke() { foreach (UnityAction a in posluchaci.ToArray()) a(); }
	}

	[Serializable]
	public class UnityEvent<T0>
	{
		List<UnityAction<T0>> posluchaci = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> a) { posluchaci.Add(a); }
		public void RemoveListener(UnityAction<T0> a) { posluchaci.Remove(a); }
		public void RemoveAllListeners() { posluchaci.Clear(); }
		public void Invoke(T0 v) { foreach (UnityAction<T0> a in posluchaci.ToArray()) a(v); }
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
	public class EventSystem : UIBehaviour { public static EventSystem current; }

	public class BaseEventData { public BaseEventData(EventSystem es) { } }

	public enum PointerButton { Left, Right, Middle }

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem es) : base(es) { }
		public Vector2 position;
		public PointerButton button;
		public GameObject pointerEnter;
	}

	public interface IEventSystemHandler { }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData d); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData d); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData d); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData d); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData d); }

	public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
	{
		public virtual void OnPointerEnter(PointerEventData d) { }
		public virtual void OnPointerExit(PointerEventData d) { }
		public virtual void OnPointerClick(PointerEventData d) { }
		public virtual void OnPointerDown(PointerEventData d) { }
		public virtual void OnPointerUp(PointerEventData d) { }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		/// <summary>
		/// The pointer button is ignored and parent CanvasGroups are not checked here, unlike
		/// Unity's Button, which reacts only to the left button and is not interactable under a
		/// CanvasGroup whose interactable is off.
		/// </summary>
		public void OnPointerClick(PointerEventData d) { if (interactable && isActiveAndEnabled) onClick.Invoke(); }
	}

	public class Canvas : Behaviour { public int sortingOrder; }
	public class CanvasGroup : Component { public float alpha = 1f; public bool interactable = true, blocksRaycasts = true; }
}
