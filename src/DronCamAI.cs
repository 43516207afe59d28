/*
 * Flies this object through the tagged waypoint group as a drone camera, then hands control back
 * to the player camera. Enabling it resets the flight state, places it at height 20 above the
 * player and turns the player camera off. Update then steers it from waypoint to waypoint through
 * a CharacterController. Reaching the end of the list, or Skip, runs the same shutdown: the fade
 * image comes up, DronFly plays its off animation, and one second later this object deactivates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DronCamAI : MonoBehaviour {
	public GameObject Blackimage;
	public GameObject PlayerCam;
	public GameObject SkipButton;
	public GameObject GamePlaySound;

    public Transform Player;

    public CharacterController jeep;

    public Cam_waypoints waypoint_Group;

    private Transform currentWaypoint;

    [HideInInspector]
    Vector3 waypointPosition;

    [HideInInspector]
    private Vector3 lastVisibleTargetPosition;

    [HideInInspector]
    Vector3 direction;

    [HideInInspector]
    Vector3 moveDirection;

    public float dampingLook;
    public float speed;
    public float rotationSpeed;

    int waypointNumber = 0;
    private bool Loop = false;
    /// <summary>
    /// Set once the flight has ended or been skipped, this stops waypoint advancing, steering and a
    /// second shutdown until OnEnable clears it.
    /// </summary>
    private bool onetime = false;

    Color fadeColor;
    private float fadeAlpha;

    public Image BlackScreen;
    AudioSource MyGamePlaySound;

    private void OnEnable()
    {
        waypointNumber = 0;
        fadeAlpha = 0;
        Loop = false;
        onetime = false;
        SkipButton.SetActive(true);
        this.gameObject.transform.position = new Vector3(Player.position.x, 20.0f, Player.position.z);
        PlayerCam.GetComponent<Camera>().enabled = false;
        MyGamePlaySound = GamePlaySound.GetComponent<AudioSource>();
        MyGamePlaySound.volume = 0.2f;
    }

	public static DronCamAI instance;

	void Start () {
		instance = this;
		waypoint_Group = GameObject.FindGameObjectWithTag ("waypoint").GetComponent<Cam_waypoints> ();
	}
	
	// Update is called once per frame
	void Update () {
		if(Loop && fadeAlpha<=1)
		{
			fadeAlpha += Time.deltaTime;
			// fadeColor keeps its default zero RGB, so only alpha changes. Adding deltaTime
			// reaches 1 after about one second at any frame rate, which matches the one-second
			// wait in ObjectOff.
			fadeColor.a = fadeAlpha;
			BlackScreen.color = fadeColor;
		}
		if (Loop && fadeAlpha>=1) {
			Blackimage.SetActive (false);
			Loop = false;
		}

        currentWaypoint = waypoint_Group.wayPoints[waypointNumber];
        waypointPosition = currentWaypoint.position;
        waypointPosition.y = this.transform.position.y;
        moveDirection = waypointPosition - this.transform.position;
        // Within 0.8 units the next waypoint becomes the target, until the flight has ended.
        if (moveDirection.magnitude < 0.8f && !onetime)
        {
            waypointNumber++;
            currentWaypoint = waypoint_Group.wayPoints[waypointNumber];
        }

        // The flight stops as soon as the index reaches counter minus one, so that waypoint is
        // never flown to. With counter 5, waypoints 0 to 3 are visited, and the shutdown fires in
        // the frame that index 4 becomes the target.
        if (waypointNumber == Cam_waypoints.instance.counter - 1 && !onetime)
        {
			Blackimage.SetActive (true);
			SkipButton.SetActive (false);
            this.gameObject.transform.position = new Vector3(Player.position.x, 20.0f, Player.position.z);
			DronFly.instance.DronOffAnimatonPlay ();
			Loop = true;
			onetime = true;
            StartCoroutine(ObjectOff());
        }

        if (!onetime)
        {
        // Steering aims at the waypoint offset by its up vector, while arrival is tested against
        // the waypoint itself.
        lastVisibleTargetPosition = currentWaypoint.position + currentWaypoint.up;

        direction = lastVisibleTargetPosition - this.transform.position;
        direction.y = 0;
        // The Slerp fraction is rotationSpeed times deltaTime times 4, so with rotationSpeed 0.5
        // at 50 fps it covers 4% of the remaining turn each frame. The next line keeps only the
        // yaw.
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime * 4);
        this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, 0);

        jeep.Move(direction.normalized * speed * Time.deltaTime);
        }
    }

    public void Skip()
    {
		Blackimage.SetActive (true);
		SkipButton.SetActive (false);
		MyGamePlaySound.volume = 0.5f;
		this.gameObject.transform.position = new Vector3 (Player.position.x, 20.0f, Player.position.z);
		DronFly.instance.DronOffAnimatonPlay ();
		Loop = true;
		onetime = true;
		StartCoroutine (ObjectOff ());
    }

	IEnumerator ObjectOff()
	{
		MyGamePlaySound.volume = 0.5f;
		yield return new WaitForSeconds (1.0f);
		PlayerCam.GetComponent<Camera>().enabled = true;
		this.gameObject.SetActive(false);
	}
}
