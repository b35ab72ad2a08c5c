/*
 * Shows a loading screen for the level picked earlier. It reads levelClicked from the object
 * tagged SelectedLevel, activates only the matching one of seven enemy objects, waits three
 * seconds, then loads that level's fight scene. It also destroys the SelectedLevel and Music
 * objects so they do not follow into the fight.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour 
{

	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
	public GameObject Enemy5;
	public GameObject Enemy6;
	public GameObject Enemy7;

	void Awake()
	{
      // The coroutine is started in Awake, so its first part, which reads levelClicked, runs
      // before Start destroys the SelectedLevel object; only the wait and the scene load happen
      // later.
      StartCoroutine(LoadingTime());
	}

	void Start () 
	{
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The level choice was already copied out in Awake, so destroying this object does not
        // change which scene the coroutine loads.
        DestroyObject(GameObject.FindGameObjectWithTag("SelectedLevel"));
        DestroyObject(GameObject.FindGameObjectWithTag("Music"));
    }

     public IEnumerator LoadingTime()
     {
        // This needs an object tagged SelectedLevel that carries a SelectLevel component; there is
        // no fallback if either is absent.
        GameObject level = GameObject.FindGameObjectWithTag("SelectedLevel");
        SelectLevel ls = level.GetComponent<SelectLevel>();
        // Level numbers map to scene indices: 1 to scene 3, 2 to 6, 3 to 7, 4 to 8, 5 to 9, 6 to
        // 10, and 7 to 11. A levelClicked outside 1 to 7 activates nothing and loads no scene, so
        // this screen stays up.
        if (ls.levelClicked == 1)
        {
            Enemy1.SetActive(true);
            Enemy2.SetActive(false);
            Enemy3.SetActive(false);
            Enemy4.SetActive(false);
            Enemy5.SetActive(false);
            Enemy6.SetActive(false);
            Enemy7.SetActive(false);

            // Each branch yields before loading, so the chosen enemy stays on screen for three
            // seconds of scaled time.
            yield return new WaitForSeconds(3);
            Application.LoadLevel(3);
        }
        if (ls.levelClicked == 2)
        {
            Enemy1.SetActive(false);
            Enemy2.SetActive(true);
            Enemy3.SetActive(false);
            Enemy4.SetActive(false);
            Enemy5.SetActive(false);
            Enemy6.SetActive(false);
            Enemy7.SetActive(false);

            yield return new WaitForSeconds(3);
            Application.LoadLevel(6);
        }
        if (ls.levelClicked == 3)
        {
            Enemy1.SetActive(false);
            Enemy2.SetActive(false);
            Enemy3.SetActive(true);
            Enemy4.SetActive(false);
            Enemy5.SetActive(false);
            Enemy6.SetActive(false);
            Enemy7.SetActive(false);

            yield return new WaitForSeconds(3);
            Application.LoadLevel(7);
        }
        if (ls.levelClicked == 4)
        {
            Enemy1.SetActive(false);
            Enemy2.SetActive(false);
            Enemy3.SetActive(false);
            Enemy4.SetActive(true);
            Enemy5.SetActive(false);
            Enemy6.SetActive(false);
            Enemy7.SetActive(false);

            yield return new WaitForSeconds(3);
            Application.LoadLevel(8);
        }
        if (ls.levelClicked == 5)
        {
            Enemy1.SetActive(false);
            Enemy2.SetActive(false);
            Enemy3.SetActive(false);
            Enemy4.SetActive(false);
            Enemy5.SetActive(true);
            Enemy6.SetActive(false);
            Enemy7.SetActive(false);

            yield return new WaitForSeconds(3);
            Application.LoadLevel(9);
        }
        if (ls.levelClicked == 6)
        {
            Enemy1.SetActive(false);
            Enemy2.SetActive(false);
            Enemy3.SetActive(false);
            Enemy4.SetActive(false);
            Enemy5.SetActive(false);
            Enemy6.SetActive(true);
            Enemy7.SetActive(false);

            yield return new WaitForSeconds(3);
            Application.LoadLevel(10);
        }
        if (ls.levelClicked == 7)
        {
            Enemy1.SetActive(false);
            Enemy2.SetActive(false);
            Enemy3.SetActive(false);
            Enemy4.SetActive(false);
            Enemy5.SetActive(false);
            Enemy6.SetActive(false);
            Enemy7.SetActive(true);

            yield return new WaitForSeconds(3);
            Application.LoadLevel(11);
        }
     }

	void Update ()
	{
	
	}
}
