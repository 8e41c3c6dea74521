using UnityEngine;

/* A piece of debris: held by the player while the DebrisHolder touches it. */
public class Debris : MonoBehaviour {
	private CircleCollider2D circleCollider;
	private bool isHeldByPlayer = false;

	// Use this for initialization
	void Start () {
		circleCollider = this.GetComponent<CircleCollider2D>();
	}

	void OnTriggerEnter2D(Collider2D holder){
		if(holder.gameObject.name == "DebrisHolder" && !isHeldByPlayer && circleCollider.IsTouching(holder)){
			DebrisHolder.IncrementDebrisCount();
			ResizeDebrisHolder(circleCollider.radius);
			isHeldByPlayer = true;
		}
	}

	void OnTriggerExit2D(Collider2D holder){
		if(holder.gameObject.name == "DebrisHolder" && isHeldByPlayer && !circleCollider.IsTouching(holder)){
			DebrisHolder.DecrementDebrisCount();
			ResizeDebrisHolder(-circleCollider.radius);
			isHeldByPlayer = false;
		}
	}

	void ResizeDebrisHolder(float r){
		DebrisHolder.AddRadius(r);
		DebrisHolder.AddCircleColliderRadiusBy(r);
	}

	public bool IsHeldByPlayer(){
		return isHeldByPlayer;
	}
}
