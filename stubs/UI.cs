// Stand-in for the engine's UI module (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// only what the game's scripts and the player use. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		List<UnityAction> acciones = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			acciones.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction a in acciones)
				a();
		}
	}

	public class UnityEvent<T0>
	{
		List<UnityAction<T0>> acciones = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call)
		{
			acciones.Add(call);
		}

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> a in acciones)
				a(arg0);
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
	}

	/// <summary>
	/// onClick runs only while the button is interactable and active in the hierarchy (the player
	/// delivers clicks through Engine.Click).
	/// </summary>
	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	/// <summary>
	/// Setting isOn to a new value fires onValueChanged.
	/// </summary>
	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();
		bool encendido = true;

		public bool isOn
		{
			get { return encendido; }
			set
			{
				if (encendido == value)
					return;
				encendido = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerEnterHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}
}
