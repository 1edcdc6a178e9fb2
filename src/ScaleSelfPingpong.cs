/*
 * Hides a cover object until startScale, then pulses it and hides it again. Start saves the
 * authored scale as the pulse's base.
 */
using UnityEngine;
using System.Collections;

public class ScaleSelfPingpong : MonoBehaviour {

	// Use this for initialization
	
	private int scaleTime=0;
	private Vector3 currentScale=Vector3.one;
	void Start () {
		currentScale=this.gameObject.transform.localScale;
		transform.localScale=Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void startScale(){
		scaleTime=0;
		transform.localScale=currentScale;
		Hashtable ht=new Hashtable();
		ht.Add("scale",currentScale*1.2f);
		ht.Add("time",0.2);
		ht.Add("oncomplete","smaller");
		iTween.ScaleTo(gameObject,ht);
		
	}
	private void smaller(){
		Hashtable ht=new Hashtable();
		ht.Add("scale",currentScale);
		ht.Add("time",0.2);
		ht.Add("oncomplete","bigger");
		iTween.ScaleTo(gameObject,ht);
	}
	
	
	/// <summary>
	/// scaleTime counts finished shrinks; after the sixth the object hides, so a pulse runs 0.2 +
	/// 6×0.2 + 5×1 = 6.4 s.
	/// </summary>
	private void bigger(){
		scaleTime++;
		if(scaleTime<6){
			Hashtable ht=new Hashtable();
			ht.Add("scale",currentScale*1.2f);
			ht.Add("time",1);
			ht.Add("oncomplete","smaller");
			iTween.ScaleTo(gameObject,ht);
		}else{
			transform.localScale=Vector3.zero;
			scaleTime=0;
		}
	}
	
}
