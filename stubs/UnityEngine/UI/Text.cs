// Plain stand-in for Unity's UI text (not Unity itself): its preferred height grows with the lines
// its text takes, one line each fontSize units.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public int fontSize = 14;

		public float preferredHeight => text.Length == 0 ? 0 : (text.Split('\n').Length) * fontSize;
	}
}
