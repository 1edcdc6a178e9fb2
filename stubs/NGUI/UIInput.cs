// Stand-in for NGUI's UIInput: typed text (Insert, as the keyboard sends it) goes into value and its label.
using UnityEngine;

public class UIInput : MonoBehaviour {
	public UILabel label;
	string text = "";

	public string value {
		get { return text; }
		set { text = value; if (label != null) label.text = value; }
	}

	protected virtual void Insert (string typed) { value += typed; }
}
