/*
 * Offers a gun for purchase in a popup. Start scans guns 0 to 11 and shows the popup with the
 * sprite of the last gun that the saved coins and cash can both pay for and that is not yet owned.
 * BuyGuns_Function checks the price again, deducts both currencies and saves the gunGet flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyGunsGamePlay : MonoBehaviour {

    public GameObject BuyImage;
    public GameObject BuyGunPoP;

    public Sprite[] BuyGunsSprite;
    Image Buyimage;

    int GunNumber;
	// Use this for initialization
	void Start () {
        GunNumber = 0;
        Buyimage = BuyImage.GetComponent<Image>();
        // Reads prices from MainMenu.instance, so that object must exist with at least 12 entries
        // in Price and Cash.
        for (int i = 0; i < 12; i++)
        {
            if (PlayerPrefs.GetInt("GameCoins") >= MainMenu.instance.Price[i] && PlayerPrefs.GetInt("GameCash") >= MainMenu.instance.Cash[i] && PlayerPrefs.GetString("gunGet" + i) != "true")
            {
                BuyGunPoP.SetActive(true);
                Buyimage.sprite = BuyGunsSprite[i];
                GunNumber = i;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void BuyGuns_Function()
    {
        if (PlayerPrefs.GetInt("GameCoins") >= MainMenu.instance.Price[GunNumber] && PlayerPrefs.GetInt("GameCash") >= MainMenu.instance.Cash[GunNumber])
        {
            PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") - MainMenu.instance.Price[GunNumber]);
            PlayerPrefs.SetInt("GameCash", PlayerPrefs.GetInt("GameCash") - MainMenu.instance.Cash[GunNumber]);
            PlayerPrefs.SetString("gunGet" + GunNumber, "true");
            Close();
        }
    }
    public void Close()
    {
        BuyGunPoP.SetActive(false);
    }
}
