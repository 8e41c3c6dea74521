/*
 * Flies at a fixed velocity, destroying itself after lifeSeconds. On any trigger contact, it plays
 * a hit animation and then removes its parent object.
 */
using UnityEngine;
using System.Collections;

public class Projectile : MonoBehaviour {

	public float shootVelocityX = 30.0f;
	public float shootVelocityY;
	public float lifeSeconds = 4f;
	public Vector2 maxSpeed = new Vector2 (50f, 0);
	Animator anim ;
	Rigidbody2D rb;
	Vector2 VectorShoot;

	void OnTriggerEnter2D(Collider2D collidedWith){
		if(collidedWith.gameObject.tag != "Debris"){
			StartCoroutine( "Destroy" );
		}else{
			StartCoroutine( "Destroy" );
		}
	}

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		rb = GetComponent<Rigidbody2D> ();
		StartCoroutine( "WaitThenDestroy" );
	}
	
	// Update is called once per frame
	void Update () {
		// Set every frame, so physics forces cannot change its path.
		rb.velocity = new Vector3 (shootVelocityX,shootVelocityY,0);
	}
	
	IEnumerator WaitThenDestroy(){
		yield return new WaitForSeconds(lifeSeconds);
		Destroy(this.gameObject);
	}

	IEnumerator Destroy(){
		/*Trigger Animation*/
		anim.SetTrigger("Hit");
		/*Wait*/
		yield return new WaitForSeconds(0.12f);
		/*Destroy Projectile*/
		Destroy(this.gameObject.transform.parent.gameObject);
	}

}
