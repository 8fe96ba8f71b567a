// Stand-in for UnityEngine.UI.HorizontalLayoutGroup: there is no renderer, so layout does nothing.
namespace UnityEngine.UI
{
    public class HorizontalLayoutGroup : LayoutGroup
    {
        public override void SetLayoutHorizontal()
        {
        }
    }
}
