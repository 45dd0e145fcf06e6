/*
 * Destroys any object tagged Water that collides with this wall.
 */
using UnityEngine;

public class UpWall : MonoBehaviour 
{
    void OnCollisionEnter2D(Collision2D c)
    {
        if(c.gameObject.CompareTag("Water") == true)
        {
            Destroy(c.gameObject);
        }
    }
}
