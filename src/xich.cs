using UnityEngine;

public class xich : MonoBehaviour
{
    private SpriteRenderer sr;
    private CapsuleCollider2D col;
    /// <summary>
    /// Shared by every instance, so once any piece reaches its limit and clears this flag, all
    /// pieces stop.
    /// </summary>
    public static bool len;
    public bool xichlen;
    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        col = GetComponent<CapsuleCollider2D>();
        // Each instance resets the shared flag when it starts.
        len = false;
    }

    // Update is called once per frame
    void Update()
    {
        float a = sr.size.y;
        float b = col.size.y;
        if (xichlen == true )
        {
            if (len == true)
            {
                // The collider shrinks at twice the sprite's rate, and steps are per frame rather
                // than per second, so speed follows the frame rate.
                a -= 0.01f;
                b -= 0.02f;
                if (a <= 0.35)
                {
                    a = 0.35f;
                    b = 1;
                    len = false;
                }
                sr.size = new Vector2(sr.size.x, a);
                col.size = new Vector2(col.size.x, b);
            }
           
        }
        if(xichlen==false && len == true)
        {
            a += 0.01f;
            b += 0.02f;
            if (a >= 5f)
            {
                a = 5;
                b = 8.2f;
                len = false;
            }
            sr.size = new Vector2(sr.size.x, a);
            col.size = new Vector2(col.size.x, b);

        }
      
    }
}
