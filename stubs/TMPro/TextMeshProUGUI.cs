// Stand-in for TMPro.TextMeshProUGUI: nothing is drawn; it keeps its text.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text { get; set; }

        public void SetText(string sourceText) => text = sourceText;
    }
}
