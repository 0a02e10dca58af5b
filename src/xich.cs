/*
 * Each frame, while the static flag len is true, shrinks (xichlen true) or grows (xichlen false)
 * the heights of the sprite and capsule collider. At a limit it snaps both heights and clears len,
 * which stops every instance.
 */
using UnityEngine;

public class xich : MonoBehaviour
{
    private SpriteRenderer sr;
    private CapsuleCollider2D col;
    /// <summary>
    /// Static, so one instance reaching its limit clears it for all.
    /// </summary>
    public static bool len;
    public bool xichlen;
    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        col = GetComponent<CapsuleCollider2D>();
        // Every instance's Start resets the shared flag.
        len = false;
    }

    // Update is called once per frame
    void Update()
    {
        float spriteHeight = sr.size.y;
        float colliderHeight = col.size.y;
        if (xichlen == true )
        {
            if (len == true)
            {
                spriteHeight -= 0.01f;
                // The collider changes twice as fast as the sprite, per frame rather than per
                // second.
                colliderHeight -= 0.02f;
                if (spriteHeight <= 0.35)
                {
                    spriteHeight = 0.35f;
                    colliderHeight = 1;
                    len = false;
                }
                sr.size = new Vector2(sr.size.x, spriteHeight);
                col.size = new Vector2(col.size.x, colliderHeight);
            }
           
        }
        if(xichlen==false && len == true)
        {
            spriteHeight += 0.01f;
            colliderHeight += 0.02f;
            // Example: sprite 4.995 plus 0.01 gives 5.005, which is clamped to 5, and the collider
            // is set to 8.2.
            if (spriteHeight >= 5f)
            {
                spriteHeight = 5;
                colliderHeight = 8.2f;
                len = false;
            }
            sr.size = new Vector2(sr.size.x, spriteHeight);
            col.size = new Vector2(col.size.x, colliderHeight);

        }
      
    }
}
