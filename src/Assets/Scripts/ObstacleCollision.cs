using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
 * Collection Game to teach people about pollution. 
 * Script that checks if player or debris hit an obstacle in the level.
**/

public class ObstacleCollision : MonoBehaviour
{
    // Check to see if the player or debris hit an obstacle in the level
    IEnumerator OnTriggerEnter2D( Collider2D collidedWith)
    {
        if (collidedWith.tag == "Player" || collidedWith.tag == "Debris")
        {
            // Returning IEnumerator makes Unity run this as a coroutine, so the 2 s wait does not
            // hold up the physics callback.
            yield return new WaitForSeconds( 2.0f );
            Debug.Log("YES");
        }
    }
}
