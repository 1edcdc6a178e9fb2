using UnityEngine;

public class BombPickup : MonoBehaviour 
{
	public AudioClip pickupClip;                // Audioclip to play when the player picks up the bomb pickup.

	
	private Animator anim;                      // Reference to the animator component of the bomb pickup's root.
	private bool landed;                        // Whether or not the bomb pickup has landed.

	
	void Awake ()
	{
		// Get a reference to the animator component on the root of the pickup.
		anim = transform.root.GetComponent<Animator>();
	}
	
	
	/// <summary>
	/// The landed flag makes the ground branch run once, so later ground contacts add no second
	/// Rigidbody2D.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		// If the player is colliding with the bomb pickup, 
		// he is picking it up so he should play the 
		// pickup clip at the bomb pickup's position.
		if(other.tag == "Player")
		{
			AudioSource.PlayClipAtPoint(pickupClip, transform.position);
			
			// Add a bomb to the player and make the pickup disappear.
			other.GetComponent<LayBombs>().bombCount++;
			// The pickup sits under a parent, so the root is destroyed to remove the whole object.
			Destroy(transform.root.gameObject);
		}
		else if(other.tag == "ground" && !landed)
		{
			// If the pickup hits the ground, set the Land trigger to 
			// play the landing animation and detach it from its parent.
			anim.SetTrigger("Land");
			// Detaching first lets the new Rigidbody2D move the pickup on its own.
			transform.parent = null;
			
			// Add a rigidbody to the bomb pickup.
			gameObject.AddComponent<Rigidbody2D>();
			landed = true;
		}
	}
}
