// Stand-in for UnityEngine.Renderer: nothing is drawn; the host sets the bounds a mesh would give.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Bounds bounds { get; set; }
    }
}
