/*
 * Shows the banner from the object tagged Ads, then immediately loads scene 1.
 */
using UnityEngine;

public class Loading3 : MonoBehaviour 
{

	void Start ()
	{
	    GameObject ad = GameObject.FindGameObjectWithTag("Ads");
        BannerAd ba = ad.GetComponent<BannerAd>();
        ba.ShowBanner();
        Application.LoadLevel(1);
	}
	
	
	void Update () 
    {
	    
	}
}
