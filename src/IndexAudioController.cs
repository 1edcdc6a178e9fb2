using UnityEngine;

public class IndexAudioController : MonoBehaviour {

	public AudioSource music;
	public static IndexAudioController ac;

	// Use this for initmalization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Does nothing while sound is off. The AudioHolder instance is found on first use and cached
	/// in ac.
	/// </summary>
	public static void PlaySound() {
		if (GameMainUtil.soundOn) {
			if (ac == null) {
				ac = GameObject.Find("AudioHolder").GetComponent<IndexAudioController>();
			}
			ac.music.Play();
		}
	}
}
