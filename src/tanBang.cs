using UnityEngine;

/// <summary>
/// Snow that the red beam melts: the mirror of dongBang.
/// </summary>
public class tanBang : MonoBehaviour
{
    private bool tanbang;

    void Update()
    {
        if (tanbang)
        {
            // Takes 0.1 x-scale per frame; at zero the snow is gone and this object hides.
            transform.localScale -= new Vector3(0.1f, 0, 0);
            if (transform.localScale.x <= 0)
            {
                transform.localScale = new Vector3(0, transform.localScale.y, transform.localScale.z);
                tanbang = false;
                gameObject.SetActive(false);
            }
        }
    }

    public void tan(bool b)
    {
        tanbang = b;
    }
}
