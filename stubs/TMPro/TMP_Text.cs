// Stand-in for TextMesh Pro's text components (the TMPro package; Unity can't run here): TMP_Text
// holds the text, colour and font size (nothing is drawn). TextMeshPro is the 3D text on a
// MeshRenderer, TextMeshProUGUI the UI text; both are Graphics, as in TMPro.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : Graphic
    {
        public string text = string.Empty;
        public float fontSize = 36f;

        public float alpha
        {
            get { return color.a; }
            set { color = new Color(color.r, color.g, color.b, value); }
        }
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMeshPro : TMP_Text
    {
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
