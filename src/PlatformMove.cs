/*
 * Parents whatever collides with this object to it so it moves along, and detaches it to the scene
 * root when contact ends.
 */
using UnityEngine;

public class PlatformMove : MonoBehaviour
{
    private Vector3 scale;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        collision.transform.parent = transform;
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        collision.transform.parent = null;
    }
}
