/*
 * Slides this object toward one of 15 markers taken from the level object's children. Start picks
 * the marker, Update moves toward it at speed units per second, and changePostion retargets it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageMove : MonoBehaviour {
    public GameObject level;
    /// <summary>
    /// Static, so it keeps its value across scene loads; the first advance goes from 0 to 1.
    /// </summary>
    static int PictureNumber;
	public Transform [] Mybutton ;
	Vector3 targetPoint ;
	Vector3 Pos ;
	public float speed ;
	float sensitivity=6;
	// Use this for initialization
	void Start () {
        // Fills existing slots, so Mybutton must already hold at least 15 entries.
        for (int i = 0; i < 15; i++)
        {
            Mybutton[i] = level.transform.GetChild(i);
        }
        if (PlayerPrefs.GetString("NextImage") == "true")
        {
            PictureNumber++;
            // Only pictures 0 to 14 exist, so after the last one it wraps to the first.
            if (PictureNumber > 14)
            {
                PictureNumber = 0;
            }
            targetPoint = Mybutton[PictureNumber].position;
            PlayerPrefs.SetString("NextImage", "false");
        }
        else
        {
            targetPoint = Mybutton[0].position;
        }

	}
	
	void Update () {
		transform.position= Vector3.MoveTowards(transform.position,targetPoint,speed*Time.deltaTime); 
	}

	public void changePostion(int num){

		// num is 1-based: changePostion(3) targets Mybutton[2].
		targetPoint=Mybutton[num-1].position;


	}
}
