/*
 * Clears the persistent ad object by first destroying its banner, then the object itself, and then
 * loads scene 0.
 */
using UnityEngine;

public class Loading2 : MonoBehaviour 
{

	void Start ()
	{
        
        GameObject ad = GameObject.FindGameObjectWithTag("Ads");
        BannerAd ba = ad.GetComponent<BannerAd>();
        ba.DestroyAd2();
        DestroyObject(GameObject.FindGameObjectWithTag("Ads"));
	    Application.LoadLevel(0);
	}
	
	
	void Update () 
    {
	    
	}
}
