/*
 * Drives the main menu by switching between three panels. Start shows only the main panel and
 * requests and shows a banner, and Escape switches to the exit panel. The buttons load scene 1,
 * quit after destroying the banner, or swap panels.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour 
{

	public GameObject mainScene;
    public GameObject controlsScene;
    public GameObject exitScene;
    public GameObject adsView;
    public BannerAd bannerAd;
	void Start () 
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		controlsScene.SetActive(false);
        exitScene.SetActive(false);
        bannerAd.RequestBanner();
        bannerAd.ShowBanner();
	}

     public void PlayButton()
    {
        Application.LoadLevel(1);
    }

    public void QuitButton()
    {
        bannerAd.DestroyAd2();
        Application.Quit();
    }

    public void ControlsButton()
    {
        mainScene.SetActive(false);
        exitScene.SetActive(false);
        controlsScene.SetActive(true);
    }

    public void ExitButton()
    {
        mainScene.SetActive(true);
        exitScene.SetActive(false);
        controlsScene.SetActive(false);
    }

     void Update () 
    {
		// This is checked every frame, so pressing Escape from any panel, including controls,
		// lands on the exit panel.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			mainScene.SetActive(false);
			exitScene.SetActive(true);
			controlsScene.SetActive(false);
		}
	}


}
