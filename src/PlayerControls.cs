/*
 * Handles the player fighter. Input methods, also reached from joystick keys polled in Update,
 * check cooldown timers and both fighters' states before triggering animations, sounds and the
 * enemy's hit coroutines. HitLeft and HitRight apply incoming punches to the health slider and to
 * Points, depending on whether the player is blocking, dodging or down. Update runs health,
 * timers, getting up and game-over checks in a fixed order, then syncs the knockdown pose and the
 * super button. RoundControls reads isDown and TKO to run the knockdown count.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControls : MonoBehaviour 
{

    /// <summary>
    /// Each timer grows by Time.deltaTime in UpdateTimers, and its action is allowed once the timer
    /// passes the paired cooldown; setting it back to 0 restarts the wait. buttonATimer gates both
    /// punch buttons, buttonBTimer gates the super, buttonTimer gates sideways moves, and
    /// delayTimer, reset on getting up, holds punches for delayCooldown seconds.
    /// </summary>
    public float buttonATimer;
    public float buttonACooldown = .9f;
    public float buttonBTimer;
    public float buttonBCooldown = .9f;
    public float delayTimer;
    public float delayCooldown = 2;
    public float buttonTimer;
    public float buttonCooldown = .6f;

    public Animator playerAnimator;

    public EnemyControls enemyControls;
    public AudioClip punchSound;
    public AudioClip punchSound2;
    public AudioClip dodge;
    public AudioClip jump;
    public AudioClip getUpSound;
    public AudioClip Superjump;
    public AudioClip missSound;
    public AudioClip blockSound;

    public bool pressingUp;
    public bool isBlocking;
    public bool isDodging;
    public bool isPunching;
    public bool isHit;

    public GameObject SuperPunchButton;
    /// <summary>
    /// Starts at 1. Each super punch spends one and Points adds one per 100 super points; Update
    /// hides SuperPunchButton while the count is 0 or less.
    /// </summary>
    public int numberOfSupers;

    /// <summary>
    /// punchLandedCount counts clean hits the player takes, and Points shows it as "Punches Hit".
    /// </summary>
    public int punchCount;
    public int punchLandedCount;
    public int dodgeCount;
    public int blockCount;
    public int randomNumber;

    public Points points;
    public RoundControls roundControls;
    public SceneControls sceneControls;

    public Slider healthBar;
    public GameObject fillArea;
    /// <summary>
    /// timesKnockedDown rises each time a hit empties the bar, and three set TKO. canGetUp is the
    /// number of further punch presses a downed player needs before GetUp revives them; it is 15
    /// for the first knockdown.
    /// </summary>
    public int timesKnockedDown;
    public int canGetUp;

    public bool isDown;
    public bool TKO;

    void Start()
    {
        
        timesKnockedDown = 0;
        canGetUp = 15;
        numberOfSupers = 1;
    }

    /// <summary>
    /// All gates must pass: the player's own cooldown, both fighters' post-get-up delays, the enemy
    /// not mid-punch, and the player neither hit nor blocking. While down, a press only counts
    /// toward getting up and leaves the timer alone. Otherwise, holding up chooses the high punch
    /// and HitHigh, and not holding it chooses the low punch.
    /// </summary>
    public void buttonA()
    {
        if (buttonATimer < buttonACooldown)
            return;
        if (delayTimer <= delayCooldown)
            return;
        if (enemyControls.delayTimer <= enemyControls.delayCooldown)
            return;
        if (enemyControls.isPunching)
            return;
        if (isHit)
            return;
        if (isBlocking)
            return;
        if (isDown)
        {
            canGetUp--;
        }
        else
        {
            buttonATimer = 0;
            if (pressingUp == true)
            {
                AddPunchCount();
                playerAnimator.SetTrigger("isPunchingHigh");
                GetComponent<AudioSource>().PlayOneShot(jump, .4f);
                StartCoroutine(enemyControls.HitHigh());
            }
            else
            {
                AddPunchCount();
                playerAnimator.SetTrigger("isPunchingLow");
                GetComponent<AudioSource>().PlayOneShot(jump, .4f);
                StartCoroutine(enemyControls.HitLow());
            }

        }
    }

    /// <summary>
    /// Uses the same gates and get-up counting as buttonA but fires the second high and low
    /// punches. It shares buttonATimer, so either punch restarts the cooldown for both.
    /// </summary>
    public void buttonB()
    {
        if (buttonATimer <= buttonACooldown)
            return;
        if (delayTimer <= delayCooldown)
            return;
        if (enemyControls.delayTimer <= enemyControls.delayCooldown)
            return;
        if (enemyControls.isPunching)
            return;
        if (isHit)
            return;
        if (isBlocking)
            return;
        if (isDown)
        {
            canGetUp--;
        }
        else
        {
            if (pressingUp == true)
            {
                AddPunchCount();
                playerAnimator.SetTrigger("isPunchingHigh2");
                GetComponent<AudioSource>().PlayOneShot(jump, .4f);
                StartCoroutine(enemyControls.HitHigh2());
                buttonATimer = 0;
            }
            else
            {
                AddPunchCount();
                playerAnimator.SetTrigger("isPunchingLow2");
                GetComponent<AudioSource>().PlayOneShot(jump, .4f);
                StartCoroutine(enemyControls.HitLow2());
                buttonATimer = 0;
            }

        }
    }

    /// <summary>
    /// Sideways moves need only their own cooldown and a standing, idle player; unlike punches,
    /// they ignore the enemy's state.
    /// </summary>
    public void leftButton()
    {
        if (buttonTimer < buttonCooldown)
            return;
        if (isBlocking)
            return;
        if (isPunching)
            return;
        if (isHit)
            return;
        if (isDown)
            return;
        buttonTimer = 0;
        GetComponent<AudioSource>().PlayOneShot(dodge, .4f);
        playerAnimator.SetTrigger("isMovingLeft");
       
    }

    public void rightButton()
    {
        if (buttonTimer < buttonCooldown)
            return;
        if (isBlocking)
            return;
        if (isPunching)
            return;
        if (isHit)
            return;
        if (isDown)
            return;
        buttonTimer = 0;
        GetComponent<AudioSource>().PlayOneShot(dodge, .4f);
        playerAnimator.SetTrigger("isMovingRight");
    }

    /// <summary>
    /// isBlocking stays true until downButtonReleased. While it is true, punches and moves are
    /// refused and incoming hits count as blocks.
    /// </summary>
    public void downButtonPressed()
    {
        playerAnimator.SetBool("isMovingDown", true);
        isBlocking = true;
    }

    public void downButtonReleased()
    {
        playerAnimator.SetBool("isMovingDown", false);
        isBlocking = false;
    }

    /// <summary>
    /// This held flag is read by buttonA and buttonB to choose high punches over low ones.
    /// </summary>
    public void buttonUpPressed()
    {
       pressingUp = true;
    }

    public void buttonUpReleased()
    {
        pressingUp = false;
    }

	/// <summary>
	/// Refuses while down instead of counting toward getting up. Each accepted call spends one
	/// super.
	/// </summary>
	public void SuperButton()
	{
        if (buttonBTimer <= buttonBCooldown)
            return;
        if (delayTimer <= delayCooldown)
            return;
        if (enemyControls.delayTimer <= enemyControls.delayCooldown)
            return;
        if (enemyControls.isPunching)
            return;
        if (isHit)
            return;
        if (isBlocking)
            return;
        if (isDown)
            return;
        AddPunchCount();
        buttonBTimer = 0;
        playerAnimator.SetTrigger("SuperPunch");
        GetComponent<AudioSource>().PlayOneShot(Superjump, .4f);
        StartCoroutine(enemyControls.SuperPunchHit());
        numberOfSupers--;           
	}

    /// <summary>
    /// Resolves an incoming punch in priority order: block, dodge, down, then clean hit. A block
    /// costs 1 health and 5 points, and a dodge earns 50 points and 10 super points. A clean hit
    /// costs 2 health, 5 points and 5 super points. For example, at health 2 a clean hit empties
    /// the bar, so another 5 and 5 are taken and timesKnockedDown rises. isDown itself is set by
    /// UpdateHealth on the next frame.
    /// </summary>
    public void HitLeft()
    {
        if (isBlocking)
        {
            GetComponent<AudioSource>().PlayOneShot(blockSound, .8f);
            healthBar.value = healthBar.value - 1;
            points.SubtractPlayerPoints();
            AddBlockCount();
            if (healthBar.value <= 0)
                timesKnockedDown++;
        }
        else if(isDodging)
        {
            GetComponent<AudioSource>().PlayOneShot(missSound, .4f);
            AddDodgeCount();
            points.AddPlayerPoints();
            points.AddSuperPoints();
        }
        else if (isDown)
        {

        }
        else
        {
            playerAnimator.SetTrigger("HitLeft");
            AddPunchLandedCount();
            points.SubtractPlayerPoints();
            points.SubtractSuperPoints();
            healthBar.value = healthBar.value - 2;
            GetComponent<AudioSource>().PlayOneShot(punchSound2, .4f);
            GetComponent<AudioSource>().PlayOneShot(punchSound, .4f);
            if (healthBar.value <= 0)
            {
                points.SubtractPlayerPoints();
                points.SubtractSuperPoints();
                timesKnockedDown++;
            }

        }
    }

    /// <summary>
    /// Follows the same rules and amounts as HitLeft and differs only in the HitRight animation
    /// trigger.
    /// </summary>
    public void HitRight()
    {
        if (isBlocking)
        {
            GetComponent<AudioSource>().PlayOneShot(blockSound, .8f);
            healthBar.value = healthBar.value - 1;
            points.SubtractPlayerPoints();
            AddBlockCount();
            if (healthBar.value <= 0)
                timesKnockedDown++;
        }
        else if (isDodging)
        {
            GetComponent<AudioSource>().PlayOneShot(missSound, .4f);
            AddDodgeCount();
            points.AddPlayerPoints();
            points.AddSuperPoints();
            
        }
        else if (isDown)
        {

        }
        else
        {
            playerAnimator.SetTrigger("HitRight");
            AddPunchLandedCount();
            points.SubtractPlayerPoints();
            points.SubtractSuperPoints();
            healthBar.value = healthBar.value - 2;
            GetComponent<AudioSource>().PlayOneShot(punchSound2, .4f);
            GetComponent<AudioSource>().PlayOneShot(punchSound, .4f);
            if (healthBar.value <= 0)
            {
                points.SubtractPlayerPoints();
                points.SubtractSuperPoints();
                 timesKnockedDown++;
            }
        }
    }

    /// <summary>
    /// Caps health at 20 and is the only place in this class that sets isDown to true, so a
    /// knockdown takes effect one Update after the hit that emptied the bar.
    /// </summary>
    public void UpdateHealth()
    {
        if (healthBar.value >= 20)
        {
            healthBar.value = 20;
        }
        if(healthBar.value <=0)
        {
            fillArea.SetActive(false);
            isDown = true;
        }
        else
		{
			fillArea.SetActive(true);
		}
    }

    public void AddPunchCount()
    {
        ++punchCount;
    }

    public void AddBlockCount()
    {
        ++blockCount;
    }

    public void AddDodgeCount()
    {
        ++dodgeCount;
    }

    public void AddPunchLandedCount()
    {
        ++punchLandedCount;
    }

    public void SetPlayerIdle()
    {
        playerAnimator.SetBool("GetUp", true);
        playerAnimator.SetBool("Knockdown", false);
        playerAnimator.SetBool("isMovingDown", false);
        playerAnimator.SetTrigger("Idle");
    }

    public void UpdateTimers()
    {
        buttonTimer += Time.deltaTime;
        buttonATimer += Time.deltaTime;
        buttonBTimer += Time.deltaTime;
        delayTimer += Time.deltaTime;
    }

    /// <summary>
    /// Runs every frame but acts only after enough presses bring canGetUp to 0. It restores health
    /// to 16, restarts delayTimer, and draws the next press count from 20 to 29, because the
    /// integer Random.Range excludes its upper bound. It then lets the enemy resume through
    /// SelectFighting.
    /// </summary>
    public void GetUp()
    {
        if (canGetUp <= 0)
        {
            delayTimer = 0;
            GetComponent<AudioSource>().PlayOneShot(getUpSound, .2f);

            healthBar.value = 16;
            isDown = false;

            randomNumber = Random.Range(20, 30);
            canGetUp = randomNumber;
            playerAnimator.SetBool("GetUp", true);
            playerAnimator.SetBool("Knockdown", false);
            enemyControls.SelectFighting();
        }
    }

    /// <summary>
    /// After RoundControls reports game over, this pins health at 1 and clears isDown every frame,
    /// so the knockdown pose and count stop.
    /// </summary>
    public void CheckForGameOver()
    {
        if (roundControls.isGameOver == true)
        {
            healthBar.value = 1;
            isDown = false;
        }
    }

    /// <summary>
    /// Joystick buttons 0 and 2 both call buttonA. Button 1 is buttonB, 3 is the super, 9 moves
    /// right and 11 moves left, while 8 and 10 are held for up and block. The held keys use
    /// separate down and up events so their flags clear on release.
    /// </summary>
    public void VitaControls()
    {
        if (Input.GetKeyDown(KeyCode.JoystickButton0))
        {
            buttonA();
        }
        if (Input.GetKeyDown(KeyCode.JoystickButton1))
        {
            buttonB();
        }
        if (Input.GetKeyDown(KeyCode.JoystickButton2))
        {
            buttonA();
        }
        if (Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            SuperButton();
        }
        if (Input.GetKeyDown(KeyCode.JoystickButton8))
        {
            buttonUpPressed();
        }
        if (Input.GetKeyUp(KeyCode.JoystickButton8))
        {
            buttonUpReleased();
        }
        if (Input.GetKeyDown(KeyCode.JoystickButton9))
        {
            rightButton();
        }
        if (Input.GetKeyDown(KeyCode.JoystickButton10))
        {
            downButtonPressed();
        }
        if (Input.GetKeyUp(KeyCode.JoystickButton10))
        {
            downButtonReleased();
        }
        if (Input.GetKeyDown(KeyCode.JoystickButton11))
        {
            leftButton();
        }
        
    }

	/// <summary>
	/// UpdateHealth runs first so a fresh knockdown is seen by GetUp and CheckForGameOver in the
	/// same frame, and joystick input is read after the timers advance.
	/// </summary>
	public void Update () 
    {
        UpdateHealth();
        UpdateTimers();
        GetUp();
        CheckForGameOver();
        VitaControls();


        if (isDown == true)
        {
            
            playerAnimator.SetBool("GetUp", false);
            playerAnimator.SetBool("Knockdown", true);
            enemyControls.canFight = false;
        }
        

        if (numberOfSupers <= 0)
        {
            SuperPunchButton.SetActive(false);
        }
        else
            SuperPunchButton.SetActive(true);
		if(sceneControls.isWinner == true)
		{
			playerAnimator.SetTrigger("Win");
		}
		if(sceneControls.isLoser == true)
		{
			playerAnimator.SetTrigger("Lost");
		} 

        // TKO stays set once reached, because RoundOver resets timesKnockedDown but not TKO.
        if (timesKnockedDown >= 3)
            TKO = true;
    }
}
