// Stand-in for UnityEngine.Time: the engine is not available here (Engine.Frame advances it).
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }
}
