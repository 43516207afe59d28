/*
 * Opens a pair of gates once. When a Player-tagged collider enters this trigger in level 1 and the
 * trigger is within 10 units of the left gate, it enables both gate Animators and the right gate's
 * AudioSource, then deactivates itself.
 */
using UnityEngine;

public class DoorOpen : MonoBehaviour {

    public GameObject LeftGate, RightGate;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter(Collider otherObject)
    {
        float dist = Vector3.Distance(LeftGate.transform.position, gameObject.transform.position);
        if (otherObject.transform.tag == "Player" && PlayerPrefs.GetInt("LevelNumber")==1 && dist < 10)
        {
            LeftGate.GetComponent<Animator>().enabled = true;
            RightGate.GetComponent<Animator>().enabled = true;
            RightGate.GetComponent<AudioSource>().enabled = true;
            gameObject.SetActive(false);
        }
    }
}
