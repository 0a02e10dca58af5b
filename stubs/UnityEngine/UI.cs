// Stand-in for Unity's UI components (UnityEngine.UI): they hold what the scripts write; nothing
// is drawn. A host builds a UI object with new GameObject(name, typeof(RectTransform)).
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public float fillAmount = 1;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Button : Behaviour { }
}
