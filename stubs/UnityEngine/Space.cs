// Stand-in for UnityEngine.Space: the engine is not available here.
namespace UnityEngine
{
    public enum Space
    {
        Self = 1
    }
}
