// A plain stand-in for Unity's UI and TextMesh Pro, not the real packages: only the members that
// src/ and the start call.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public float alpha = 1f;

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			this.alpha = alpha;
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();
	}

	public class Toggle : Behaviour
	{
		bool on;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		public bool isOn
		{
			get { return on; }
			set {
				if (on != value) {
					on = value;
					onValueChanged.Invoke(value);
				}
			}
		}

		public void SetIsOnWithoutNotify(bool value)
		{
			on = value;
		}
	}
}

namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.Behaviour
	{
		public string text;
	}

	public class TMP_InputField : UnityEngine.Behaviour
	{
		public string text;
	}
}
