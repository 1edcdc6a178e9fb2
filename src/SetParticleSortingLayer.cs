/*
 * On start, gives the particle system's renderer the sorting layer named in the inspector.
 */
using UnityEngine;

public class SetParticleSortingLayer : MonoBehaviour {
	public string sortingLayerName;
	// Use this for initialization
	void Start () {
		this.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName=sortingLayerName;
	}
}
