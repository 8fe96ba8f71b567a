// Stand-in for UnityEngine.CanvasGroup: nothing is drawn; it keeps its alpha.
namespace UnityEngine
{
    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
    }
}
