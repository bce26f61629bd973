// Stand-in for Unity's UI: the fields of the widgets that the game's scripts read and set.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Color color;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}
}
