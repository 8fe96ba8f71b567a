// Stand-in for UnityEngine.Collision: the engine is not available here.
namespace UnityEngine
{
    public class Collision
    {
        public Collision(GameObject p_gameObject)
        {
            gameObject = p_gameObject;
        }

        public GameObject gameObject { get; }
    }
}
