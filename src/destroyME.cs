using UnityEngine;

public class DestroyMe : MonoBehaviour
{
    public float aliveTime;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // Runs every frame, so removal is requested each frame with the same delay.
        Destroy(gameObject,aliveTime);
    }

    void pDie()
    {
        Destroy(gameObject);
    }

}
