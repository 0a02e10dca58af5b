/*
 * Patrols back and forth between two markers at speed units per second, mirroring its horizontal
 * scale on reaching each end.
 */
using UnityEngine;

public class enemeMove : MonoBehaviour
{

    public float speed = 1f;

    Transform pos;
    public Transform pos1;
    public Transform pos2;

    private bool faceRight = true;
    // Start is called before the first frame update
    void Start()
    {
        // Unparented so the markers stay fixed in the world rather than travelling with the
        // patroller.
        pos1.parent = null;
        pos2.parent = null;
        pos = pos1;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, pos.position, Time.deltaTime * speed);
        // MoveTowards lands exactly on the target, so this equality holds on arrival and turns the
        // patrol around.
        if (transform.position == pos1.position)
        {
            pos = pos2;
            flip();
        }
        if (transform.position == pos2.position)
        {
            pos = pos1;
            flip();
        }
    }
    void flip()
    {

        faceRight = !faceRight;
        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
    }
}
