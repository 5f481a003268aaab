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
    private Transform other;

    public oneWayPoint()
    {
        speed = 4;
        loop = true;
        distance = 5;
    }

    public virtual void Awake()
    {
        // Slot zero becomes this object's own transform, so that target moves with the object and
        // counts as reached at once.
        Waypoint[0] = transform;
    }

    public virtual void Start()
    {
        other = GameObject.FindWithTag("Player").transform;
    }

    public virtual void Update()
    {
        // Truncated to whole units before comparing, so 5.9 counts as 5 and still stops the
        // character.
        int num = (int)Vector3.Distance(other.position, transform.position);
        Vector3 vector = transform.position;
        Vector3 vector2 = default(Vector3);
        Vector3 velocity = default(Vector3);

        if (currentWaypoint < Waypoint.Length)
        {
            vector = Waypoint[currentWaypoint].position;
            vector2 = vector - transform.position;
            velocity = GetComponent<Rigidbody>().velocity;

            // Within one unit the point counts as reached; this frame keeps the current velocity
            // and the next point is used next frame.
            if (vector2.magnitude < 1)
            {
                currentWaypoint++;
            }
            else
            {
                velocity = vector2.normalized * speed;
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

        if (num > distance)
        {
            GetComponent<Rigidbody>().velocity = velocity;
            transform.LookAt(vector);
            GetComponent<Animation>().CrossFade("walk");
        }

        // Near the player this overrides the walk velocity set above.
        if (num <= distance)
        {
            transform.LookAt(other);
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Animation>().CrossFade("idle");
        }
    }
}
