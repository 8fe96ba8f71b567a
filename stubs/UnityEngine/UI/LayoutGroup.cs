// Stand-in for UnityEngine.UI.LayoutGroup: there is no renderer, so layout does nothing.
namespace UnityEngine.UI
{
    public abstract class LayoutGroup : Component
    {
        public abstract void SetLayoutHorizontal();
    }
}
