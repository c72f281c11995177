/*
 * Stand-in for the Unity engine's UI and events (UnityEngine.UI, UnityEngine.Events): the widgets
 * hold their values; a Button's onClick runs its listeners when invoked.
 */
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void RemoveAllListeners()
		{
			listeners.Clear();
		}

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
			{
				call();
			}
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : Behaviour
	{
		public string text { get; set; } = string.Empty;
		public FontStyle fontStyle { get; set; }

		public override string ToString()
		{
			return base.ToString() + ", text \"" + text + "\"" + (fontStyle == FontStyle.Bold ? ", bold" : string.Empty);
		}
	}

	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }

		public override string ToString()
		{
			return base.ToString() + ", sprite " + (sprite == null ? "none" : sprite.name);
		}
	}

	public class Slider : Behaviour
	{
		/// <summary>
		/// Stored unclamped here, whereas Unity clamps it to the slider's range.
		/// </summary>
		public float value { get; set; }

		public override string ToString()
		{
			return "value " + value;
		}
	}

	public class Dropdown : Behaviour
	{
		public int value { get; set; }

		/// <summary>
		/// Empty here, whereas Unity's Dropdown redraws its caption.
		/// </summary>
		public void RefreshShownValue()
		{
		}

		public override string ToString()
		{
			return "value " + value;
		}
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick { get; } = new UnityEvent();
	}
}
