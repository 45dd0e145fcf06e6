/*
 * Flags contact for its 2D collider: set on collision enter, cleared on exit and when disabled.
 */
using UnityEngine;

public class CutRadiusChecker : MonoBehaviour {

    public bool isCollide = false;

    void OnDisable()
    {
        this.isCollide = false;
    }

    void OnCollisionEnter2D(Collision2D c)
    {
        isCollide = true;
    }

    void OnCollisionExit2D(Collision2D c)
    {
        isCollide = false;
    }


    void OnDrawGizmos()
    {
    }

	
    
}
