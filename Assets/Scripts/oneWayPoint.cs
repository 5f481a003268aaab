/*
 * Moves a rigidbody through the Waypoint transforms by setting its velocity each frame, advancing
 * within one unit of a point and wrapping when loop is set. When the Player-tagged object is
 * close, it stops, faces the player and plays idle.
 */
using System;
using UnityEngine;

[Serializable]
public class oneWayPoint : MonoBehaviour
{
    public Transform[] Waypoint;
    public float speed;
    private int currentWaypoint;
    public bool loop;
    public int distance;
    private Transform player;

    public oneWayPoint()
    {
        speed = 4;
        loop = true;
        distance = 5;
    }

    public virtual void Awake()
    {
        // Slot 0 becomes this object's own transform, so it is reached at once and movement heads
        // for element 1.
        Waypoint[0] = transform;
    }

    public virtual void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
    }

    public virtual void Update()
    {
        // The distance is truncated to an int, so 5.9 units counts as 5 and still stops the object
        // at the default distance of 5.
        int playerDistance = (int)Vector3.Distance(player.position, transform.position);
        Vector3 target = transform.position;
        Vector3 toTarget = default(Vector3);
        Vector3 velocity = default(Vector3);

        if (currentWaypoint < Waypoint.Length)
        {
            target = Waypoint[currentWaypoint].position;
            toTarget = target - transform.position;
            velocity = GetComponent<Rigidbody>().velocity;

            if (toTarget.magnitude < 1)
            {
                currentWaypoint++;
            }
            else
            {
                velocity = toTarget.normalized * speed;
            }
        }
        else if (loop)
        {
            currentWaypoint = 0;
        }
        else
        {
            velocity = Vector3.zero;
        }

        GetComponent<Rigidbody>().velocity = velocity;

        if (playerDistance > distance)
        {
            GetComponent<Rigidbody>().velocity = velocity;
            transform.LookAt(target);
            GetComponent<Animation>().CrossFade("walk");
        }

        if (playerDistance <= distance)
        {
            transform.LookAt(player);
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Animation>().CrossFade("idle");
        }
    }
}
