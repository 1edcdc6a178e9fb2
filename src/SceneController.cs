/*
 * Plays an opening sequence: back moves this object to the origin, bigger then moves and enlarges
 * it, and startRabbit swaps it for rabbit_start. Each step is started by the previous tween's
 * oncomplete.
 */
using UnityEngine;
using System.Collections;

public class SceneController : MonoBehaviour
{
		public GameObject rabbit_start;
		// Use this for initialization
		void Start ()
		{
				AudioController.Play(0);
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
	
		//得到背景为音符,开始放大
		public void back ()
		{
				AudioController.Play(1);
				Time.timeScale = 1;
				Hashtable iTweenTable = new Hashtable ();
				iTweenTable.Add ("position", Vector3.zero);
				iTweenTable.Add ("time", 2);
				iTweenTable.Add ("delay", 2);
				iTweenTable.Add ("oncomplete", "bigger");
				
				iTween.MoveTo (gameObject, iTweenTable);

		
		}

		void bigger ()
		{
				AudioController.Play(2);
				Hashtable iTweenTable = new Hashtable ();
				iTweenTable.Add ("position", new Vector3 (67, 6, 0));
				iTweenTable.Add ("time", 3);
				iTweenTable.Add ("delay", 0.5f);
				iTweenTable.Add ("oncomplete", "startRabbit");
				
				Hashtable iTweenTable2 = new Hashtable ();
				iTweenTable2.Add ("scale", new Vector3 (7, 7, 7));
				iTweenTable2.Add ("time", 3);
				iTweenTable2.Add ("delay", 0.5f);
				
				// Both tweens run together over the same 3 seconds after a 0.5-second delay. Only
				// the move carries oncomplete, so startRabbit is called once.
				iTween.MoveTo (gameObject, iTweenTable);
				iTween.ScaleTo (gameObject, iTweenTable2);
		}
	
		void startRabbit ()
		{
				//生成小白兔
				rabbit_start.SetActive (true);
				gameObject.SetActive (false);
		}
}
