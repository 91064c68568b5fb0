// Engine stand-in: not Unity. The two UI components that the game's scripts set: nothing is drawn.
namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = Color.white;
	}
	public class Text : Graphic {
		public string text;
	}
	public class Image : Graphic {
		public Sprite sprite;
	}
}
