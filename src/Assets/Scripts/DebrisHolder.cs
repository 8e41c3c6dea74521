using UnityEngine;

/* The clump around the player: a trigger circle that holds what the player gathers and a
 * point effector that pulls it in. There is one holder in a level, so its members are static. */
public class DebrisHolder : MonoBehaviour {
	private static int numOfDebrisHeld;
	private static float radius;
	private static CircleCollider2D circleCollider;
	private static PointEffector2D pointEffector;
	private static float startForceMagnitude;

	void Awake () {
		numOfDebrisHeld = 0;
		radius = 0f;
		circleCollider = this.GetComponent<CircleCollider2D>();
		pointEffector = this.GetComponent<PointEffector2D>();
		startForceMagnitude = pointEffector.forceMagnitude;
	}

	public static int GetNumOfDebrisHeld(){
		return numOfDebrisHeld;
	}

	public static void IncrementDebrisCount(){
		numOfDebrisHeld++;
	}

	public static void DecrementDebrisCount(){
		numOfDebrisHeld--;
	}

	/* Grows (or shrinks) the holder's reach. */
	public static void AddCircleColliderRadiusBy(float r){
		circleCollider.radius += r;
	}

	/* Grows (or shrinks) the radius of the clump held. */
	public static void AddRadius(float r){
		radius += r;
	}

	/* Pulls harder by force: the effector pulls with a negative magnitude. */
	public static void AddForce(float force){
		pointEffector.forceMagnitude -= force;
	}

	public static void RestoreForceMagnitude(){
		pointEffector.forceMagnitude = startForceMagnitude;
	}
}
