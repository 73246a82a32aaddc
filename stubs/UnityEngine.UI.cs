// Stand-in for Unity's UI: a label and an image, each a behaviour that can be shown or hidden. Nothing
// is drawn.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
	}
}
