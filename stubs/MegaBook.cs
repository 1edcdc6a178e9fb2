// Stand-in for MegaBook's book component: its pages and the alpha BookManager fades.
using System.Collections.Generic;
using UnityEngine;

public class MegaBook : MonoBehaviour {
	public List<GameObject> pages = new List<GameObject>();
	public float bookalpha;
}
