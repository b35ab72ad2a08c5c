/*
 * Drives a round-based match scene. Start hides the play objects and starts BeginRound, which
 * after a five-second ready pause shows the gamepad and rings the bell. Each frame, Update polls
 * the roundOver, isLevelComplete and isGameOver flags on the RoundControls script, and clears each
 * one once handled so its action runs a single time. After a round ends, ResumeRound starts
 * NextRound; once roundCount reaches 4, ShowDecision settles the level on points through
 * CheckPoints. Pausing sets Time.timeScale to 0, which also halts the WaitForSeconds delays.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SceneControls : MonoBehaviour
{
	public GameObject roundControls;
	public GameObject readyText;
	public GameObject roundObjects;
	public GameObject gamePad;
	public GameObject Enemy;
	public GameObject Player;
	public RoundControls roundControlsScript;
	public Points pointsScript;
	public EnemyControls enemyControls;

	public GameObject roundOver;
	public GameObject pauseScene;
	public GameObject eventSystem;

	public GameObject enemyCountdownText;
	public GameObject playerCountdownText;
	public GameObject gameOverScene;
	public GameObject levelCompleteScene;
	public Text countdownTimerText;
	public Text countdownTimerText2;
	public Animator refAnimator;
	public AudioClip ringBell;
	public AudioClip ringBell2;
	public AudioSource crowdMusic;
	public Text roundNumberText;

	public bool isWinner = false;
	public bool isLoser = false;
	/// <summary>
	/// True only while a round is in play; Update ignores Escape while it is false.
	/// </summary>
	public bool roundStart;

	// Use this for initialization
	void Start ()
	{
		// Stops the device screen from dimming while the match runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		roundControls.SetActive (false);
		roundObjects.SetActive (false);
		gamePad.SetActive (false);
		readyText.SetActive (true);
		StartCoroutine (BeginRound ());
	}

	/// <summary>
	/// Opening round: plays the crowd audio and waits five seconds with the ready text up, then
	/// enables the controls and sets roundStart so Update accepts pause input.
	/// </summary>
	public IEnumerator BeginRound ()
	{
			crowdMusic.Play ();
			yield return new WaitForSeconds (5f);
			gamePad.SetActive (true);
			GetComponent<AudioSource> ().PlayOneShot (ringBell2, 0.50f);
			roundStart = true;
			roundControls.SetActive (true);
			roundObjects.SetActive (true);
			readyText.SetActive (false);



	}
	
	/// <summary>
	/// Later rounds: unlike BeginRound, this calls SelectFighting on the enemy before the wait and
	/// resets the round clock to 2:59 (minutes 2, seconds 59).
	/// </summary>
	public IEnumerator NextRound ()
	{
			crowdMusic.Play ();
			enemyControls.SelectFighting ();
			yield return new WaitForSeconds (5f);
			gamePad.SetActive (true);
			GetComponent<AudioSource> ().PlayOneShot (ringBell, 0.50f);
			roundStart = true;
			roundControlsScript.minutes = 2;
			roundControlsScript.seconds = 59;
			readyText.SetActive (false);
			roundControls.SetActive (true);
			roundObjects.SetActive (true);

	}

	/// <summary>
	/// Hides the round-over screen and restores the ready state; NextRound then re-enables play
	/// after its five-second delay.
	/// </summary>
	public void ResumeRound ()
	{
		roundControlsScript.roundOver = false;
		roundOver.SetActive (false);
		gamePad.SetActive (false);
		readyText.SetActive (true);
		StartCoroutine (NextRound ());
	}

	/// <summary>
	/// A timeScale of 0 freezes scaled time, so the WaitForSeconds delays in the round coroutines
	/// also stop until ResumeButton sets it back to 1.
	/// </summary>
	public void ShowPause ()
	{
			crowdMusic.Pause ();
			roundControlsScript.musicPaused = true;
			Time.timeScale = 0;
			readyText.SetActive (false);
			gamePad.SetActive (false);
			pauseScene.SetActive (true);

	}

	public void ResumeButton ()
	{
		crowdMusic.Play ();
		roundControlsScript.musicPaused = false;
		Time.timeScale = 1;
		gamePad.SetActive (true);
		pauseScene.SetActive (false);

	}

	public void QuitButton ()
	{
		// The time scale is reset here as well; otherwise the loaded scene would start frozen
		// after a pause.
		Application.LoadLevel (4);
		Time.timeScale = 1;
		pauseScene.SetActive (false);

	}

	/// <summary>
	/// Sets isWinner at once but shows the level-complete screen only after five seconds; setting
	/// roundStart to false keeps Escape from pausing afterwards.
	/// </summary>
	public IEnumerator LevelComplete ()
	{
			isWinner = true;
			gamePad.SetActive (false);
			yield return new WaitForSeconds (5f);
			enemyCountdownText.SetActive (false);
			playerCountdownText.SetActive (false);
			levelCompleteScene.SetActive (true);
			roundStart = false;

	}

	/// <summary>
	/// Ends the match on points. It hides play, shows "Decision" on both countdown texts and waits
	/// five seconds. It then fires the referee's winner trigger, and CheckPoints picks a win or a
	/// loss.
	/// </summary>
	public IEnumerator ShowDecision ()
	{
			roundObjects.SetActive (false);
			gamePad.SetActive (false);
			roundControls.SetActive (false);
			enemyCountdownText.SetActive (true);
			playerCountdownText.SetActive (true);
			countdownTimerText.text = ("Decision");
			countdownTimerText2.text = ("Decision");

			yield return new WaitForSeconds (5f);


			refAnimator.SetTrigger ("winner");

			CheckPoints ();
	}

	/// <summary>
	/// Each scene index has its own threshold: scene 3 needs 3000 points, scenes 6, 7 and 11 need
	/// 5000, and scenes 8 to 10 need 4000. For example, 4200 points wins in scene 8 but loses in
	/// scene 7. At or above the mark LevelComplete starts, below it GameOver starts; in any other
	/// scene neither starts.
	/// </summary>
	public void CheckPoints ()
	{


			if (Application.loadedLevel == 3) 
			{
					
					
			if (pointsScript.playerPoints >= 3000) {
			isWinner = true;
			StartCoroutine (LevelComplete ());
					}
			else
					{

			isLoser = true;
			StartCoroutine (GameOver ());
					}
		}

		if (Application.loadedLevel == 6) 
			{						
			if (pointsScript.playerPoints >= 5000) {
			isWinner = true;
			StartCoroutine (LevelComplete ());
					}
					else
					{
						
			isLoser = true;
			StartCoroutine (GameOver ());
					}
			}
				
		if (Application.loadedLevel == 7) 
			{						
			if (pointsScript.playerPoints >= 5000) {
			isWinner = true;
			StartCoroutine (LevelComplete ());
					}
					else
					{
						
			isLoser = true;
			StartCoroutine (GameOver ());
					}
			}
				
		if (Application.loadedLevel == 8) 
			{						
				if (pointsScript.playerPoints >= 4000) {
			isWinner = true;
			StartCoroutine (LevelComplete ());
					}
					else
					{

			isLoser = true;
			StartCoroutine (GameOver ());
					}
			}

		if (Application.loadedLevel == 9) 
			{						
				if (pointsScript.playerPoints >= 4000) {
			isWinner = true;
			StartCoroutine (LevelComplete ());
					}
					else
					{
						
			isLoser = true;
			StartCoroutine (GameOver ());
					}
			}

		if (Application.loadedLevel == 10) 
			{
				if (pointsScript.playerPoints >= 4000) {
			isWinner = true;
			StartCoroutine (LevelComplete ());
					}
					else
					{

			isLoser = true;
			StartCoroutine (GameOver ());
					}
			}

		if (Application.loadedLevel == 11) 
			{
				if (pointsScript.playerPoints >= 5000) {
			isWinner = true;
			StartCoroutine (LevelComplete ());
					}
					else
					{

			isLoser = true;
			StartCoroutine (GameOver ());
					}
			}
	}

	public IEnumerator GameOver ()
	{
			gamePad.SetActive (false);

			yield return new WaitForSeconds (5f);
			enemyCountdownText.SetActive (false);
			playerCountdownText.SetActive (false);
			gameOverScene.SetActive (true);
			roundStart = false;

	}
	
	// Update is called once per frame
	void Update ()
	{

	// Escape opens the pause menu only mid-round; it is ignored once the round is over or before
	// roundStart is set.
	if (Input.GetKeyDown (KeyCode.Escape)){
			if (roundControlsScript.roundOver == true || roundStart == false){
			}else
			ShowPause ();
		}

		// roundOver is read every frame, and each branch clears it, so the bell and the music stop
		// run once per round end.
		if (roundControlsScript.roundOver == true) 
		{
			GetComponent<AudioSource> ().PlayOneShot (ringBell, 0.50f);
			crowdMusic.Stop ();
			enemyControls.canFight = false;
			roundStart = false;

			// From round 4 on, the match goes to a decision instead of the between-round screen;
			// for example, a roundCount of 3 shows "3" and waits for ResumeRound.
			if (roundControlsScript.roundCount >= 4) 
			{
					StartCoroutine (ShowDecision ());
					roundControlsScript.roundOver = false;
			} else {
					
					roundObjects.SetActive (false);
					roundOver.SetActive (true);

					roundNumberText.text = "" + roundControlsScript.roundCount;
					gamePad.SetActive (false);
					roundControls.SetActive (false);
					roundControlsScript.roundOver = false;
			}
		
		}

		// The level-complete and game-over flags are handled the same way: each is cleared at
		// once, so its coroutine is started a single time.
		if (roundControlsScript.isLevelComplete == true) 
		{
				roundControls.SetActive (false);
				GetComponent<AudioSource> ().PlayOneShot (ringBell2, 0.50f);
				roundControlsScript.isLevelComplete = false;
				StartCoroutine (LevelComplete ());

			
		}

		if (roundControlsScript.isGameOver == true) 
		{
				enemyControls.EnemyWin ();
				roundControls.SetActive (false);
				GetComponent<AudioSource> ().PlayOneShot (ringBell2, 0.50f);
				roundControlsScript.isGameOver = false;
				StartCoroutine (GameOver ());
		}


	}
}
