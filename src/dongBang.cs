/*
 * After Freeze(true), the snow object is shown and its x scale grows each frame. Once it reaches
 * snowScaleMax, this object deactivates itself.
 */
using UnityEngine;

public class dongBang : MonoBehaviour
{
    public GameObject snow;
    private bool dongbang;    
    
    public float snowScaleMax;

    void Start()
    {
        dongbang = false;       
    }



    void Update()
    {
        if (dongbang)
        {
            Debug.Log(dongbang);
            snow.SetActive(true);
            // Growth is per frame, not scaled by time, so faster frame rates fill sooner.
            snow.transform.localScale += new Vector3(0.1f, 0, 0);
            if(snow.transform.localScale.x >= snowScaleMax)
            {
                // Clamping removes any overshoot, and deactivating stops further updates.
                snow.transform.localScale = new Vector3(snowScaleMax, snow.transform.localScale.y,snow.transform.localScale.z);
                dongbang = false;
                gameObject.SetActive(false);
            }

        }
    }

    public void Freeze(bool b)
    {
        dongbang = b;
        Debug.Log(b);
    }
}
