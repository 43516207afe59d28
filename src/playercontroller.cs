using UnityEngine;

/// <summary>
/// The player: loses health to hits until Playerdie, and carries the gun chosen in the menu.
/// </summary>
public class playercontroller : MonoBehaviour
{
	public float Health = 100;
	public GameObject[] Guns;
	public DronFly Dron;

	[HideInInspector]
	public bool Playerdie;
	[HideInInspector]
	public bool Givehealth;

	public static playercontroller instance;

	void Start ()
	{
		instance = this;
		Playerdie = false;
		// Only the gun saved as "Weaponselect" in the menu is shown; the drone flight hides and
		// shows that one.
		for (int i = 0; i < Guns.Length; i++)
		{
			Guns [i].SetActive (i == PlayerPrefs.GetInt ("Weaponselect"));
		}
		Dron.playerGun = Guns [PlayerPrefs.GetInt ("Weaponselect")];
	}

	public void Damage (float amount)
	{
		Health -= amount;
		if (Health <= 0)
		{
			Playerdie = true;
		}
	}
}
