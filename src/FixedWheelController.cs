/*
 * Slides a set of chain transforms sideways when an elevator moves, and hides each chain link that
 * lies outside the span between this wheel and the right wheel. Callers invoke OnElevatorMovement
 * with a movement direction. Only a controller flagged isLeft shifts its chains: right for upward
 * motion, left otherwise, by movingSpeed world units per call. Visibility is recomputed on enable
 * and after every shift.
 */
using System;
using UnityEngine;

public class FixedWheelController : MonoBehaviour
{
    [SerializeField]
    private Transform[] chains;
    [SerializeField]
    private Transform fixedWheelRight;
    [SerializeField]
    private RopeElevator ropeLeft;
    [SerializeField]
    private bool isLeft;

    [SerializeField]
    private float movingSpeed = 0.03f;

    public Action<Vector2> OnElevatorMovement;

    private void OnEnable()
    {
        OnElevatorMovement += OnElevatorMoving;
        UpdateChain();
    }

    private void OnDisable()
    {
        OnElevatorMovement -= OnElevatorMoving;
    }

    private void OnElevatorMoving(Vector2 dir)
    {
        if (!isLeft)
            return;
        if (dir.y > 0)
        {
            UpdateChainsPosition(movingSpeed);
        }
        else
        {
            UpdateChainsPosition(-movingSpeed);
        }
    }

    private void UpdateChainsPosition(float speed)
    {
        for (int i = 0; i < chains.Length; i++)
        {
            chains[i].position += Vector3.right * speed;
        }

        UpdateChain();
    }

    private void UpdateChain()
    {
        for (int i = 0; i < chains.Length; i++)
        {
            float pos = chains[i].position.x;
            // Both ends are inclusive: with this wheel at x 0 and the right wheel at x 4, a link
            // at x 4 shows and one at 4.03 hides.
            var canShow = transform.position.x <= pos && pos <= fixedWheelRight.position.x;
            chains[i].gameObject.SetActive(canShow);
        }
    }
}
