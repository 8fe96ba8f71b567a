// Stand-in for UnityEngine.Collision: the engine is not available here.
namespace UnityEngine
{
    public class Collision
    {
        // HOST: Unity fills a collision from its physics; here whoever sends OnCollisionEnter creates it.
        public Collision(GameObject p_gameObject)
        {
            gameObject = p_gameObject;
        }

        public GameObject gameObject { get; }
    }
}
