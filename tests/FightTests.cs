/*
 * Drives whole fights through the Play helper and checks timing, controls, knockdowns, scoring,
 * end screens and pause. It reads counters, health bars, texts and which objects are active. Each
 * test starts a fresh game: Fight leaves it 5.1 s in, just after the bell, and EndFight ends round
 * 3 with set points. The waits in each test add up from that moment against the opponent's timed
 * punches.
 */
using UnityEngine;
using Xunit;

public class FightTests
{
    static PlayerControls Player => Play.Get<PlayerControls>("Player");
    static EnemyControls Enemy => Play.Get<EnemyControls>("Enemy");

    [Fact]
    public void RoundsStartAtTheBellRunTheClockAtTwiceRealTimeAndContinue()
    {
        Play.ToFight(1);
        Assert.True(Play.Shown("ReadyText"));
        Assert.False(Play.Shown("GamePad"));
        Assert.True(Play.Get<AudioSource>("Crowd").isPlaying);
        // The bell comes at 5 s: the pad is still hidden at 4.9 s and is up by 5.1 s.
        Play.Do("wait 4.9");
        Assert.False(Play.Shown("GamePad"));
        Play.Do("wait 0.2");
        Assert.True(Play.Shown("GamePad"));
        Assert.False(Play.Shown("ReadyText"));
        // Holding Down blocks through the long wait. The clock then reads 2:39, because about 10.1
        // s after the bell at twice real time is 20.2 clock seconds gone.
        Play.Do("press Down", "wait 10");
        Assert.Equal("2:39", Play.Text("Timer"));
        Play.Do("wait 79");
        Assert.True(Play.Shown("RoundOver"));
        Assert.Equal("2", Play.Text("RoundNumber"));
        Assert.False(Play.Shown("GamePad"));
        Assert.False(Play.Get<AudioSource>("Crowd").isPlaying);
        Play.Do("click Continue");
        Assert.False(Play.Shown("RoundOver"));
        Assert.True(Play.Shown("ReadyText"));
        Play.Do("wait 5.1");
        Assert.True(Play.Shown("GamePad"));
        Assert.Equal("Round:2", Play.Text("Round"));
        // 0.1 s after the second bell, 0.2 clock seconds have run, so the clock reads 2:5x.
        Assert.StartsWith("2:5", Play.Text("Timer"));
    }

    [Fact]
    public void PlayerPunchesLowAndHighBlocksDodgesAndThrowsASuper()
    {
        Play.Fight(2); // stage 2 keeps its low guard up and never its high one
        // The plain punch meets the low guard, so it counts as thrown but not as landed.
        Play.Do("click A", "wait 1");
        Assert.Equal(1, Player.punchCount);
        Assert.Equal(0, Enemy.punchLandedCount);
        // Holding Up makes it a high punch, which lands and takes the opponent's bar to 19.
        Play.Do("press Up", "click A", "release Up", "wait 0.5");
        Assert.Equal(2, Player.punchCount);
        Assert.Equal(1, Enemy.punchLandedCount);
        Assert.Equal(19, Enemy.healthBar.value);
        // Times run from 6.6 s here. The dodge at 7.9 s covers the 8.4 s landing, so health stays
        // at 20.
        Play.Do("wait 1.3", "click Left", "wait 0.6"); // its punch at 8 s lands at 8.4 s
        Assert.Equal(1, Player.dodgeCount);
        Assert.Equal(20, Player.healthBar.value);
        // The block held from 9.5 s meets the punch landing at 10.4 s, and a blocked punch still
        // costs 1.
        Play.Do("wait 1", "press Down", "wait 1");   // its punch at 10 s
        Assert.Equal(1, Player.blockCount);
        Assert.Equal(19, Player.healthBar.value);
        // The super takes 3 from the opponent, and its button is hidden once the only super is
        // used.
        Play.Do("release Down", "click Super", "wait 0.7");
        Assert.Equal(16, Enemy.healthBar.value);
        Assert.False(Play.Shown("Super"));
    }

    [Fact]
    public void OpponentGuardsThenPunchesAndDropsItsGuard()
    {
        Play.Fight(1);
        // At 5.1 s the opponent is guarding, so the punch is thrown but does not land.
        Play.Do("click A", "wait 0.5");
        Assert.Equal(1, Player.punchCount);
        Assert.Equal(0, Enemy.punchLandedCount);
        // By 7.3 s its punch has not landed; at 7.4 s it has, for 2 damage.
        Play.Do("wait 1.7");
        Assert.Equal(20, Player.healthBar.value);
        Play.Do("wait 0.1");
        Assert.Equal(18, Player.healthBar.value);
        Assert.Equal(1, Enemy.punchCount);
        // At 7.8 s, after its punch, its guard is down and the same punch lands.
        Play.Do("wait 0.4", "click A", "wait 0.5");
        Assert.Equal(1, Enemy.punchLandedCount);
    }

