// Stand-in for TextMesh Pro text components: they keep their text and style; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public abstract class TMP_Text : UnityEngine.UI.Graphic
    {
        private string _text = "";
        public string text { get => _text; set => _text = value ?? ""; }
    }

    public class TextMeshProUGUI : TMP_Text { }
}
