using UnityEngine;

/// <summary>
/// Counts the mission time down from Minutes:Second and shows the time-up screen once at 0:0.
/// </summary>
public class Timer : MonoBehaviour
{
	public int Minutes;
	public float Second;

	bool timeUp;

	public static Timer instance;

	void Start ()
	{
		instance = this;
		timeUp = false;
	}

	void Update ()
	{
		// The count stops once the mission is won or lost, and after the time-up screen.
		if (timeUp || GamePlayManagar.instance.LevelComplete)
		{
			return;
		}
		Second -= Time.deltaTime;
		if (Second <= 0 && Minutes > 0)
		{
			Minutes--;
			Second += 60;
		}
		if (Second <= 0 && Minutes == 0)
		{
			Second = 0;
			timeUp = true;
			GamePlayManagar.instance.TimeOut_Function ();
		}
	}
}