    [Fact]
    public void KnockedDownPlayerGetsUpByTapsOrIsCountedOut()
    {
        Play.Fight(1);
        // At 2 health, one landed 2-point punch empties the bar and knocks the player down.
        Player.healthBar.value = 2;
        Play.Do("wait 2.4"); // its punch lands at 7.4 s
        Assert.True(Player.isDown);
        Assert.True(Play.Shown("PlayerCount"));
        Play.Do("wait 0.3");
        // Fifteen taps from 7.8 s are enough to get up, which restores the bar to 16.
        for (int tap = 1; tap <= 15; tap++)
            Play.Do("click A");
        Assert.False(Player.isDown);
        Assert.Equal(16, Player.healthBar.value);
        Assert.InRange(Player.canGetUp, 20, 29);
        Player.healthBar.value = 2;
        Play.Do("wait 7.5"); // it fights again 5 s after the get-up and punches 2.4 s later
        Assert.True(Player.isDown);
        Assert.Equal(2, Player.timesKnockedDown);
        // Counting to 9 takes 9 s and KO follows at 10; the game-over screen is up about 5 s
        // later.
        Play.Do("wait 9");
        Assert.Equal("9", Play.Text("PlayerCount"));
        Play.Do("wait 1");
        Assert.Equal("KO", Play.Text("PlayerCount"));
        Play.Do("wait 5.1");
        Assert.True(Play.Shown("GameOver"));
    }

    [Fact]
    public void LandedPunchesScoreAndFillTheSuperMeter()
    {
        Play.Fight(1);
        Play.Get<Points>("Points").superPoints = 95; // less 5 for its punch at 7.4 s
        // The landed punch at 7.9 s fills the meter. It resets to 0, and a second super is added
        // to the one the fight starts with.
        Play.Do("wait 2.8", "click A", "wait 0.5");
        Assert.Equal(50, Play.Get<Points>("Points").playerPoints);
        Assert.Equal(2, Player.numberOfSupers);
        Assert.Equal(0, Play.Get<Points>("Points").superPoints);
        // The stat texts carry fixed padding spaces and must match exactly.
        Assert.Equal("Punches Thrown       1", Play.Text("PunchesThrown"));
        Assert.Equal("Punches Landed       1", Play.Text("PunchesLanded"));
        Assert.Equal("Punches Hit                   1", Play.Text("PunchesHit"));
    }

    [Fact]
    public void AfterRoundThreeTheDecisionGoesByPoints()
    {
        Play.Fight(1);
        var ring = Play.Get<SceneControls>("Ring");
        // The 0.2 s wait stops after the decision text appears but well before the result screen.
        Play.EndFight(3000, "0.2");
        Assert.Equal("Decision", Play.Text("EnemyCount"));
        Assert.False(Play.Shown("RoundObjects"));
        Play.Do("wait 5");
        // The winner flag comes 5 s after the decision, and the complete screen 5 s after that.
        Assert.True(ring.isWinner);
        Play.Do("wait 5");
        Assert.True(Play.Shown("LevelComplete"));
    }

    [Fact]
    public void PauseFreezesTheRoundResumeBringsBackItsSoundsAndQuitGoesToTheMainMenu()
    {
        Play.Fight(1);
        Play.Do("press Escape");
        Assert.True(Play.Shown("Pause"));
        Assert.False(Play.Shown("GamePad"));
        string clock = Play.Text("Timer");
        // Three seconds paused leave the clock text unchanged; one second after resume it has
        // moved.
        Play.Do("wait 3");
        Assert.Equal(clock, Play.Text("Timer"));
        Play.Do("click Resume", "wait 1");
        Assert.False(Play.Shown("Pause"));
        Assert.NotEqual(clock, Play.Text("Timer"));
        // Paused time does not count: 5.1 s plus 1 s after resume plus 1.5 s is 7.6 s of fight,
        // past the 7.4 s landing.
        Player.healthBar.value = 2;
        Play.Do("wait 1.5"); // its punch lands at 7.4 s
        Assert.True(Player.isDown);
        Assert.True(Play.Get<AudioSource>("PlayerCounting").isPlaying);
        // Quitting from the pause must reach scene 0 with the time scale back at 1.
        Play.Do("press Escape", "click Quit", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void WinScreenSavesProgressShowsTheAdAndItsButtonsLeave()
    {
        Play.Fight(1);
        // Progress saved at 1 must rise to 2 on winning stage 1, whose threshold is 3000 points.
        PlayerPrefs.SetInt("UnlockedLevel", 1);
        Play.Said();
        Play.EndFight(3000);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.EndsWith("[ad] interstitial shown\n", Play.Said());
        Assert.Equal("Points  3000", Play.Get<UnityEngine.UI.Text>("PointsText").text);
        // Retry reloads scene 3, the stage 1 fight, and the 5 s wait reaches its bell before the
        // fight ends again.
        Play.Do("click Retry", "wait 0.1");
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(Play.Shown("LevelComplete"));
        Play.Do("wait 5");
        Play.EndFight(3000);
        // Levels goes to scene 1, the stage select.
        Play.Do("click Levels", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LossScreenShowsTheAdAndRestartsTheFight()
    {
        Play.Fight(1);
        Play.Said();
        // 2950 is below stage 1's 3000 threshold, so the fight is lost.
        Play.EndFight(2950);
        Assert.True(Play.Shown("GameOver"));
        Assert.EndsWith("[ad] interstitial shown\n", Play.Said());
        Play.Do("click Restart", "wait 0.1");
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(Play.Shown("GameOver"));
        Assert.True(Play.Shown("ReadyText"));
    }

    [Fact]
    public void GamepadButtonsPunchAndBlock()
    {
        Play.Fight(1);
        // Button 0 punches at 7.9 s; button 10 blocks only while it is held.
        Play.Do("wait 2.8", "press JoystickButton0");
        Assert.Equal(1, Player.punchCount);
        Play.Do("press JoystickButton10");
        Assert.True(Player.isBlocking);
        Play.Do("release JoystickButton10");
        Assert.False(Player.isBlocking);
    }
}
