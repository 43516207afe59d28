/*
 * Counts a picked-up item in PlayerPrefs and removes it from the scene. PickUp matches the
 * object's tag against a fixed set of tags, adds one to the saved count for that item, and then
 * deactivates the object whatever its tag.
 */
using UnityEngine;

public class PickingObject : MonoBehaviour
{
		[HideInInspector]
		public 	float life=1.2f;
		
		// Use this for initialization
		void Start ()
		{
				
		}

		// Update is called once per frame
		void Update ()
		{
	
		}

		public void PickUp ()
		{

		// Counts start at zero, since GetInt returns 0 for a missing key.
		if(gameObject.tag=="AmmoBox")
		{
			PlayerPrefs.SetInt("AmmoBox",PlayerPrefs.GetInt("AmmoBox")+1);

		}
		if(gameObject.tag=="BackPack")
		{
			PlayerPrefs.SetInt("BackPack",PlayerPrefs.GetInt("BackPack")+1);
			
		}
		if(gameObject.tag=="Bottle")
		{
			PlayerPrefs.SetInt("Bottle",PlayerPrefs.GetInt("Bottle")+1);
			
		}
		if(gameObject.tag=="conserv")
		{
			PlayerPrefs.SetInt("conserv",PlayerPrefs.GetInt("conserv")+1);
			
		}
		if(gameObject.tag=="Jerry")
		{
			PlayerPrefs.SetInt("Jerry",PlayerPrefs.GetInt("Jerry")+1);
			
		}
		if(gameObject.tag=="Mag")
		{
			PlayerPrefs.SetInt("Mag",PlayerPrefs.GetInt("Mag")+1);
			
		}
		if(gameObject.tag=="medkit")
		{
			PlayerPrefs.SetInt("medkit",PlayerPrefs.GetInt("medkit")+1);
			
		}
		if(gameObject.tag=="pulser")
		{
			PlayerPrefs.SetInt("pulser",PlayerPrefs.GetInt("pulser")+1);
			
		}
		if(gameObject.tag=="Silencer")
		{
			PlayerPrefs.SetInt("Silencer",PlayerPrefs.GetInt("Silencer")+1);
			
		}
		// The PPH_V tag is counted under the key PPH_V1, not under the tag's own name.
		if(gameObject.tag=="PPH_V")
		{
			PlayerPrefs.SetInt("PPH_V1",PlayerPrefs.GetInt("PPH_V1")+1);
			
		}
		// Runs even when no tag matched, so an untagged object is hidden without being counted.
		this.gameObject.SetActive(false);
	}
		
}
