/*
 * Checks single rules by setting fields directly and calling public methods of the player and the
 * ring, on top of the Play helper's fight timing. It covers cooldowns and input gates, the order
 * of hit outcomes, knockdown counting, per-scene point thresholds and the unlock after a win.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, each branch once.</summary>
public class RuleTests
{
    static PlayerControls Player => Play.Get<PlayerControls>("Player");
    static EnemyControls Enemy => Play.Get<EnemyControls>("Enemy");

    [Fact]
    public void PunchesWaitForTheirCooldownsAndGates()
    {
        Play.Fight(1);
        // A punch pressed while blocking is refused.
        Play.Do("press Down", "click A", "release Down");
        Assert.Equal(0, Player.punchCount);
        // After one punch, a second A and a B inside the cooldown are both ignored; 0.9 s later
        // one more goes through.
        Play.Do("wait 2.8", "click A", "click A", "click B");
        Assert.Equal(1, Player.punchCount);
        Play.Do("wait 0.9", "click B", "click A");
        Assert.Equal(2, Player.punchCount);
        // With only the starting super in stock, the second super input is ignored.
        Play.Do("click Super", "press JoystickButton3");
        Assert.Equal(3, Player.punchCount);
        Assert.Equal(0, Player.numberOfSupers);
    }

    [Fact]
    public void BlockComesBeforeDodgeBeforeDownBeforeACleanHit()
    {
        Play.Fight(1);
        var player = Player;
        // With both flags set, blocking wins: it costs 1 and counts a block, not a dodge.
        player.isBlocking = player.isDodging = true;
        player.HitLeft();
        Assert.Equal(19, player.healthBar.value);
        Assert.Equal(1, player.blockCount);
        Assert.Equal(0, player.dodgeCount);
        player.isBlocking = false;
        player.HitRight();
        Assert.Equal(19, player.healthBar.value);
        Assert.Equal(1, player.dodgeCount);
        player.isDodging = false;
        // While down, a hit does nothing. A clean hit costs 2, counts as landed and leaves the
        // player at 40 points.
        player.isDown = true;
        player.HitLeft();
        Assert.Equal(19, player.healthBar.value);
        player.isDown = false;
        player.HitRight();
        Assert.Equal(17, player.healthBar.value);
        Assert.Equal(1, player.punchLandedCount);
        Assert.Equal(40, player.points.playerPoints);
    }

    [Fact]
    public void KnockdownsGetUpUntilTheThirdIsATechnicalKnockout()
    {
        Play.Fight(1);
        // With 1 health, the punch at 7.9 s knocks the opponent down for the first time.
        Enemy.healthBar.value = 1;
        Play.Do("wait 2.8", "click A", "click Super", "wait 0.7"); // the super lands once it is down
        Assert.True(Enemy.isDown);
        Assert.Equal(1, Enemy.timesKnockedDown);
        Assert.True(Play.Shown("EnemyCount"));
        // After its first knockdown it gets up within 9 s with 18 health.
        Play.Do("wait 9");
        Assert.False(Enemy.isDown);
        Assert.Equal(18, Enemy.healthBar.value);

        Play.Fight(1);
        // Two earlier knockdowns make the third a TKO with no count, and the win screen follows
        // about 5 s later.
        Enemy.timesKnockedDown = 2;
        Enemy.healthBar.value = 1;
        Play.Do("wait 2.8", "click A", "wait 0.5");
        Assert.Equal("TKO", Play.Text("EnemyCount"));
        Play.Do("wait 5.1");
        Assert.True(Play.Shown("LevelComplete"));

        Play.Fight(1);
        // The same holds for the player: the third knockdown is a TKO and leads to game over.
        Player.timesKnockedDown = 2;
        Player.healthBar.value = 1;
        Play.Do("press Down", "wait 2.4"); // a blocked punch that empties the bar counts too
        Assert.Equal("TKO", Play.Text("PlayerCount"));
        Play.Do("wait 5.1");
        Assert.True(Play.Shown("GameOver"));
    }

    [Theory]
    [InlineData(3, 3000)]
    [InlineData(6, 5000)]
    [InlineData(7, 5000)]
    [InlineData(8, 4000)]
    [InlineData(9, 4000)]
    [InlineData(10, 4000)]
    [InlineData(11, 5000)]
    public void DecisionThresholdDependsOnTheStage(int scene, int threshold)
    {
        Play.Start();
        Host.Load(scene);
        var ring = Play.Get<SceneControls>("Ring");
        // One point short loses and reaching the threshold exactly wins; CheckPoints sets both
        // flags directly.
        ring.pointsScript.playerPoints = threshold - 1;
        ring.CheckPoints();
        Assert.True(ring.isLoser);
        Assert.False(ring.isWinner);
        ring.pointsScript.playerPoints = threshold;
        ring.CheckPoints();
        Assert.True(ring.isWinner);
    }

    [Theory]
    [InlineData(3, 0, 2, true)]
    [InlineData(6, 2, 3, true)]
    [InlineData(7, 3, 4, true)]
    [InlineData(8, 4, 5, true)]
    [InlineData(9, 5, 6, true)]
    [InlineData(10, 6, 7, true)]
    [InlineData(11, 7, 7, false)]
    [InlineData(3, 5, 5, false)]
    public void WinningAStageUnlocksTheNextOnce(int scene, int saved, int unlocked, bool ad)
    {
        // Progress rises to the stage after the won one unless it is already there or past it. In
        // these rows the interstitial is shown exactly when progress rises, and not in the last
        // two.
        Play.Start();
        PlayerPrefs.SetInt("UnlockedLevel", saved);
        Host.Load(scene);
        Play.Do("wait 0.1");
        Play.Get<SceneControls>("Ring").levelCompleteScene.SetActive(true);
        // The output is cleared after activation, so only what the screen writes in the next 0.1 s
        // is checked.
        Play.Said();
        Play.Do("wait 0.1");
        Assert.Equal(unlocked, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(ad, Play.Said().Contains("interstitial shown"));
    }
}
