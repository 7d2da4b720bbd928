// Stand-in for Unity's UI, not Unity: nothing is drawn; a click is onClick.Invoke().
namespace UnityEngine.UI
{
	public class Text : Component { public string text; }

	public class Image : Component
	{
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }
	}

	public class Button : Component { public Events.UnityEvent onClick = new(); }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction calls;
		public void AddListener(UnityAction call) => calls += call;
		public void RemoveAllListeners() => calls = null;
		public void Invoke() => calls?.Invoke();
	}
}
