/*
 * Drives one side of a pair of counterweighted rope elevators. Bodies touching the platform add
 * their Rigidbody2D mass to sumWeight and are parented to it. Each frame the heavier side moves
 * its parent down by speed and the sibling up, if raycasts find no barrier. Each move is reported
 * to the FixedWheelController, and chain links show only below the wheel.
 */
using UnityEngine;

public class RopeElevator : MonoBehaviour
{
    [SerializeField]
    private Transform fixedWheel;
    private FixedWheelController fixedWheelController;

    [SerializeField]
    private RopeElevator siblingRopeElevator;

    [SerializeField]
    private float speed;
    [SerializeField]
    private float skinWidth = 0.04f;
    [SerializeField]
    private LayerMask collisionMask;
    private BoxCollider2D collider;
    private Rigidbody2D rigi;

    [SerializeField]
    private Transform[] chains;

    private float sumWeight;
    public float SumWeight
    {
        get
        {
            return sumWeight;
        }
        set
        { 
            sumWeight = value;
        }
    }

    private Transform parentTrans;
    private void Start()
    {
        parentTrans = transform.parent;
        collider = GetComponent<BoxCollider2D>();
        rigi = GetComponent<Rigidbody2D>();
        fixedWheelController = fixedWheel.gameObject.GetComponent<FixedWheelController>();

        UpdateChain();
    }
    private void Update()
    {
        // Only the heavier side starts a move, so equal weights leave both still; each step is a
        // fixed speed per frame, not scaled by deltaTime.
        if (sumWeight > siblingRopeElevator.SumWeight && CanMoveDownwards() && siblingRopeElevator.CanMoveUpwards())
        {
            Moving(Vector2.down);
            siblingRopeElevator.Moving(Vector2.up);
        }
        UpdateChain();
    }

    private void UpdateChain()
    {
        for(int i = 0; i < chains.Length; i++)
        {
            // A link stays visible only while its y is below the wheel's y, so links hide as they
            // pass above it.
            bool active = chains[i].position.y < fixedWheel.position.y;
            chains[i].gameObject.SetActive(active);
        }
    }

    private void Moving(Vector2 dir)
    {
        parentTrans.position = parentTrans.position + ((Vector3)dir * speed);
        fixedWheelController.OnElevatorMovement.Invoke(dir);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Rigidbody2D rigi = collision.gameObject.GetComponent<Rigidbody2D>();
        if (rigi != null)
        {
            sumWeight += rigi.mass;
            // Parenting makes the body ride along when parentTrans moves; on exit the mass is
            // subtracted and the body returns to the scene root.
            rigi.transform.parent = transform;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        Rigidbody2D rigi = collision.gameObject.GetComponent<Rigidbody2D>();
        if (rigi != null)
        {
            sumWeight -= rigi.mass;
            rigi.transform.parent = null;
        }
    }


    bool CanMoveUpwards()
    {
        Bounds bounds = collider.bounds;
        float topYPos = bounds.max.y + skinWidth;
        return !ExistBarrier(Vector2.up, topYPos);
    }

    bool CanMoveDownwards()
    {
        Bounds bounds = collider.bounds;
        float bottomYPos = bounds.min.y - skinWidth;
        return !ExistBarrier(Vector2.down, bottomYPos);
    }

    bool ExistBarrier(Vector2 dir, float yPos)
    {
        Bounds bounds = collider.bounds;
        // Casts 100 rays of length skinWidth, spread evenly across the collider width inset by
        // twice skinWidth per side. For width 1 and skin 0.04, the span is 0.84 and the gap is
        // 0.84/99, about 0.0085.
        float startXPos = bounds.min.x + skinWidth * 2;
        float endXPos = bounds.max.x - skinWidth * 2;


        float numberOfRays = 100;
        float rayGap = (endXPos-startXPos) / (numberOfRays- 1);

        bool exist = false;
        for (int i = 0; i < numberOfRays; i++)
        {
            RaycastHit2D ray = Physics2D.Raycast(new Vector2(bounds.min.x + skinWidth * 2 + (i * rayGap), yPos), dir, skinWidth, collisionMask);
            if (ray)
            {
                string tag = ray.collider.gameObject.tag;
                // Upward checks ignore hits tagged Player or Stone, so the load on the rising side
                // does not stop it; any other hit in collisionMask counts as a barrier.
                if (!((dir == Vector2.up) && (tag == "Player" || tag == "Stone")))
                {
                    exist = true;
                }
            }
        }
        return exist;
    }
}
