/*
 * Runs a one-time, step-by-step tutorial on level 1. Each public method hides the current hint
 * image, shows the next one and moves the Animator highlight to the next button. Every step
 * requires level 1, a "Gametutorial" value other than "false" and its own one-time flag, so each
 * runs at most once per scene, and some steps also need an earlier step's public bool. The last
 * step removes the joystick hint after two seconds and saves "Gametutorial" as "false", which
 * turns every step off from then on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gametutorial : MonoBehaviour
{
	public GameObject Tutorial;
	public GameObject ObjectiveImage, BombImage, BombPlantImage, BombBlastImage, Switchweapon, DroneImage, ZoomImage, JoystickImage;
	public GameObject ObjectiveButton, BombButton, FireButton, GunChangeButton, DroneButton, ZoomButton, BombFireButton;
	/// <summary>
	/// Outside the tutorial these start true, so steps that require them pass; inside it, each
	/// turns true when its own step runs.
	/// </summary>
	[HideInInspector]
	public bool ObjectiveBool, BombBool, BombBlast, SwitchweaponBool, ZoomBool;




	/// <summary>
	/// Per-scene guards, one per step, so that repeated calls do nothing.
	/// </summary>
	bool oneTimeObjective,OneTimeBomb,OneTimeBlast,OneTimeweapon,OnetimeDrone,OneTimeZoom,oneTimeJoystick;

	public static Gametutorial instance;
	void Start ()
	{
		instance = this;
		// Any saved value except "false", including no saved value, starts the tutorial with the
		// objective hint.
		if (PlayerPrefs.GetInt ("LevelNumber") == 1 && PlayerPrefs.GetString ("Gametutorial") != "false")
		{
			ObjectiveButton.GetComponent<Animator> ().enabled = true;
			ObjectiveBool = false;
			BombBool = false;
			BombBlast = false;
			SwitchweaponBool = false;
			ZoomBool = false;
			Tutorial.SetActive (true);
			ObjectiveImage.SetActive (true);
		}
		else
		{
			ObjectiveBool = true;
			BombBool = true;
			BombBlast = true;
			SwitchweaponBool = true;
			ZoomBool = true;
		}


		oneTimeObjective = false;
		OneTimeBomb = false;
		OneTimeBlast = false;
		OneTimeweapon = false;
		OnetimeDrone = false;
		OneTimeZoom = false;
		oneTimeJoystick = false;
	}

	/// <summary>
	/// Called from GamePlayManagar.ObjectivePOP_Show. It sets ObjectiveBool, which Bomb_Image
	/// requires.
	/// </summary>
	public void Objective_Image ()
	{
		if (PlayerPrefs.GetInt ("LevelNumber") == 1 && PlayerPrefs.GetString ("Gametutorial") != "false" && oneTimeObjective == false)
		{
			ObjectiveButton.GetComponent<Animator> ().enabled = false;
			BombButton.GetComponent<Animator> ().enabled = true;
			oneTimeObjective = true;
			ObjectiveImage.SetActive (false);
			BombImage.SetActive (true);

			ObjectiveBool = true;
		}
	}

	public void Bomb_Image ()
	{
		if (PlayerPrefs.GetInt ("LevelNumber") == 1 && PlayerPrefs.GetString ("Gametutorial") != "false" && ObjectiveBool == true && OneTimeBomb == false)
		{
			BombButton.GetComponent<Animator> ().enabled = false;
			FireButton.GetComponent<Animator> ().enabled = true;
			BombBool = true;
			OneTimeBomb = true;
			BombImage.SetActive (false);
			BombPlantImage.SetActive (true);
		}
	}

	/// <summary>
	/// Has no prerequisite step, so it can run even if Bomb_Image has not.
	/// </summary>
	public void BombBlast_Image ()
	{
		if (PlayerPrefs.GetInt ("LevelNumber") == 1 && PlayerPrefs.GetString ("Gametutorial") != "false" && OneTimeBlast == false)
		{
			FireButton.GetComponent<Animator> ().enabled = false;
			BombFireButton.GetComponent<Animator> ().enabled = true;
			BombBlast = true;
			OneTimeBlast = true;
			BombBlastImage.SetActive (true);
			BombPlantImage.SetActive (false);
		}
	}


	public void Switch_weapon ()
	{
		if (PlayerPrefs.GetInt ("LevelNumber") == 1 && PlayerPrefs.GetString ("Gametutorial") != "false" && OneTimeweapon == false)
		{
			BombFireButton.GetComponent<Animator> ().enabled = false;
			GunChangeButton.GetComponent<Animator> ().enabled = true;
			SwitchweaponBool = true;
			OneTimeweapon = true;
			BombBlastImage.SetActive (false);
			Switchweapon.SetActive (true);
		}
	}

	/// <summary>
	/// Requires SwitchweaponBool, which only Switch_weapon sets during the tutorial.
	/// </summary>
	public void Drone_Image ()
	{
		if (PlayerPrefs.GetInt ("LevelNumber") == 1 && PlayerPrefs.GetString ("Gametutorial") != "false" && OnetimeDrone == false && SwitchweaponBool == true)
		{
			GunChangeButton.GetComponent<Animator> ().enabled = false;
			DroneButton.GetComponent<Animator> ().enabled = true;

			OnetimeDrone = true;
			Switchweapon.SetActive (false);
			DroneImage.SetActive (true);
		}
	}

	public void Zoom_Image ()
	{
		if (PlayerPrefs.GetInt ("LevelNumber") == 1 && PlayerPrefs.GetString ("Gametutorial") != "false" && OneTimeZoom == false)
		{
			DroneButton.GetComponent<Animator> ().enabled = false;
			ZoomButton.GetComponent<Animator> ().enabled = true;
			ZoomBool = true;
			OneTimeZoom = true;
			DroneImage.SetActive (false);
			ZoomImage.SetActive (true);
		}
	}


	/// <summary>
	/// The final step needs ZoomBool from Zoom_Image, then hands off to the timed close.
	/// </summary>
	public void Joystick_Image ()
	{
		if (PlayerPrefs.GetInt ("LevelNumber") == 1 && PlayerPrefs.GetString ("Gametutorial") != "false" && ZoomBool == true && oneTimeJoystick == false)
		{
			ZoomButton.GetComponent<Animator> ().enabled = false;
			ZoomImage.SetActive (false);
			JoystickImage.SetActive (true);

			StartCoroutine (JoystickOff ());
			oneTimeJoystick = true;
		}
	}

	/// <summary>
	/// Waits two scaled seconds. Saving "false" keeps the tutorial from starting again on later
	/// loads.
	/// </summary>
	IEnumerator JoystickOff ()
	{
		yield return new WaitForSeconds (2);
		JoystickImage.SetActive (false);
		PlayerPrefs.SetString ("Gametutorial", "false");
		StopCoroutine (JoystickOff ());
	}
}
