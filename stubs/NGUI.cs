// Stand-in for the NGUI widgets: MonoBehaviours that keep what they are told; nothing is drawn here.
using UnityEngine;

public class UILabel : MonoBehaviour {

	public string text = "";
	public int fontSize;
	public Color color;
	public Font trueTypeFont;
}

public class UISprite : MonoBehaviour {

	public string spriteName;
}

public class UISlider : MonoBehaviour {

	public float value;
}

public class UIToggle : MonoBehaviour {
}

public class TweenRotation : MonoBehaviour {
}

public class TweenColor : MonoBehaviour {
}

public class TypewriterEffect : MonoBehaviour {

	public void ResetToBeginning () {
	}
}

public class UILocalize : MonoBehaviour {

	public string key;
}

public static class Localization {

	public static string language;

	public static void LoadAndSelect (string value) {
		language = value;
	}
}
