/*
 * Checks the main menu, stage select and opponent screen through the Play helper. It looks at
 * which panels are active, which scene index is loaded, and what the ad code writes to the
 * console, read back and cleared by Said. The music object is checked across scene loads, and the
 * lock icons against the saved UnlockedLevel value.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuOpensWithItsPanelAndABanner()
    {
        Play.Start();
        Assert.True(Play.Shown("MainPanel"));
        Assert.False(Play.Shown("ControlsPanel"));
        Assert.False(Play.Shown("ExitPanel"));
        // Start clears the output, so the whole string is the menu's banner sequence, in order.
        Assert.Matches("banner created .* at Bottom\n.*banner loaded\n.*banner shown\n$", Play.Said());
    }

    [Fact]
    public void MainMenuButtonsOpenThePanelsAndQuitDestroysTheBanner()
    {
        Play.Start();
        Play.Do("click Controls");
        Assert.True(Play.Shown("ControlsPanel"));
        Assert.False(Play.Shown("MainPanel"));
        Play.Do("click Back");
        Assert.True(Play.Shown("MainPanel"));
        // Escape on the main panel opens the exit prompt; No returns to the main panel.
        Play.Do("press Escape");
        Assert.True(Play.Shown("ExitPanel"));
        Assert.False(Play.Shown("MainPanel"));
        Play.Do("click No");
        Assert.True(Play.Shown("MainPanel"));
        // Said clears earlier output, so only the quit's banner teardown is compared.
        Play.Said();
        Play.Do("press Escape", "click Quit");
        Assert.Equal("[ad] banner destroyed\n", Play.Said());
        Assert.True(Host.finished);
    }

    [Fact]
    public void MusicPlaysAfterASecondAndNeverTwice()
    {
        Play.Start();
        var music = Play.Get<AudioSource>("Music");
        // Music starts between 0.9 s and 1.1 s after the menu opens.
        Play.Do("wait 0.9");
        Assert.False(music.isPlaying);
        Play.Do("wait 0.2");
        Assert.True(music.isPlaying);
        Play.Do("click Play", "wait 0.1");
        // Leaving the menu keeps the same Music object still playing, and returning to the menu
        // does not add a second one.
        Assert.Single(Host.Objects, o => o.name == "Music");
        Assert.Same(music, Play.Get<AudioSource>("Music"));
        Play.Do("press Escape", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Same(music, Play.Get<AudioSource>("Music"));
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void StageSelectOpensOnlyUnlockedStagesAndEscapeReturnsToTheMenu()
    {
        Play.Start();
        // Saved progress 3 opens stages 1 to 3, so Lock3 is hidden and Lock4 shown.
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        Play.Do("click Play", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Play.Shown("Lock3"));
        Assert.True(Play.Shown("Lock4"));
        Play.Said();
        // A locked stage's button does nothing: the scene stays and no output is written.
        Play.Do("click Level4");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("", Play.Said());
        Play.Do("press Escape");
        Assert.Equal(0, Application.loadedLevel);
        Assert.StartsWith("[ad] banner destroyed\n", Play.Said());
        Assert.False(Play.Shown("SelectLevel"));
        // From the menu again, an open stage moves to scene 2, and the banner is hidden there.
        Play.Do("wait 0.1", "click Play", "wait 0.1", "click Level3");
        Assert.Equal(2, Application.loadedLevel);
        Assert.EndsWith("banner shown\n[ad] banner hidden\n", Play.Said());
    }

    [Fact]
    public void OpponentScreenShowsTheChosenOpponentThenLoadsItsFight()
    {
        Play.Start();
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        Play.Do("click Play", "wait 0.1", "click Level3", "wait 0.1");
        Assert.True(Play.Shown("Enemy3"));
        Assert.False(Play.Shown("Enemy1"));
        Assert.False(Play.Shown("Music"));
        // Scene 2 holds for 2.8 s, and the stage 3 fight, scene 7, is loaded by 3 s.
        Play.Do("wait 2.8");
        Assert.Equal(2, Application.loadedLevel);
        Play.Do("wait 0.2");
        Assert.Equal(7, Application.loadedLevel);
    }

    [Fact]
    public void BridgesReturnToTheMenuWithANewBannerAndToStagesWithTheBannerShown()
    {
        Play.Fight(1);
        Play.EndFight(3000);
        Play.Said();
        // Exit passes through scene 4 and reaches the menu within 0.1 s. It destroys the
        // interstitial and the banner before a new banner is created, leaving one Ads object.
        Play.Do("click Exit");
        Assert.Equal(4, Application.loadedLevel);
        Play.Do("wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Matches("^.*interstitial destroyed\n.*banner destroyed\n.*banner created", Play.Said());
        Assert.Single(Host.Objects, o => o.tag == "Ads");
        // The 8.2 s wait reaches the fight's bell, and with 0 points the fight is lost. Quit on
        // the loss screen then goes to the stage select with the existing banner shown again.
        Play.Do("click Play", "wait 0.1", "click Level1", "wait 8.2");
        Play.EndFight(0);
        Play.Said();
        Play.Do("click Quit", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("[ad] interstitial destroyed\n[ad] banner shown\n", Play.Said());
    }

    [Theory]
    [InlineData(0, 2)]
    [InlineData(4, 5)]
    [InlineData(7, 8)]
    public void LockIconsFollowTheSavedProgress(int saved, int firstLocked)
    {
        Play.Start();
        PlayerPrefs.SetInt("UnlockedLevel", saved);
        Play.Do("click Play", "wait 0.1");
        // Trace for saved 4: Lock2 to Lock4 are hidden and Lock5 to Lock7 shown. Saved 0 still
        // leaves stage 1 open.
        for (int stage = 2; stage <= 7; stage++)
            Assert.Equal(stage >= firstLocked, Play.Shown("Lock" + stage));
    }
}
