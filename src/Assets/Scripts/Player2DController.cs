/*
 * Moves a physics-driven player each physics step from a virtual joystick, slowing it by the
 * number of debris held and turning it gradually toward its direction of travel. Two static fields
 * are shared with other scripts: ToggleForwardMotion can block movement for one step, and
 * GetForward reports the last step's move vector. While the joystick is touched, DebrisHolder gets
 * a one-time force boost, which is restored on release.
 */
using UnityEngine;

public class Player2DController : MonoBehaviour {
    private const float MIN_SPEED = 1f, MAX_SPEED = 50f;
	public float m_speed = 5f;
	/// <summary>
	/// Speed lost per held debris, e.g. speed 5 with 100 debris gives 5 - 100 * 0.02 = 3.
	/// </summary>
	public float m_slowRatio = 0.02f;
	public VirtualJoystick joystick;
	[HideInInspector]
	public float m_playerSpeed;

	/// <summary>
	/// Velocity for the current step; MoveByJoystick clears it at the end, so an untilted stick
	/// stops the body.
	/// </summary>
	private Vector2 m_moveVector;
	private Rigidbody2D m_body;

	public float rotationRate = 90f;
	public float joystickTiltThreshold = 0.5f;
	/// <summary>
	/// Most degrees turned per physics step, e.g. 0.02 s * 90 = 1.8; computed once in Start, so
	/// later changes to rotationRate are not picked up.
	/// </summary>
	private float alteredDeltaTime;
	
	/// <summary>
	/// Heading in degrees with 0 along +x; the sprite is rotated by this minus 90, so 90 (up) means
	/// no rotation.
	/// </summary>
	private float facingDegrees;
	/// <summary>
	/// Static, so one flag serves every instance; it is cleared through ToggleForwardMotion and set
	/// back after one stopped step.
	/// </summary>
	private static bool canMoveForward = true;
	private static Vector2 forwardVector;

	private void Start ()
	{
		m_playerSpeed = m_speed;
		m_body = gameObject.GetComponent<Rigidbody2D> ();
		m_body.freezeRotation = true;
		m_moveVector = new Vector2 (0f, m_playerSpeed);
		// Atan2(0, 0) returns 0, so facing starts at 90 degrees, matching the unrotated sprite.
		facingDegrees = Mathf.Atan2 (0, 0) * Mathf.Rad2Deg + 90f;
		alteredDeltaTime = Time.fixedDeltaTime * rotationRate;
		Physics2D.IgnoreLayerCollision(12,14);
	}

	/// <summary>
	/// Makes DebrisHolder.AddForce fire once per joystick touch rather than every step; it is reset
	/// on release.
	/// </summary>
	private bool hasChangedForceOnce = false;
	private void FixedUpdate ()
	{
		MoveByJoystick ();
	}

