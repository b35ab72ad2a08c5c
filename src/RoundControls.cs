/*
 * Runs the round clock and the knockdown counts. Each Update advances the clock through
 * StartRound, which calls RoundOver when time runs out. For each fighter who is down, it runs a
 * ten-second count ending in KO, or shows TKO at once; either result sets isLevelComplete for the
 * enemy or isGameOver for the player. A fighter who is up has their count hidden, silenced and
 * reset to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoundControls : MonoBehaviour 
{
    
    public Animator playerRefAnimator;
    public Animator enemyRefAnimator;

    public Text roundTimerText;
    public Text roundNumberText;

    public int roundCount;
    public bool roundOver;
    public PlayerControls playerControls;
    public EnemyControls enemyControls;

    public GameObject playerCountdownText;
    public GameObject enemyCountdownText;

    public float enemyCountdownTimer;
    public Text enemyCountdownTimerText;
    public float playerCountdownTimer;
    public Text playerCountdownTimerText;

    public bool isGameOver;
    public bool isLevelComplete;

    public float minutes = 2;
    public float seconds = 59;

    public AudioSource enemycounting;
    public AudioSource playercounting;

    public bool musicPaused;
	void Start () 
    {
        roundOver = false;
        roundCount = 1;
	}

    /// <summary>
    /// Starts the clip only when it is not already playing, so calling this every frame does not
    /// restart it; musicPaused pauses it instead.
    /// </summary>
    public void EnemyCountingSound()
    {
        if (musicPaused)
            enemycounting.Pause();
        else
        {
            if (enemycounting.isPlaying)
                return;
            else
                enemycounting.Play();
        }
    }
    
	public void PlayerCountingSound()
	{
        if (musicPaused)
            playercounting.Pause();
        else
        {
            if (playercounting.isPlaying)
                return;
            else
                playercounting.Play();
        }
    }

	/// <summary>
	/// seconds falls twice as fast as real time, and each time it reaches 0, minutes drops and
	/// seconds refills to 59. From 2:59 that gives three sweeps, about 88 real seconds, and the
	/// round ends once minutes reaches -1.
	/// </summary>
	public void StartRound()
	{
        seconds -= Time.deltaTime * 2;
        roundTimerText.text = string.Format("{0}:{1}", minutes, seconds.ToString("00"));
        roundNumberText.text = "Round:" + roundCount;
        if (seconds <= 0)
        {
            minutes--;
            seconds = 59;
        }
        if (minutes <= -1 || seconds <= 0)
        {
            RoundOver();
        }
    }

    /// <summary>
    /// Gives the player 10 health, capped at 20 by UpdateHealth on the next frame, and the enemy 5.
    /// It also clears both down states and the player's block.
    /// </summary>
    public void RoundOver()
    {
        minutes = 2;
        seconds = 59;
        playerCountdownTimer = 0;
        enemyCountdownTimer = 0;


        playerControls.timesKnockedDown = 0;
        playerControls.healthBar.value += 10;
        
        playerControls.isDown = false;
        playerControls.isBlocking = false;

        playerControls.SetPlayerIdle();

        enemyControls.healthBar.value += 5;
        enemyControls.timesKnockedDown = 0;   
        
        enemyControls.isDown = false;


        roundOver = true;
        roundCount++;
        roundNumberText.text = "Round:" + roundCount;
    }

    /// <summary>
    /// Called every frame while the enemy is down. An enemy TKO completes the level at once.
    /// Otherwise the count rises, is shown rounded by N0, and at 10 shows KO and completes the
    /// level.
    /// </summary>
    public void StartEnemyCountdown()
    {
        if (enemyControls.TKO == true)
        {
            enemyCountdownText.SetActive(true);
            enemyCountdownTimerText.text = "TKO";
            enemyRefAnimator.SetTrigger("winner");
            isLevelComplete = true;
        }
        else
        {

            enemyCountdownText.SetActive(true);
            enemyCountdownTimer += Time.deltaTime;
            enemyCountdownTimerText.text = string.Empty + enemyCountdownTimer.ToString("N0");
            enemyRefAnimator.SetBool("isCounting", true);
            EnemyCountingSound();
            if (enemyCountdownTimer >= 10)
            {
                enemyCountdownTimerText.text = "KO";
                isLevelComplete = true;
                enemyRefAnimator.SetTrigger("winner");
            }
        }
    }

    public void StartPlayerCountdown()
    {

        if (playerControls.TKO == true)
        {
            playerCountdownText.SetActive(true);
            playerCountdownTimerText.text = "TKO";
            playerRefAnimator.SetTrigger("winner");
            isGameOver = true;
        }
        else
        {
            playerCountdownText.SetActive(true);
            // Unlike the enemy count, which uses raw deltaTime, the player's count uses
            // smoothDeltaTime.
            playerCountdownTimer += Time.smoothDeltaTime;
            playerCountdownTimerText.text = string.Empty + playerCountdownTimer.ToString("N0");
            playerRefAnimator.SetBool("isCounting", true);
            PlayerCountingSound();
            if (playerCountdownTimer >= 10)
            {
                playerCountdownTimerText.text = "KO";
                isGameOver = true;
                playerRefAnimator.SetTrigger("winner");
            }
        }
    }

    /// <summary>
    /// StartRound runs first, so a RoundOver in this frame clears both isDown flags before the
    /// countdown checks below read them.
    /// </summary>
    void Update () 
    {
        StartRound();

        if(enemyControls.isDown == true)
        {
            StartEnemyCountdown();
        }
        else
        {
            enemyCountdownText.SetActive(false);
            enemycounting.Stop();
            enemyCountdownTimer = 0;
        }

        if(playerControls.isDown == true)
        {
            StartPlayerCountdown();
        }
        else
        {
            playerCountdownText.SetActive(false);
            playercounting.Stop();
            playerCountdownTimer = 0;
            
        }

 
	}
}
