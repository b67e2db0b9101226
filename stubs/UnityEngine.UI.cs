// Stand-in for Unity's UI components (UnityEngine.UI): the fields the scripts set, and the handler a
// Button is wired to, which the host's "click" presses.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public string onClick;
	}
}
