using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The waypoints that an enemy patrols: its direct children, in hierarchy order.
/// </summary>
public class WaypointGroup : MonoBehaviour
{
	[HideInInspector]
	public List<Transform> wayPoints = new List<Transform> ();

	void Start ()
	{
		wayPoints.Clear ();
		for (int i = 0; i < transform.childCount; i++)
		{
			wayPoints.Add (transform.GetChild (i));
		}
	}
}
