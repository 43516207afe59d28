using UnityEngine;

/// <summary>
/// Counts the mission time down from mints:Second and shows the time-up screen once at 0:0.
/// </summary>
public class Timer : MonoBehaviour
{
	public int mints;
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
		if (Second <= 0 && mints > 0)
		{
			mints--;
			Second += 60;
		}
		if (Second <= 0 && mints == 0)
		{
			Second = 0;
			timeUp = true;
			GamePlayManagar.instance.TimeOut_Function ();
		}
	}
}
