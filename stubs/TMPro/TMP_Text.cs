/*
 * Stand-in for TextMesh Pro's text components: TMP_Text (their common base, a UI Graphic as in
 * TextMesh Pro), TextMeshPro (3D text in the world) and TextMeshProUGUI (text on a Canvas).
 * Nothing is drawn: the text and the colour are kept, and alpha is the colour's a.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public class TMP_Text : Graphic
	{
		public string text = string.Empty;

		public float alpha
		{
			get { return color.a; }
			set { Color c = color; c.a = value; color = c; }
		}
	}

	public class TextMeshPro : TMP_Text { }

	public class TextMeshProUGUI : TMP_Text { }
}
