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

	/* Follows the first touch every frame, paused or not. */
	void Update () {
		if (Input.touchCount == 0)
		{
			isTouching = false;
		}
		else if (Input.GetTouch (0).phase == TouchPhase.Began)
		{
			isTouching = Offset ().magnitude <= 1f;
		}
		else if (Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled)
		{
			isTouching = false;
		}
	}

	/* Offset of the first touch from the centre, over the radius. */
	private Vector2 Offset()
	{
		return (Input.GetTouch (0).position - rectTransform.anchoredPosition) / radius;
	}

	/* From -1 (left) to 1 (right); 0 when no touch is on the joystick. */
	public float Horizontal()
	{
		return isTouchingJoystick () ? Mathf.Clamp (Offset ().x, -1f, 1f) : 0f;
	}

	/* From -1 (down) to 1 (up); 0 when no touch is on the joystick. */
	public float Vertical()
	{
		return isTouchingJoystick () ? Mathf.Clamp (Offset ().y, -1f, 1f) : 0f;
	}

	public bool isTouchingJoystick()
	{
		return isTouching && Input.touchCount > 0;
	}
}
