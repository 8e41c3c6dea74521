using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
 * Script for the player
**/

public class Hero : MonoBehaviour 
{
	// Rigidbody of the player
	private Rigidbody2D rb;

	// Public movement varibles to be changed in the editor
	public float shootVelocityX = -30f;
	/// <summary>
	/// Velocity is reassigned every frame, so any change from physics lasts at most until the next
	/// frame.
	/// </summary>
	public float shootVelocityY;

	/// <summary>
	/// Gates only the cloud on the 3.5 s timeout. A hit on "Supers" always spawns one.
	/// </summary>
	public bool SpawnCC = true;

	// location for conflict cloud spawn position
	private Vector2 location;
	public GameObject ConflictCloud;

	void Start () 
	{
		// Start corouting to destroy
		StartCoroutine("WaitThenDestroy");

		// Sets rb to itself
		rb = GetComponent<Rigidbody2D>();
	}
	
	// Movement for player
	void Update () 
	{
		// Movement for player
		rb.velocity = new Vector3(shootVelocityX, shootVelocityY, 0);
	}

	// On collison
	void OnCollisionEnter2D(Collision2D collidedWith)
	{
		// if player collides with super then destroy
		if (collidedWith.gameObject.tag == "Supers")
        {
			// A hit from an object tagged "Supers" removes this object 0.05 s later and leaves a
			// cloud where it stood.
			StartCoroutine("Destroy");
		}
    }

	// Destroys object and spawns a conflict cloud where it was destroyed, after a short delay 
	IEnumerator Destroy()
	{
		// Delay for how fast it disappaers
		yield return new WaitForSeconds(0.05f);

		// Spawn conflict cloud at debris positon
		location = transform.position;

		// Instantiates the conflict cloud
        Instantiate(ConflictCloud, location, Quaternion.identity);

		// Destorys this object
		Destroy(gameObject);
	}

	/// <summary>
	/// Lifetime limit: after 3.5 s of scaled time the object is removed even if it hit nothing.
	/// </summary>
	IEnumerator WaitThenDestroy()
	{
		// Delay for how fast it disappaers
		yield return new WaitForSeconds(3.5f);

		// Spawn conflict cloud at debris positon
		location = transform.position;

		if(SpawnCC)
		{
			// Instantiates the conflict cloud
        	Instantiate(ConflictCloud, location, Quaternion.identity);
		}
        

		// Destorys this object
		Destroy(gameObject);
	}

}
