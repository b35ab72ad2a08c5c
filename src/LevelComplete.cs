/*
 * Runs the level-complete screen. On start it records the next unlocked level in PlayerPrefs,
 * based on the index of the scene just finished, and it refreshes the points label every frame.
 * Each button destroys the ad before loading another scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour 
{

    public GameObject levelCompleteScene;
    public AudioClip button;
    public Points points;
    public Text pointsText;
    public Ads ads;
	
	void Start () 
    {
        // Each fight scene maps to the level it unlocks: 3 to 2, 6 to 3, 7 to 4, 8 to 5, 9 to 6,
        // and 10 to 7. The key is written, and the ad shown, only when the stored value is not
        // already higher. For example, finishing scene 6 with UnlockedLevel at 5 changes nothing
        // and shows no ad. A missing key reads as 0, so the first win writes. Any other scene
        // index does neither.
        if (Application.loadedLevel == 3)
        {
            if (PlayerPrefs.GetInt("UnlockedLevel") <= 2)
            {
                PlayerPrefs.SetInt("UnlockedLevel", 2);
                ads.ShowAd();
            }

        }
        else if (Application.loadedLevel == 6)
        {
            if (PlayerPrefs.GetInt("UnlockedLevel") <= 3)
            {
                PlayerPrefs.SetInt("UnlockedLevel", 3);
                ads.ShowAd();
            }
        }
        else if (Application.loadedLevel == 7)
        {
            if (PlayerPrefs.GetInt("UnlockedLevel") <= 4)
            {
                PlayerPrefs.SetInt("UnlockedLevel", 4);
                ads.ShowAd();
            }
        }
        else if (Application.loadedLevel == 8)
        {
            if (PlayerPrefs.GetInt("UnlockedLevel") <= 5)
            {
                PlayerPrefs.SetInt("UnlockedLevel", 5);
                ads.ShowAd();
            }
        }
        else if (Application.loadedLevel == 9)
        {
            if (PlayerPrefs.GetInt("UnlockedLevel") <= 6)
            {
                PlayerPrefs.SetInt("UnlockedLevel", 6);
                ads.ShowAd();
            }
        }
        else if (Application.loadedLevel == 10)
        {
            if (PlayerPrefs.GetInt("UnlockedLevel") <= 7)
            {
                PlayerPrefs.SetInt("UnlockedLevel", 7);
                ads.ShowAd();
            }
        }
	}

    public void ExitButton()
    {
        ads.DestroyAd();
        Application.LoadLevel(4);
    }

    public void RetryButton()
    {
        levelCompleteScene.SetActive(false);
        ads.DestroyAd();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void LevelsButton()
    {
        ads.DestroyAd();
        Application.LoadLevel(5);
    }

	void Update () 
    {
        pointsText.text = "Points  " + points.playerPoints;
	}
}
