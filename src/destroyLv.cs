/*
 * After aliveTime seconds, spawns the Effect prefab at this object's position and rotation, then
 * destroys the object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DestroyLv : MonoBehaviour
{

    public int aliveTime;
    public GameObject Effect;

    float timeDie;

	// Use this for initialization
	void Start () {
        Invoke("call",aliveTime);
	}

    void call()
    {
        Instantiate(Effect, transform.position, transform.rotation);

        Destroy(gameObject);
    }

}
