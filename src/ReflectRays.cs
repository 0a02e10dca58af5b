/*
 * Each frame casts a 2D ray from a fixed start point along direction, reflects it off colliders
 * tagged guong, and draws the collected points with the LineRenderer. ProcessLogic handles every
 * raycast result: it calls Freeze on dongBang for watter hits when tiaxanh is true and tan on
 * tanBang for snow hits when it is false. It also sets move by whether a pos collider was hit, so
 * the last segment's hit decides move.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class ReflectRays : MonoBehaviour
{
    /// <summary>
    /// Up to 11 hit points follow the start point, because ReflectFurther adds one per call and
    /// returns once the count passes 10. Infinity is the miss length of the first ray only.
    /// </summary>
    private const int maxReflections = 10, defaultRayDistance = 100, Infinity = 999;
    private int currentReflections;
    [SerializeField] Vector2 startPoint;
    [SerializeField] Vector2 direction;
    List<Vector3> Points;
    LineRenderer lr;
    bool move;
    RopeMove rope;
    bool dongbang;
    bool tanbang;

    //true là xanh false là đỏ
    public bool tiaxanh;
    void Start()
    {
        // The ray origin is fixed to the position at Start, so the serialized startPoint is
        // overwritten and later movement is not followed.
        startPoint = transform.position;
        Points = new List<Vector3>();
        lr = transform.GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        var hitData = Physics2D.Raycast(startPoint, direction, defaultRayDistance);
        Debug.DrawRay(startPoint, direction * defaultRayDistance, Color.magenta);
        
        currentReflections = 0;
        Points.Clear();
        Points.Add(startPoint);
        ProcessLogic(hitData);
        if (hitData)
        {
            ReflectFurther(startPoint, hitData);
        }
        else
        {
            Points.Add(startPoint + direction.normalized * Infinity);
        }
        // The rope whose pos sensor the beam ends on moves while the beam reaches it.
        if (rope) rope.move = move;
        lr.positionCount = Points.Count;
        lr.SetPositions(Points.ToArray());
    }

    public void ProcessLogic(RaycastHit2D hitData)
    {
        if (hitData.collider == null)
        {
            move = false;
            return;
        }

        if (hitData.collider.tag == "watter" && tiaxanh == true)
        {
            Debug.Log("Dong bang");
            hitData.collider.GetComponent<dongBang>().Freeze(true);
        }

        if (hitData.collider.tag == "snow" && tiaxanh == false)
        {
            hitData.collider.GetComponent<tanBang>().tan(true);
        }

        if (hitData.collider.tag == "pos")
        {
            move = true;
            // Switching ropes turns the previous one off; if it is the same rope, Update sets its
            // move again after this.
            if (rope) rope.move = false;
            rope = hitData.collider.GetComponent<RopeMove>();
        }
        else
        {
            move = false;
        }
    }

    void ReflectFurther(Vector2 origin, RaycastHit2D hitData)
    {
        if (currentReflections > maxReflections)
        {
            return;
        }
        Points.Add(hitData.point);
        currentReflections++;
       
            if (hitData.collider.tag == "guong")
            {
                var direction = Vector2.Reflect((hitData.point - origin).normalized, hitData.normal);
                // The tiny step off the hit point keeps the new ray from hitting the surface it
                // starts on.
                var newHitData = Physics2D.Raycast(hitData.point + direction * 0.0001f, direction, defaultRayDistance);
                Debug.DrawRay(hitData.point + direction * 0.0001f, direction * defaultRayDistance, Color.magenta);
                ProcessLogic(newHitData);
                if (newHitData)
                {
                    ReflectFurther(hitData.point, newHitData);
                }
                else
                {
                    // A reflected miss draws only defaultRayDistance, 100 units, unlike the first
                    // ray's 999.
                    Points.Add(hitData.point + direction * defaultRayDistance);
                }
            }
       
    }
}
