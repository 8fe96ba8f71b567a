// Stand-in for UnityEngine.UI.Image: nothing is drawn; it keeps its sprite and fill.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite { get; set; }

        public float fillAmount { get; set; } = 1f;
    }
}
