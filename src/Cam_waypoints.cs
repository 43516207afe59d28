/*
 * Keeps an ordered list of this object's child transforms as a waypoint path, with counter as
 * their number, built in Start. In the editor, OnDrawGizmos rebuilds the list on each draw. It
 * draws a sphere at each point and a line to the next point, red where a Physics.Linecast between
 * them hits a collider and green otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cam_waypoints : MonoBehaviour
{
    [HideInInspector]
    public int counter;

    public bool drawWaypoints = true;

    Transform myTransform;

    [HideInInspector]
    public List<Transform> wayPoints = new List<Transform>();

    /// <summary>
    /// Each Start overwrites it, so with several paths it holds the last one started.
    /// </summary>
    public static Cam_waypoints instance;

    void Start()
    {
        instance = this;
        counter = gameObject.transform.childCount;
        myTransform = transform;
        wayPoints.Clear();
        for (int i = 0; i < myTransform.childCount; i++)
        {
            wayPoints.Add(myTransform.GetChild(i));
        }
    }

    void OnDrawGizmos()
    {
        if (drawWaypoints)
        {
            //set waypoints
            myTransform = transform;
            // Rebuilding here keeps the gizmos in step with children added or reordered in the
            // editor.
            wayPoints.Clear();
            for (int i = 0; i < myTransform.childCount; i++)
            {
                wayPoints.Add(myTransform.GetChild(i));
            }

            if (wayPoints != null && wayPoints.Count != 0)
            {
                for (int j = 0; j < wayPoints.Count; j++)
                {
                    //Draw sphere
                    if (wayPoints[j] != null)
                    {

                        Gizmos.color = Color.green;
                        Gizmos.DrawWireSphere(wayPoints[j].position, 0.3f);

                        //draw ray
                        if (j != wayPoints.Count - 1 && wayPoints[j + 1] != null && wayPoints.Count > 1)
                        {
                            if (Physics.Linecast(wayPoints[j].position, wayPoints[j + 1].position))
                            {
                                Gizmos.color = Color.red;
                                Gizmos.DrawLine(wayPoints[j].position, wayPoints[j + 1].position);
                            }
                            else
                            {
                                Gizmos.color = Color.green;
                                Gizmos.DrawLine(wayPoints[j].position, wayPoints[j + 1].position);
                            }
                        }
                    }
                }
            }
        }
    }
}
