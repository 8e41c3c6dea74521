using UnityEngine;

/* The on-screen joystick: a touch that begins within its circle tilts it until let go. */
public class VirtualJoystick : MonoBehaviour {
	// Radius of the joystick's circle, in pixels around its position
	public float radius = 100f;
	private RectTransform rectTransform;
	private bool isTouching = false;

	void Awake () {
		rectTransform = this.GetComponent<RectTransform>();
	}

	/* Offset of the first touch from the centre over the radius, each axis from -1 to 1;
	 * zero when no touch is on the joystick. */
	private Vector2 Tilt()
	{
		if (Input.touchCount == 0)
		{
			isTouching = false;
			return Vector2.zero;
		}
		Touch touch = Input.GetTouch (0);
		Vector2 offset = (touch.position - rectTransform.anchoredPosition) / radius;
		if (touch.phase == TouchPhase.Began)
		{
			isTouching = offset.magnitude <= 1f;
		}
		else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
		{
			isTouching = false;
		}
		return isTouching ? new Vector2 (Mathf.Clamp (offset.x, -1f, 1f), Mathf.Clamp (offset.y, -1f, 1f)) : Vector2.zero;
	}

	public float Horizontal()
	{
		return Tilt ().x;
	}

	public float Vertical()
	{
		return Tilt ().y;
	}

	public bool isTouchingJoystick()
	{
		Tilt ();
		return isTouching;
	}
}
