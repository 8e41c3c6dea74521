using UnityEngine;

/**
 * Collection Game to teach people about pollution. 
 * Script that activates the magnet powerup.
**/

public class MagnetPowerup : Powerup
{
    // magnet gameObject
    private GameObject magnet;

    // magnet Sound
    public AudioClip magnetSound;

    // magnet strength varible
    public float magnetStrength = 150f;

    // magnet radius variable
    public float magnetRadius = 10f;

    // activates the powerup
    public override void ActivatePowerup()
    {
        // In PointEffector2D a positive magnitude repels, so flipping the sign makes the magnet
        // attract. Requiring no live magnet and a positive strength stops a second activation from
        // flipping it back or adding a second magnet. Deactivation restores it with Abs.
        if (magnet == null && magnetStrength > 0f)
        {
            // changes the force of the magnet from repelling (default) to attracting 
            magnetStrength *= -1f;

            // instantiates the magnet
            InstantiateMagnetPowerup();

            // plays the magnet powerup sound
            Play(magnetSound);
        }
    }

    // Handle Sound
	public void Play(AudioClip sound)
	{
		if (sound != null)
		{
			AudioSource.PlayClipAtPoint(sound, transform.position);
		}
	}

    // deactivates the powerup
    public override void DeactivatePowerup()
    {
        // destroys the magnet gameObject
        Destroy( magnet );

        // changes the force of the magnet back to repelling (default)
        magnetStrength = Mathf.Abs( magnetStrength );
    }

    // instantiates the magnet powerup
    void InstantiateMagnetPowerup()
    {
        // create new empty object
        magnet = new GameObject();

        // name object
        magnet.name = "Magnet Powerup";

        // attach the magnet to the debris holder
        magnet.transform.parent = debrisHolder.transform;

        // local scale
        magnet.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );

        // local postiion
        magnet.transform.localPosition = Vector2.zero;

        // add circle collider that is a trigger
        CircleCollider2D magnetCollider = magnet.AddComponent<CircleCollider2D>();
        // Radius is in the magnet's local units. With local scale 1 it follows the debris holder's
        // scale.
        magnetCollider.radius = magnetRadius; // radius of circle collider
        magnetCollider.isTrigger = true;
        // PointEffector2D only acts through colliders marked usedByEffector.
        magnetCollider.usedByEffector = true;

        // add point effector
        PointEffector2D pointEffector = magnet.AddComponent<PointEffector2D>();

        // set point force using field variable
        pointEffector.forceMagnitude = magnetStrength;
    }
}
