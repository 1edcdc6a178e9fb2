/*
 * Resizes a UISprite, or else a UILabel, by the game scale, then places it by its size near the
 * screen's top-right corner.
 */
using UnityEngine;

public class RightTopPosition : MonoBehaviour {

	// Use this for initialization
	void Start () {
		UISprite sprite=this.gameObject.GetComponent<UISprite>();
		int w;
		int h;
		if(sprite){
			sprite.width=(int)(sprite.width*GameMainUtil.GameScale);
			sprite.height=(int)(sprite.height*GameMainUtil.GameScale);
			w=sprite.width;
			h=sprite.height;
		}else{
			UILabel label=this.gameObject.GetComponent<UILabel>();
			label.fontSize=(int)(label.fontSize*GameMainUtil.GameScale);
			label.width=(int)(label.width*GameMainUtil.GameScale);
			label.height=(int)(label.height*GameMainUtil.GameScale);
			w=label.width;
			h=label.height;
		}
		// Subtracts the scaled size plus a 25 px margin: on a 1280×720 screen a 200×100 sprite
		// goes to (1055, 595).
		transform.localPosition=new Vector3(Screen.width-w-25,Screen.height-h-25,0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
