using UnityEngine;

public class GunAI_2 : MonoBehaviour
{

		Transform Target;

		// Use this for initialization
		void Start ()
		{	
			
				// Needs exactly one object tagged "Player" in the scene at start; otherwise this
				// call throws.
				Target = GameObject.FindGameObjectWithTag ("Player").transform;
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Aiming stops once the player dies, so the turret holds its last facing.
				if (!playercontroller.instance.Playerdie) {
						transform.LookAt (Target);
				}
		}
}
