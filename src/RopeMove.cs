/*
 * Slides Rope toward pos2 while move is true and back toward pos1 while it is false, at one unit
 * per second through MoveTowards with Time.deltaTime. It also shows lightActive or lighDeactive on
 * this object's sprite. Nothing runs when Rope is unset.
 */
using UnityEngine;

public class RopeMove : MonoBehaviour
{
    [SerializeField] GameObject Rope;
    [SerializeField] Transform pos1, pos2;
    public bool move;

    [SerializeField] Sprite lightActive;
    [SerializeField] Sprite lighDeactive;
    SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
    void Start()
    {
        if (Rope != null)
        {
            // Detaching the end points keeps their world positions fixed when their parent moves.
            pos1.parent = null;
            pos2.parent = null;
        }

        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Rope != null)
        {


            if (move == true)
            {
                Rope.transform.position = Vector3.MoveTowards(Rope.transform.position, pos2.position, Time.deltaTime);
                if (spriteRenderer && lightActive)
                {
                    spriteRenderer.sprite = lightActive;
                }
            }
            if (move == false)
            {
                if (spriteRenderer && lighDeactive)
                {
                    spriteRenderer.sprite = lighDeactive;
                }
                Rope.transform.position = Vector3.MoveTowards(Rope.transform.position, pos1.position, Time.deltaTime);
            }
        }
    }
}
