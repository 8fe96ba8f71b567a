// Stand-in for UnityEngine.MonoBehaviour: the engine is not available here.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
    }
}
