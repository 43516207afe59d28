/*
 * Runs the timed switch between gameplay and the drone camera with Invoke delays.
 * DronOnAnimatonPlay acts only when the tutorial's SwitchweaponBool is set. It hides the gameplay
 * object at once, hides the gun at 0.5 s, brings up the fade image at 3.0 s and activates DronCam
 * at 4.0 s. DronOffAnimatonPlay restores the gun and gameplay after 4.5 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class DronFly : MonoBehaviour {

    [HideInInspector]
    public bool HideGun;

    [HideInInspector]
    public GameObject playerGun;

    public GameObject DronOn;
    public GameObject DronCam;
    public GameObject DronOFF;
	public GameObject Blackimage;
	public GameObject GamePlay;
	[HideInInspector]
	public bool screen;

	public static DronFly instance;
	public Image BlackScreen;
	Color fadeColor;
	float fadeAlpha;

	// Use this for initialization
	void Start () {
		instance = this;
        HideGun = false;
		fadeAlpha = 0;
    }
	
	// Update is called once per frame
	void Update () {
		// fadeAlpha is reset after each fade so a later blackScreenOn fades again.
		if(screen && fadeAlpha<=1)
		{
			// The fade starts at 3.0 s and lasts about one second, so it ends near 4.0 s, when
			// Dron_CamOn runs.
			fadeAlpha += Time.deltaTime;
			fadeColor.a = fadeAlpha;
			BlackScreen.color = fadeColor;
		}
		if (screen && fadeAlpha >= 1) {
			Blackimage.SetActive (false);
			screen = false;
			fadeAlpha = 0f;
		}
	}

    public void DronOnAnimatonPlay()
    {
        if (Gametutorial.instance.SwitchweaponBool)
        {
            GamePlay.SetActive(false);
			HideGun = true;
            DronOn.SetActive(true);
            Gametutorial.instance.Zoom_Image();

            Invoke("Player_gunHide", 0.5f);
        }
    }

    public void DronOffAnimatonPlay()
    {
        DronOFF.SetActive(true);
        Invoke("Player_gunShow", 4.5f);
    }

    void Player_gunHide()
    {
		playerGun.SetActive (false);
        // CancelInvoke clears every pending Invoke on this component, so nothing queued earlier
        // fires during the sequence.
        CancelInvoke();
        Invoke("Dron_CamOn", 3.5f);
		Invoke ("blackScreenOn", 2.5f);
    }

    void Dron_CamOn()
    {
        DronCam.SetActive(true);
        DronOn.SetActive(false);
        CancelInvoke();
    }

    void Player_gunShow()
    {
        playerGun.SetActive(true);
        HideGun = false;
		GamePlay.SetActive (true);
        DronOFF.SetActive(false);
        CancelInvoke();
    }

	void blackScreenOn()
	{
		Blackimage.SetActive (true);
		screen = true;
	}

	void blackScreenOff()
	{
	}
}
