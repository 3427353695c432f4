// Stand-in for the game engine's UI: a text element keeps its text; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
