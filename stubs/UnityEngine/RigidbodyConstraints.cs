// Stand-in for UnityEngine.RigidbodyConstraints: the engine is not available here.
namespace UnityEngine
{
    public enum RigidbodyConstraints
    {
        FreezeRotationY = 32
    }
}
