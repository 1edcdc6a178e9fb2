/*
 * Draws a shadow copy of another GUIText, slightly lower and one unit lower in z, copying its text
 * every frame.
 */
using UnityEngine; 

public class ScoreShadow : MonoBehaviour {
	public GameObject guiCopy;

	void Awake() {
		Vector3 pos = transform.position;
		pos = new Vector3 (guiCopy.transform.position.x, guiCopy.transform.position.y - 0.005f, guiCopy.transform.position.z - 1);
		transform.position = pos;
	}
	
	void Update() {
		GetComponent<GUIText>().text = guiCopy.GetComponent<GUIText>().text;



	}
}
