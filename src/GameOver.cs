/*
 * Runs the game-over screen. On start it keeps the display awake and shows an ad, and it refreshes
 * the points label every frame. Each button destroys the ad before it either reloads this fight or
 * loads scene 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour 
{

    public GameObject gameOverScene;
    public Points points;
    public Text pointsText;
    public Ads ads;
	
	void Start () 
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        ads.ShowAd();
	}

    public void RestartButton()
    {
        gameOverScene.SetActive(false);
        ads.DestroyAd();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void QuitButton()
    {
        ads.DestroyAd();
        Application.LoadLevel(5);
    }
	
	void Update () 
    {
        pointsText.text = "Points  " + points.playerPoints;    
	}
}