	/* Shift up motion in terms of orientation. */
	private void MoveBySwipe()
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch (0).phase == TouchPhase.Moved)
			{
				/* Set movement according to mouse moved position 
				 * from current position. */
				Vector2 swipeDelta = Input.GetTouch(0).deltaPosition;
				// Force scales with the finger's pixel delta for this frame times speed.
				Vector2 swipeVelocity = new Vector2(swipeDelta.x * m_playerSpeed, 
				                                    swipeDelta.y * m_playerSpeed);
				m_body.AddForce(swipeVelocity);
			}
		}
	}
	
	/* Does not shift up motion. */
	private void MoveByFollowingFinger()
	{
		if (Input.touchCount > 0)
		{
			Touch touchDown = Input.GetTouch(0);
			if (touchDown.phase == TouchPhase.Stationary || 
			    touchDown.phase == TouchPhase.Moved)
			{
				/* Change touched position to world position. */
				Vector3 worldTouchedPos = Camera.main.ScreenToWorldPoint
					(new Vector3 (touchDown.position.x, touchDown.position.y, 10f));
				
				/* Get segment of distance to move toward. */
				float speed = this.m_playerSpeed * 
					Time.deltaTime;
				
				/* Update position of player. */
				m_body.transform.position = Vector3.MoveTowards(
					transform.position, 
					worldTouchedPos, 
					speed);
			}
		}
	}

	private void MoveByJoystick()
	{
		/* Check movement alternation. */
		
		if ((Mathf.Abs(joystick.Horizontal()) >= joystickTiltThreshold) ||
			(Mathf.Abs(joystick.Vertical()) >= joystickTiltThreshold)) 
		{				
			/* Generate velocity. */
			
			float alteredSpeed = m_playerSpeed - DebrisHolder.GetNumOfDebrisHeld() * m_slowRatio;
			// Keeps speed between 1 and full speed, e.g. 300 debris * 0.02 = 6 from speed 5 gives
			// -1, clamped to 1.
			alteredSpeed = Mathf.Clamp(alteredSpeed, MIN_SPEED, m_playerSpeed);
			/* Update acceleration. */
			m_moveVector = new Vector2 (
				joystick.Horizontal() * alteredSpeed,
				joystick.Vertical() * alteredSpeed);
		}
		
		if (joystick.isTouchingJoystick () && !hasChangedForceOnce) {
			DebrisHolder.AddForce(1000f);
			hasChangedForceOnce = true;
		} else if (!joystick.isTouchingJoystick ()) {
			DebrisHolder.RestoreForceMagnitude();
			hasChangedForceOnce = false;
		}

		// When blocked, the body stops and the flag is re-armed, so the block lasts one step
		// unless it is set again.
		if (canMoveForward && m_moveVector != Vector2.zero)
		{
			m_body.velocity = m_moveVector;
		}
		else
		{
			m_body.velocity = Vector2.zero;
			canMoveForward = true;
		}

		// Rotates only while tilted, so the player keeps its facing after the stick is released.
		if ((Mathf.Abs(joystick.Horizontal()) >= joystickTiltThreshold) ||
			(Mathf.Abs(joystick.Vertical()) >= joystickTiltThreshold))
		{
			/* Rotate player. */
			
			float goalDegree = Mathf.Atan2 (m_moveVector.y, m_moveVector.x) * 
				Mathf.Rad2Deg;
			
			/* Update facing degrees and rotate player. */
			TurnToward (ref facingDegrees, goalDegree, alteredDeltaTime);
			m_body.transform.eulerAngles = new Vector3 (0f, 0f, facingDegrees-90f);
		}

		// Saved before clearing so GetForward reports this step's intended motion, which is zero
		// when the stick was not tilted.
		forwardVector = m_moveVector;
		m_moveVector = Vector2.zero;
	}

	/// <summary>
	/// Pushes with force instead of setting velocity, and never clears m_moveVector, so the last
	/// tilt keeps pushing.
	/// </summary>
	private void MoveByJoystickConstForward()
	{
		/* Check movement alternation. */

		if ((Mathf.Abs(joystick.Horizontal()) >= joystickTiltThreshold) ||
		    (Mathf.Abs(joystick.Vertical()) >= joystickTiltThreshold)) 
		{				
			/* Generate velocity. */
			
			float alteredSpeed = m_playerSpeed - DebrisHolder.GetNumOfDebrisHeld() * m_slowRatio;
			alteredSpeed = Mathf.Clamp(alteredSpeed, MIN_SPEED, m_playerSpeed);
			/* Update acceleration. */
			m_moveVector = new Vector2 (
				joystick.Horizontal() * alteredSpeed,
				joystick.Vertical() * alteredSpeed);
		}

		/* Move player. */
		if(canMoveForward) m_body.AddForce(m_moveVector);
		else {
			m_moveVector = Vector2.zero;
			this.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			canMoveForward = true;
		}
		
		if (m_moveVector.magnitude != 0f)
		{
			/* Rotate player. */
			
			float goalDegree = Mathf.Atan2 (m_moveVector.y, m_moveVector.x) * 
				Mathf.Rad2Deg;
			
			/* Update facing degrees and rotate player. */
			TurnToward (ref facingDegrees, goalDegree, alteredDeltaTime);
			m_body.transform.rotation = Quaternion.AngleAxis(facingDegrees-90, Vector3.forward); 
		}

		forwardVector = m_moveVector;
	}

	public static void ToggleForwardMotion(bool value)
	{
		canMoveForward = value;
	}

	public static Vector2 GetForward()
	{
		return forwardVector;
	}


	/// <summary>
	/// Steps at most turnRate toward the goal along the shorter way, e.g. current 170, goal -170:
	/// the delta is 20, so the result is 171.8 with a rate of 1.8.
	/// </summary>
	private void TurnToward(ref float currentDegrees, float goalDegree, float turnRate )
	{
		float deltaAngle = CalcShortestAngularDistance (currentDegrees, goalDegree);
		
		if (Mathf.Abs (deltaAngle) <= turnRate)
		{
			currentDegrees = goalDegree;
		}
		else if (deltaAngle > 0.0f)
		{
			currentDegrees = currentDegrees + turnRate;
		}
		else // delta is negative
		{
			currentDegrees = currentDegrees - turnRate;
		}
	}
	
	
	
	/* Used to calculate number to add to startDegree to obtain end degree 
	 * based on distance in 0-180 and -0-180 degree mod. */
	private float CalcShortestAngularDistance(float startDegrees, float endDegrees)
	{
		// Wraps into -180..180, e.g. start 350, end 10: -340 + 360 = 20.
		float difference = endDegrees - startDegrees;
		
		while (difference > 180f)
		{
			difference -= 360f;
		}
		
		while (difference < -180f)
		{
			difference += 360f;
		}
		
		return difference;
	}
}
