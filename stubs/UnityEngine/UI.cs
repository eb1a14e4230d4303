// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): the user interface types the game
// sets, holding their text, state and place only. Nothing is drawn.
// Plain own code with only the members the game and its host call; not Unity's source.
namespace UnityEngine
{
	public class Canvas : Behaviour { }

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
	} // cls
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	} // cls

	public class Image : Behaviour
	{
		public RectTransform rectTransform { get { return (RectTransform)this.transform; } }
	} // cls
}
