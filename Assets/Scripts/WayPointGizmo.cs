/*
 * Draws white editor gizmo lines linking the waypoints in array order; the last point is not
 * joined back to the first.
 */
using System;
using UnityEngine;

[Serializable]
public class WayPointGizmo : MonoBehaviour
{
    public Transform[] waypoints;

    public virtual void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        for (int i = 0; i < waypoints.Length; i++)
        {
            Vector3 pos = waypoints[i].position;
            // The first point has no predecessor, so drawing starts at index 1.
            if (i > 0)
            {
                Vector3 prev = waypoints[i - 1].position;
                Gizmos.DrawLine(prev, pos);
            }
        }
    }
}
