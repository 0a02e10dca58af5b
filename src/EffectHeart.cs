/*
 * Destroys its own object on the third call to pEnd, counting from zero at Start.
 */
using UnityEngine;

public class EffectHeart : MonoBehaviour
{
    int round;
    void Start()
    {
        round = 0;
    }

    void pEnd()
    {
        round++;
        if(round==3)
        {
            Destroy(gameObject);
        }
    }
}
