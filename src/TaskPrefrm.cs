using UnityEngine;

/// <summary>
/// The level 3 task zone: done once the player walks in, and only then can level 3 be won.
/// </summary>
public class TaskPrefrm : MonoBehaviour
{
	[HideInInspector]
	public bool taskDone;

	public static TaskPrefrm instance;

	void Start ()
	{
		instance = this;
		taskDone = false;
	}

	private void OnTriggerEnter (Collider other)
	{
		if (other.transform.tag == "Player")
		{
			taskDone = true;
		}
	}
}
