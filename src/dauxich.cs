/*
 * Clears the static xich.len flag while touching a collider tagged "pos", and sets it again on
 * separation.
 */
using UnityEngine;

public class dauxich : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "pos")
        {
            xich.len = false;
        }
    }
    void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.tag == "pos")
        {
            xich.len = true;
        }
    }
}
