/*
 * Level-select menu whose object survives scene loads, so levelClicked carries the chosen level
 * into scene 2, which every level button loads. Each button for level N acts only when
 * levelUnlocked is at least N, and it hides the banner on the Ads-tagged object first. Every
 * frame, Update redraws the lock icons through Levels and sets levelUnlocked from the saved
 * UnlockedLevel preference. Escape destroys the banner and returns to scene 0.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class SelectLevel : MonoBehaviour {

    public int levelClicked;
    /// <summary>
    /// Highest playable level, starting at 1; Level1Button needs no check against it.
    /// </summary>
    public int levelUnlocked = 1;
    public GameObject buttonLock2;
    public GameObject buttonLock3;
    public GameObject buttonLock4;
    public GameObject buttonLock5;
    public GameObject buttonLock6;
    public GameObject buttonLock7;

	// Use this for initialization
	
   void Start () {
	
		// Keeps this object alive when a level scene loads, so the chosen level can still be read
		// there.
		DontDestroyOnLoad (this);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		levelClicked = 0;
	}

/// <summary>
/// Level 1 needs no unlock; the banner is hidden before loading scene 2, the scene every level
/// shares.
/// </summary>
public void Level1Button()

    {
	GameObject ad = GameObject.FindGameObjectWithTag("Ads");
	BannerAd bannerAd = ad.GetComponent<BannerAd>();
	levelClicked = 1;
	bannerAd.HideBanner();
	Application.LoadLevel(2);
	}
	public void Level2Button()
	
	{
		// Every level button follows this pattern: with levelUnlocked at 1 this does nothing, and
		// from 2 on it records levelClicked and loads scene 2.
		if (levelUnlocked <= 1) {
		}
		
		else {	
	GameObject ad = GameObject.FindGameObjectWithTag("Ads");
	BannerAd bannerAd = ad.GetComponent<BannerAd>();
	levelClicked = 2;
	bannerAd.HideBanner();
	Application.LoadLevel(2);
	}
}
	
	public void Level3Button()
	
	{
		if (levelUnlocked <= 2) {
		}
		
		else {	
	GameObject ad = GameObject.FindGameObjectWithTag("Ads");
	BannerAd bannerAd = ad.GetComponent<BannerAd>();
	levelClicked = 3;
			bannerAd.HideBanner();
	Application.LoadLevel(2);
	}
	}

	public void Level4Button()
	
	{
		if (levelUnlocked <= 3) {
		}
		
		else {	
	GameObject ad = GameObject.FindGameObjectWithTag("Ads");
	BannerAd bannerAd = ad.GetComponent<BannerAd>();
	levelClicked = 4;
			bannerAd.HideBanner();
	Application.LoadLevel(2);
	}
	}
	
	public void Level5Button()
	
	{
		if (levelUnlocked <= 4) {
		}
		
		else {	
	GameObject ad = GameObject.FindGameObjectWithTag("Ads");
	BannerAd bannerAd = ad.GetComponent<BannerAd>();
	levelClicked = 5;
			bannerAd.HideBanner();
	Application.LoadLevel(2);
	}
}
	
	public void Level6Button()
	
	{
		if (levelUnlocked <= 5) {
		}
		
		else {	
	GameObject ad = GameObject.FindGameObjectWithTag("Ads");
	BannerAd bannerAd = ad.GetComponent<BannerAd>();
	levelClicked = 6;
			bannerAd.HideBanner();
	Application.LoadLevel(2);
	}
}
	
	public void Level7Button()
	
	{
		if (levelUnlocked <= 6) {
		}
		
		else {	
	GameObject ad = GameObject.FindGameObjectWithTag("Ads");
	BannerAd bannerAd = ad.GetComponent<BannerAd>();
	levelClicked = 7;
			bannerAd.HideBanner();
	Application.LoadLevel(2);
	}
}

/// <summary>
/// The blocks run in ascending order, and each later one overwrites the earlier ones, so the last
/// matching block wins. For example, a levelUnlocked of 4 hides locks 2 to 4 and shows locks 5 to
/// 7. Values below 1 change nothing, and values of 7 or more hide every lock.
/// </summary>
public void Levels()

		{
		if (levelUnlocked >=1)
			{
			buttonLock2.SetActive(true);
			buttonLock3.SetActive(true);
			buttonLock4.SetActive(true);
			buttonLock5.SetActive(true);
			buttonLock6.SetActive(true);
			buttonLock7.SetActive(true);

			}
			
			if (levelUnlocked >=2)
			{
			buttonLock2.SetActive(false);
			buttonLock3.SetActive(true);
			buttonLock4.SetActive(true);
			buttonLock5.SetActive(true);
			buttonLock6.SetActive(true);
			buttonLock7.SetActive(true);

			}
			
			if (levelUnlocked >=3)
			{
			buttonLock2.SetActive(false);
			buttonLock3.SetActive(false);
			buttonLock4.SetActive(true);
			buttonLock5.SetActive(true);
			buttonLock6.SetActive(true);
			buttonLock7.SetActive(true);

			}


			if (levelUnlocked >=4)
			{
			buttonLock2.SetActive(false);
			buttonLock3.SetActive(false);
			buttonLock4.SetActive(false);
			buttonLock5.SetActive(true);
			buttonLock6.SetActive(true);
			buttonLock7.SetActive(true);

			}

			
			if (levelUnlocked >=5)
			{
			buttonLock2.SetActive(false);
			buttonLock3.SetActive(false);
			buttonLock4.SetActive(false);
			buttonLock5.SetActive(false);
			buttonLock6.SetActive(true);
			buttonLock7.SetActive(true);

			}
			
			if (levelUnlocked >=6)
			{
			buttonLock2.SetActive(false);
			buttonLock3.SetActive(false);
			buttonLock4.SetActive(false);
			buttonLock5.SetActive(false);
			buttonLock6.SetActive(false);
			buttonLock7.SetActive(true);

			}

			if (levelUnlocked >=7)
			{
			buttonLock2.SetActive(false);
			buttonLock3.SetActive(false);
			buttonLock4.SetActive(false);
			buttonLock5.SetActive(false);
			buttonLock6.SetActive(false);
			buttonLock7.SetActive(false);

			}
			


		}
	
	// Update is called once per frame

	void Update() {

	// Escape destroys the banner and returns to scene 0; the SelectedLevel-tagged object is also
	// destroyed, because an object kept by DontDestroyOnLoad would otherwise outlive the load.
	if (Input.GetKeyDown(KeyCode.Escape)) {

			GameObject ad = GameObject.FindGameObjectWithTag("Ads");
			BannerAd bannerAd = ad.GetComponent<BannerAd>();

			bannerAd.DestroyAd2();
			Destroy(GameObject.FindGameObjectWithTag("Ads"));
			Application.LoadLevel(0);
			Destroy(GameObject.FindGameObjectWithTag("SelectedLevel"));
		}
															
			// The locks are drawn from the value held before this frame's preference read, so a
			// new unlock appears one frame later.
			Levels ();
			
				// GetInt returns 0 for a missing key, which leaves levelUnlocked unchanged.
				// Otherwise the checks step up to the saved value, capped at 10; for example, a
				// saved 12 gives 10.
				if(PlayerPrefs.GetInt("UnlockedLevel") >= 2)
				{
					levelUnlocked = 2;
				}
				if(PlayerPrefs.GetInt("UnlockedLevel") >= 3)
				{
					levelUnlocked = 3;
				}
				if(PlayerPrefs.GetInt("UnlockedLevel") >= 4)
				{
					levelUnlocked = 4;
				}
				if(PlayerPrefs.GetInt("UnlockedLevel") >= 5)
				{
					levelUnlocked = 5;
				}
				if(PlayerPrefs.GetInt("UnlockedLevel") >= 6)
				{
					levelUnlocked = 6;
				}
				if(PlayerPrefs.GetInt("UnlockedLevel") >= 7)
				{
					levelUnlocked = 7;
				}
				if(PlayerPrefs.GetInt("UnlockedLevel") >= 8)
				{
					levelUnlocked = 8;
				}
				if(PlayerPrefs.GetInt("UnlockedLevel") >= 9)
				{
					levelUnlocked = 9;
				}
				if(PlayerPrefs.GetInt("UnlockedLevel") >= 10)
				{
					levelUnlocked = 10;
				}
		}
		
}
