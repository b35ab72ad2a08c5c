/*
 * Holds the player's score and super meter, which PlayerControls raises and lowers through the
 * four adjust methods. Every frame it refreshes the fight-statistics labels from both fighters'
 * counters. Update also clamps both totals at 0 and turns each full super meter into one extra
 * super.
 */
using UnityEngine;
using UnityEngine.UI;

public class Points : MonoBehaviour 
{
    public PlayerControls playerControls;
    public EnemyControls enemyControls;

    public int playerPoints;
    public int superPoints;

    public Text PlayerpunchesThrownText;
    public Text PlayerpunchesLandedText;
    public Text PlayerDodgeText;
    public Text PlayerBlockText;
    public Text EnemypunchesLandedText;
    
    
	void Awake () 
    {
       
	}

    void Start()
    {
        PlayerpunchesThrownText.text = "Punches Thrown  " + playerControls.punchCount;
        PlayerpunchesLandedText.text = "Punches Landed  " + enemyControls.punchLandedCount;
        PlayerDodgeText.text = "Punches Dodged" + playerControls.dodgeCount;
        PlayerBlockText.text = "Punches Blocked  " + playerControls.blockCount;
        EnemypunchesLandedText.text = "Punches Hit  " + playerControls.punchLandedCount;
    }

    public void AddPlayerPoints()
    {
        playerPoints += 50;
    }

    public void SubtractPlayerPoints()
    {
        playerPoints -= 5;
    }

    public void AddSuperPoints()
    {
        superPoints += 10;
    }

    public void SubtractSuperPoints()
    {
        superPoints -= 5;
    }
	void Update () 
    {
        PlayerpunchesThrownText.text = "Punches Thrown       " + playerControls.punchCount;
        PlayerpunchesLandedText.text = "Punches Landed       " + enemyControls.punchLandedCount;
        PlayerDodgeText.text = "Punches Dodged       " + playerControls.dodgeCount;
        PlayerBlockText.text = "Punches Blocked   " + playerControls.blockCount;
        EnemypunchesLandedText.text = "Punches Hit                   " + playerControls.punchLandedCount;
        // Clamping happens here rather than in the subtract methods, so a total can sit below 0
        // until the next Update.
        if (playerPoints < 0)
            playerPoints = 0;
        if (superPoints < 0)
            superPoints = 0;

        // The meter resets to 0 instead of carrying over; for example, a dodge at 95 takes it to
        // 105, which grants one super and leaves 0.
        if (superPoints >= 100)
        {
            superPoints = 0;
            playerControls.numberOfSupers++;
        }
           
	}
}
