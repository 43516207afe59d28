/*
 * Drives a turret that fights the "Player" tagged object. Each frame while playercontroller
 * reports the player alive, it measures the distance and fires within AttackDistance. It turns
 * toward the player within LookingPlayer and otherwise spins at 80 degrees per second. Firing
 * casts a ray from Fire_heigh above the turret and deals damage only when the first hit has the
 * "Player" tag, so objects in between block it. Once the player is dead, the muzzle and Turret
 * objects are hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunAI : MonoBehaviour
{
	Transform Target;
	public GameObject muzzlejet,Turret;
	public float targetEyeHeight;
	public float rotationSpeed;

	public float Fire_heigh;
	public float LookingPlayer;
	public float AttackDistance;
	public float Player_Healthnum;

	float Distance;

	Vector3 lastVisibleTargetPosition;
	Vector3 direction;


	public AudioSource GunFire;
	public AudioClip fireSound;

	void Start ()
	{
		// Looked up once, so a "Player" tagged object must exist when this Start runs.
		Target = GameObject.FindGameObjectWithTag ("Player").transform;
	}

	void Update ()
	{
		if (playercontroller.instance.Playerdie == false)
		{
			Distance = Vector3.Distance (Target.position, transform.position);

			if (Distance <= AttackDistance)
			{
				AttackOnPlayer ();
			}

			if (Distance <= LookingPlayer)
			{
				LookPlayer ();
			} else
			{
				// Spins about its own up axis at 80 degrees per second, independent of
				// rotationSpeed.
				gameObject.transform.Rotate (Vector3.up * 80 * Time.deltaTime);
			}
		} else
		{
			muzzlejet.SetActive (false);
			Turret.SetActive (false);
		}
	}

	public void LookPlayer ()
	{
		if (playercontroller.instance.Playerdie == false)
		{
			// The aim point is targetEyeHeight along the player's up axis. Zeroing y below keeps
			// the turret turning only about the vertical axis.
			lastVisibleTargetPosition = Target.position + Target.up * targetEyeHeight;

			direction = lastVisibleTargetPosition - transform.position;
			direction.y = 0;

			// Each frame closes a fraction rotationSpeed*deltaTime of the remaining angle. For
			// example, rotationSpeed 5 at 60 fps closes about 8% per frame, so turning slows near
			// the target.
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction), rotationSpeed * Time.deltaTime);
			// Clears any pitch or roll the slerp introduced, keeping only the yaw.
			transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
		}
	}

	public void AttackOnPlayer ()
	{
		if (playercontroller.instance.Playerdie == false)
		{
			lastVisibleTargetPosition = Target.position + Target.up * targetEyeHeight;

			direction = lastVisibleTargetPosition - transform.position;
			direction.y = 0;

			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction), rotationSpeed * Time.deltaTime);
			transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);


			//Find where my target is
			RaycastHit hit;
			// Aims at the player's pivot rather than the eye point. The ray origin is raised by
			// Fire_heigh.
			Vector3 rayDirection = Target.position - transform.position;



			if (Physics.Raycast (transform.position + Vector3.up * Fire_heigh, rayDirection, out hit))
			{
				// Debug my way to target

				Debug.DrawRay (transform.position+ Vector3.up*Fire_heigh, rayDirection);


				if (hit.transform.gameObject.tag == "Player")
				{
					// Does Player_Healthnum damage a second while the player is hit, plus another
					// 0.1 after 0.1 seconds from BulletShoot.
					Invoke ("BulletShoot", 0.1f);
					muzzlejet.SetActive (true);
					Turret.SetActive (true);
					Turret.transform.LookAt (Target);
					playercontroller.instance.Damage (Player_Healthnum * Time.deltaTime);
				} else
				{
					muzzlejet.SetActive (false);
					Turret.SetActive (false);
				}
			}
		}
	}


	/// <summary>
	/// CancelInvoke clears every pending Invoke on this script. The Invoke is issued again on each
	/// frame the player is hit, so this fires repeatedly while hits continue.
	/// </summary>
	void BulletShoot ()
	{
		playercontroller.instance.Damage (0.1f);
		SoundPlay ();
		CancelInvoke ();
	}

	IEnumerator flashthemuzzle ()
	{
		muzzlejet.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		muzzlejet.SetActive (false);
	}


	void SoundPlay ()
	{
		GunFire.clip = fireSound;
		GunFire.PlayOneShot (fireSound, 1f);
		muzzlejet.SetActive (false);
	}
}
