/*
 * Shows which of thirteen level objectives are complete, each by comparing a saved PlayerPrefs
 * count with the target count on GamePlayManagar.instance. OnEnable runs on every enable and sets
 * each toggle on only when the two counts are equal, so a count above the target reads as not
 * done. Start, which runs once, hides the matching entry of image for each objective already
 * complete. An unset key reads 0, so an objective whose target is 0 counts as complete from the
 * start.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckObjective_Complete : MonoBehaviour {
    /// <summary>
    /// Toggle states are recomputed in OnEnable, so each time the panel is shown they reflect the
    /// saved counts at that moment.
    /// </summary>
    public Toggle SecurtyCamera_Counter;
    public Toggle Boxexplosion_Counter;
    public Toggle Turretexplosion_Counter;
    public Toggle AmmoBox_Counter;
    public Toggle BackPack_Counter;
    public Toggle Bottle_Counter;
    public Toggle Conserv_Counter;
    public Toggle Jerry_Counter;
    public Toggle Mag_Counter;
    public Toggle Medkit_Counter;
    public Toggle Pulser_Counter;
    public Toggle Silencer_Counter;
    public Toggle PPH_V1_Counter;


    /// <summary>
    /// Needs at least 13 entries; Start indexes them 0 to 12 in the same order as the toggles.
    /// </summary>
    public GameObject[] image;

    /// <summary>
    /// Guards the image hiding in Start so it happens once per component.
    /// </summary>
    bool oneTime;
    void OnEnable()
    {
        // Key names do not match the field names: cam_explosion is the security camera count,
        // explosion the box count and turret_explosion the turret count.
        if (PlayerPrefs.GetInt("cam_explosion") == GamePlayManagar.instance.SecurtyCamera_Counter)
        {
         
            SecurtyCamera_Counter.isOn = true;
        }
        else
        {
            SecurtyCamera_Counter.isOn = false;
        }
        if (PlayerPrefs.GetInt("explosion") == GamePlayManagar.instance.Boxexplosion_Counter)
        {
            Boxexplosion_Counter.isOn = true;
        }
        else
        {
            Boxexplosion_Counter.isOn = false;
        }
        if (PlayerPrefs.GetInt("turret_explosion") == GamePlayManagar.instance.Turretexplosion_Counter)
        {
            Turretexplosion_Counter.isOn = true;
        }
        else
        {
            Turretexplosion_Counter.isOn = false;
        }
        // Example: with a target of 3, a saved AmmoBox of 3 turns the toggle on, while 2 or 4
        // turns it off.
        if (PlayerPrefs.GetInt("AmmoBox") == GamePlayManagar.instance.AmmoBox_Counter)
        {
            AmmoBox_Counter.isOn = true;
        }
        else
        {
            AmmoBox_Counter.isOn = false;
        }
        if (PlayerPrefs.GetInt("BackPack") == GamePlayManagar.instance.BackPack_Counter)
        {
           BackPack_Counter.isOn = true;
        }
        else
        {
            BackPack_Counter.isOn = false;
        }
        if (PlayerPrefs.GetInt("Bottle") == GamePlayManagar.instance.Bottle_Counter)
        {
      
            Bottle_Counter.isOn = true;
        }
        else
        {
            Bottle_Counter.isOn = false;
        }
        // PlayerPrefs keys are case-sensitive, so conserv, medkit and pulser must be saved with
        // exactly this lowercase spelling.
        if (PlayerPrefs.GetInt("conserv") == GamePlayManagar.instance.Conserv_Counter)
        {
            Conserv_Counter.isOn = true;
        }
        else
        {
            Conserv_Counter.isOn = false;
        }
        if (PlayerPrefs.GetInt("Jerry") == GamePlayManagar.instance.Jerry_Counter)
        {
            Jerry_Counter.isOn = true;
        }
        else
        {
            Jerry_Counter.isOn = false;
        }
        if (PlayerPrefs.GetInt("Mag") == GamePlayManagar.instance.Mag_Counter)
        {
            Mag_Counter.isOn = true;
        }
        else
        {
            Mag_Counter.isOn = false;
        }
        if (PlayerPrefs.GetInt("medkit") == GamePlayManagar.instance.Medkit_Counter)
        {
            Medkit_Counter.isOn = true;
        }
        else
        {
            Medkit_Counter.isOn = false;
        }
        if (PlayerPrefs.GetInt("pulser") == GamePlayManagar.instance.Pulser_Counter)
        {
            Pulser_Counter.isOn = true;
        }
        else
        {
            Pulser_Counter.isOn = false;
        }
        if (PlayerPrefs.GetInt("Silencer") == GamePlayManagar.instance.Silencer_Counter)
        {
            Silencer_Counter.isOn = true;
        }
        else
        {
            Silencer_Counter.isOn = false;
        }
        if (PlayerPrefs.GetInt("PPH_V1") == GamePlayManagar.instance.PPH_V1_Counter)
        {
            PPH_V1_Counter.isOn = true;
        }
        else
        {
            PPH_V1_Counter.isOn = false;
        }

    }
    /// <summary>
    /// Only hides images and never reactivates one; as Start it runs once, so later count changes
    /// do not show here.
    /// </summary>
    private void Start()
    {
        if (!oneTime)
        {
            if (PlayerPrefs.GetInt("cam_explosion") == GamePlayManagar.instance.SecurtyCamera_Counter)
            {

                image[0].SetActive(false);
            }
            if (PlayerPrefs.GetInt("explosion") == GamePlayManagar.instance.Boxexplosion_Counter)
            {
                image[1].SetActive(false);
            }
            if (PlayerPrefs.GetInt("turret_explosion") == GamePlayManagar.instance.Turretexplosion_Counter)
            {
                image[2].SetActive(false);
            }
            if (PlayerPrefs.GetInt("AmmoBox") == GamePlayManagar.instance.AmmoBox_Counter)
            {
                image[3].SetActive(false);
            }
            if (PlayerPrefs.GetInt("BackPack") == GamePlayManagar.instance.BackPack_Counter)
            {
                image[4].SetActive(false);
            }
            if (PlayerPrefs.GetInt("Bottle") == GamePlayManagar.instance.Bottle_Counter)
            {

                image[5].SetActive(false);
            }
            if (PlayerPrefs.GetInt("conserv") == GamePlayManagar.instance.Conserv_Counter)
            {
                image[6].SetActive(false);
            }
            if (PlayerPrefs.GetInt("Jerry") == GamePlayManagar.instance.Jerry_Counter)
            {
                image[7].SetActive(false);
            }
            if (PlayerPrefs.GetInt("Mag") == GamePlayManagar.instance.Mag_Counter)
            {
                image[8].SetActive(false);
            }
            if (PlayerPrefs.GetInt("medkit") == GamePlayManagar.instance.Medkit_Counter)
            {
                image[9].SetActive(false);
            }
            if (PlayerPrefs.GetInt("pulser") == GamePlayManagar.instance.Pulser_Counter)
            {
                image[10].SetActive(false);
            }
            if (PlayerPrefs.GetInt("Silencer") == GamePlayManagar.instance.Silencer_Counter)
            {
                image[11].SetActive(false);
            }
            if (PlayerPrefs.GetInt("PPH_V1") == GamePlayManagar.instance.PPH_V1_Counter)
            {
                image[12].SetActive(false);
            }
        }
        oneTime = true;
    }
}
