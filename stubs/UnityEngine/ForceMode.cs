// Stand-in for UnityEngine.ForceMode: the engine is not available here.
namespace UnityEngine
{
    public enum ForceMode
    {
        Impulse = 1
    }
}
