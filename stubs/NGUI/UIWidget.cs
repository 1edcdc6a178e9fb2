// Stand-in for NGUI's UIWidget, UISprite, UILabel and UIAtlas: the sizes, text and sprite names the scripts set; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public int width = 100, height = 100;
}

public class UISprite : UIWidget {
	public string spriteName;
	public UIAtlas atlas;
}

public class UILabel : UIWidget {
	public string text = "";
	public int fontSize = 16;
}

public class UIAtlas : MonoBehaviour {
}
