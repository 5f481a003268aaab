/*
 * Spins the object each frame about every local axis whose flag is set, at speed degrees per
 * second.
 */
using UnityEngine;

public class ObjectRotation : MonoBehaviour
{
    public float speed;
    public bool x;
    public bool y;
    public bool z;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (x == true)
        {
            // Scaling by deltaTime keeps the turn rate independent of frame rate.
            this.transform.Rotate(speed * Time.deltaTime, 0, 0);
        }
        if (y == true)
        {
            this.transform.Rotate(0, speed * Time.deltaTime, 0);
        }
        if (z == true)
        {
            this.transform.Rotate(0, 0, speed * Time.deltaTime);
        }

    }
}
