// Stand-in for TextMesh Pro text components: they keep their text and style; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions { Left = 257, Center = 514, Right = 516, Midline = 4610 }

    public abstract class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        private string _text = "";
        public string text { get => _text; set => _text = value ?? ""; }
        public float fontSize { get; set; } = 36;
        public bool richText { get; set; } = true;
        public bool enableAutoSizing { get; set; }
        public TextAlignmentOptions alignment { get; set; }
        public Color faceColor { get => color; set => color = value; }
        public void SetText(string sourceText) => text = sourceText;
        public void SetText(string sourceText, float arg0) => text = string.Format(sourceText.Replace("{0}", "{0:0.##}"), arg0);
    }

    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }
}
