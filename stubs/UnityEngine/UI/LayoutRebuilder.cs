// Stand-in for UnityEngine.UI.LayoutRebuilder: there is no renderer, so layout does nothing.
namespace UnityEngine.UI
{
    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}
