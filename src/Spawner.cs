/*
 * Starting spawnDelay seconds after Start and then every spawnTime seconds, creates a random
 * prefab from enemies at this transform and replays every child particle system.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	public GameObject[] enemies;
	public float spawnTime = 5f;
	public float spawnDelay = 3f;

	void Start(){
		InvokeRepeating ("Spawn",spawnDelay,spawnTime);
	}

	void Spawn(){
		int enemyIndex = Random.Range(0,enemies.Length);
		Instantiate(enemies[enemyIndex],transform.position,transform.rotation);
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem particle in particles){
			particle.Play();
		}
	}
}
