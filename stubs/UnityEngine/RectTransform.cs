// Stand-in for UnityEngine.RectTransform: the engine is not available here (no layout; a UI object's transform).
namespace UnityEngine
{
    public class RectTransform : Transform
    {
    }
}
