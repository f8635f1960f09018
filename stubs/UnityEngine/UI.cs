// Stand-in for Unity's UI, not Unity: a Text and an Image hold what they would draw.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Image : MonoBehaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }
}
