using UnityEngine;

/// <summary>
/// Turns this object to face the nearest object tagged "Enemy" found at start.
/// </summary>
public class LookEnemy : MonoBehaviour
{
		public Transform[] Enemies;
		GameObject[] enemyObjects;
		float rotationSpeed;
		Vector3 directionToTarget;
		// Use this for initialization
		void Start ()
		{
				rotationSpeed = 100;
				// Enemies is filled once; enemies spawned later are never targeted, and destroyed
				// ones are skipped.
				Enemies = new Transform[GameObject.FindGameObjectsWithTag ("Enemy").Length];
				for (int i = 0; i < GameObject.FindGameObjectsWithTag ("Enemy").Length; i++) {
						enemyObjects = GameObject.FindGameObjectsWithTag ("Enemy");
						Enemies [i] = enemyObjects [i].transform;

				}
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Returns null when no enemy is left.
				Transform closestEnemy = GetClosestEnemy (Enemies, transform);
				if (closestEnemy == null)
						return;
				transform.LookAt (closestEnemy);
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (closestEnemy.position - transform.position), (rotationSpeed * Time.deltaTime) * 8);

		}

		/// <summary>
		/// Squared distances avoid a square root per enemy and keep the same order; distances 3 and
		/// 4 compare as 9 and 16.
		/// </summary>
		Transform GetClosestEnemy (Transform[] enemies, Transform fromThis)
		{
				Transform bestTarget = null;
				float closestDistanceSqr = Mathf.Infinity;
				Vector3 currentPosition = fromThis.position;
				foreach (Transform potentialTarget in enemies) {
						if (potentialTarget == null)
								continue;
						directionToTarget = potentialTarget.position - currentPosition;
						float dSqrToTarget = directionToTarget.sqrMagnitude;
						if (dSqrToTarget < closestDistanceSqr) {
								closestDistanceSqr = dSqrToTarget;
								bestTarget = potentialTarget;
						}
				}
				return bestTarget;
		}
}
