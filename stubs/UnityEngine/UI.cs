// Stand-in for Unity's UI (UnityEngine.UI and UnityEngine.Events): buttons, images, texts and
// sliders, as far as the game's scripts use them. Not Unity's code: a plain replacement written from
// the scripts. A click is Button.onClick.Invoke().
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public struct SpriteState
	{
		public Sprite highlightedSprite { get; set; }
		public Sprite pressedSprite { get; set; }
	}

	public class Image : Behaviour
	{
		float fill = 1;
		public Sprite sprite;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Slider : Behaviour
	{
		float current;
		public float minValue = 0, maxValue = 1;
		public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }

		// Listeners added at run time belong to this button alone, not to its copies.
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public SpriteState spriteState { get; set; }
		public Image image { get { return GetComponent<Image>(); } }
		internal override void OnCopied() { onClick = new ButtonClickedEvent(); }
	}
}
