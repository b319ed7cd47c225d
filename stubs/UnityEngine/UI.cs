// Stand-in for the Unity engine's UI components: Text and Image, with nothing drawn.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		float fill = 1;
		public Sprite sprite;

		/// <summary>
		/// Kept within 0 to 1.
		/// </summary>
		public float fillAmount {
			get { return fill; }
			set { fill = value < 0 ? 0 : value > 1 ? 1 : value; }
		}
	}
}
