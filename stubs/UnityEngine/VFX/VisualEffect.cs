// Stand-in for UnityEngine.VFX.VisualEffect: nothing is drawn, so playing shows nothing.
namespace UnityEngine.VFX
{
    public class VisualEffect : Component
    {
        public void Play()
        {
        }
    }
}
