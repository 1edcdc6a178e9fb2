/*
 * Scales local position and either UISprite size or UILabel font and size by the game scale once
 * at start.
 */
using UnityEngine;

public class SetSpriteScale : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.localPosition=transform.localPosition*GameMainUtil.GameScale;
		UISprite sprite=this.gameObject.GetComponent<UISprite>();
		if(sprite){
			// Casting to int truncates: width 101 at scale 1.5 becomes 151.
			sprite.width=(int)(sprite.width*GameMainUtil.GameScale);
			sprite.height=(int)(sprite.height*GameMainUtil.GameScale);
		}else{
			UILabel label=this.gameObject.GetComponent<UILabel>();
			label.fontSize=(int)(label.fontSize*GameMainUtil.GameScale);
			label.width=(int)(label.width*GameMainUtil.GameScale);
			label.height=(int)(label.height*GameMainUtil.GameScale);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
