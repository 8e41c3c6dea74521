/*
 * Base for pickups that attach to the debris holder when their trigger meets it, and detach when
 * they stop touching it. Attaching grows the holder's radius by this collider's radius, and
 * detaching shrinks it by the same amount. Subclasses supply the activate and deactivate effects.
 * While held, touching an obstacle ahead blocks the player's forward motion.
 */
using UnityEngine;

public abstract class Powerup : MonoBehaviour {
	protected GameObject player;
	protected CircleCollider2D circleCollider;
	protected GameObject debrisHolder;
	/// <summary>
	/// Guards against a second attach or detach, so radius changes stay balanced.
	/// </summary>
	private bool isHeldByPlayer = false;
	// Use this for initialization
	void Start () {
		circleCollider = this.GetComponent<CircleCollider2D>();
		player = GameObject.Find("Player");
		debrisHolder = GameObject.Find("DebrisHolder");
	}

	void OnTriggerExit2D(Collider2D collideAway){
		if(collideAway.gameObject.name == "DebrisHolder" && isHeldByPlayer){
			// Detaches only if the colliders really no longer touch.
			if(!circleCollider.IsTouching(debrisHolder.GetComponent<CircleCollider2D>())){
				DeactivatePowerup ();
				DetachFromDebrisHolder ();
			}
		}
	}

	void OnTriggerEnter2D(Collider2D collidedWith){
		if(collidedWith.gameObject.name == "DebrisHolder" && !isHeldByPlayer) {
			if(circleCollider.IsTouching(debrisHolder.GetComponent<CircleCollider2D>())){
				ActivatePowerup ();
				AttachToDebrisHolder ();
			}
		}
	}

	void OnCollisionStay2D(Collision2D collidedWith){
		if (collidedWith.gameObject.tag == "Obstacle" && isHeldByPlayer) {
			Vector2 playerPos = GameObject.Find ("Player").transform.position;
			// Points from the contact to the player; a negative dot product with forward means
			// moving into the obstacle.
			Vector2 contact = playerPos - collidedWith.contacts[0].point;
			if(Vector2.Dot(contact, Player2DController.GetForward()) < 0) {
				Player2DController.ToggleForwardMotion(false);
			}
		}
	}

	void DetachFromDebrisHolder(){
		DebrisHolder.AddRadius(-circleCollider.radius);
		DebrisHolder.AddCircleColliderRadiusBy(-circleCollider.radius);
		isHeldByPlayer = false;
	}

	void AttachToDebrisHolder(){
		DebrisHolder.AddRadius(circleCollider.radius);
		DebrisHolder.AddCircleColliderRadiusBy(circleCollider.radius);
		isHeldByPlayer = true;
	}

	public abstract void ActivatePowerup();

	public abstract void DeactivatePowerup();
}
