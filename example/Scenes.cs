/*
 * Builds the objects of each scene index when the host loads it. Register gives the host one
 * builder per index, and Host.Load calls it after removing the old scene's unkept objects. Each
 * builder makes named objects, adds the game's scripts and fills their fields with the labels,
 * sliders, panels and buttons they use, so Commands can reach a button by name and Show can list
 * it. A builder only wires fields, and the scripts' Awake and Start run on the next frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene the scripts load by index, with the objects their fields name, wired as the
/// names say. The engine's scenes and art are not here: objects carry only names, texts and values.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Host.Load looks the index up in a dictionary, so loading an index registered nowhere
        // here throws KeyNotFoundException.
        Host.Register(0, MainMenuScene);
        Host.Register(1, StageSelectScene);
        Host.Register(2, OpponentScene);
        // Scenes 4 and 5 each hold a single script on an object named after it.
        Host.Register(4, () => Add<Loading2>("Loading2"));
        Host.Register(5, () => Add<Loading3>("Loading3"));
        foreach (int index in new[] { 3, 6, 7, 8, 9, 10, 11 })
            Host.Register(index, FightScene);
    }

    /// <summary>
    /// Each call makes a new object, which joins the host's list as it is constructed, and the
    /// component becomes that object's first component.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new() =>
        new GameObject(name, parent).AddComponent<T>();

    /// <summary>
    /// An inactive object and all its children are skipped by Frame, Show and Find until
    /// SetActive(true) is called on it.
    /// </summary>
    static GameObject Hidden(GameObject obj)
    {
        obj.SetActive(false);
        return obj;
    }

    static Text Label(string name, GameObject parent = null, string text = "")
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// With no up action the button only clicks. With one, click is wired as the press handler, so
    /// "press Up" and "release Up" call the two handlers, while "click Up" reports nothing to
    /// click.
    /// </summary>
    static GameObject Button(string name, GameObject parent, Action click, Action up = null)
    {
        var button = Add<Clickable>(name, parent);
        if (up == null)
            button.click = click;
        else
        {
            button.down = click;
            button.up = up;
        }
        return button.gameObject;
    }

    static Slider Health(string fighter, GameObject parent, out GameObject fillArea)
    {
        var bar = Add<Slider>(fighter + "Health", parent);
        // Both bars start full at 20 of 20, and the slider clamps later values into 0 to 20, so
        // damage past zero shows 0.
        bar.maxValue = 20;
        bar.value = 20;
        // The fill is a child of the bar, so hiding or destroying the bar takes it along.
        fillArea = new GameObject(fighter + "Fill", bar.gameObject);
        return bar;
    }

    /// <summary>Gives each AudioClip field of a script a clip of the field's name.</summary>
    static void Clips(object script)
    {
        // GetFields returns only public fields, so a private AudioClip field stays null, and a
        // public field named hit gets a clip named hit.
        foreach (var field in script.GetType().GetFields())
            if (field.FieldType == typeof(AudioClip))
                field.SetValue(script, new AudioClip(field.Name));
    }

    static void Music()
    {
        // The tag lets scripts reach this object through FindGameObjectWithTag, which returns the
        // first active object with that tag.
        var music = new GameObject("Music") { tag = "Music" };
        music.AddComponent<AudioSource>();
        music.AddComponent<Music>();
    }

    static void MainMenuScene()
    {
        // The three panels are children of Menu, so hiding a panel hides its buttons. Back and No
        // both call ExitButton.
        var menu = Add<MainMenu>("Menu");
        menu.mainScene = new GameObject("MainPanel", menu.gameObject);
        menu.controlsScene = new GameObject("ControlsPanel", menu.gameObject);
        menu.exitScene = new GameObject("ExitPanel", menu.gameObject);
        Button("Play", menu.mainScene, menu.PlayButton);
        Button("Controls", menu.mainScene, menu.ControlsButton);
        Button("Back", menu.controlsScene, menu.ExitButton);
        Button("Quit", menu.exitScene, menu.QuitButton);
        Button("No", menu.exitScene, menu.ExitButton);
        // Ads is a root object, and BannerAd's Awake marks it kept, so the banner object outlives
        // later loads while the rest of the menu is destroyed.
        menu.bannerAd = Add<BannerAd>("Ads");
        menu.adsView = menu.bannerAd.gameObject;
        menu.adsView.tag = "Ads";
        Music();
    }

    static void StageSelectScene()
    {
        var select = Add<SelectLevel>("SelectLevel");
        select.gameObject.tag = "SelectedLevel";
        Action[] stages = { select.Level1Button, select.Level2Button, select.Level3Button, select.Level4Button,
            select.Level5Button, select.Level6Button, select.Level7Button };
        // Level1 calls Level1Button, and so on up to Level7. The buttons and locks are separate
        // root objects, so hiding a lock leaves its button shown.
        for (int stage = 1; stage <= 7; stage++)
            Button("Level" + stage, null, stages[stage - 1]);
        select.buttonLock2 = new GameObject("Lock2");
        select.buttonLock3 = new GameObject("Lock3");
        select.buttonLock4 = new GameObject("Lock4");
        select.buttonLock5 = new GameObject("Lock5");
        select.buttonLock6 = new GameObject("Lock6");
        select.buttonLock7 = new GameObject("Lock7");
        Music();
    }

    static void OpponentScene()
    {
        var loading = Add<Loading>("Loading");
        var opponents = new GameObject[7];
        for (int stage = 1; stage <= 7; stage++)
            opponents[stage - 1] = Hidden(Label("Enemy" + stage, null, "Opponent " + stage).gameObject);
        loading.Enemy1 = opponents[0];
        loading.Enemy2 = opponents[1];
        loading.Enemy3 = opponents[2];
        loading.Enemy4 = opponents[3];
        loading.Enemy5 = opponents[4];
        loading.Enemy6 = opponents[5];
        loading.Enemy7 = opponents[6];
    }

    /// <summary>The fight of every stage; the scripts choose the stage's rules by the scene index.</summary>
    static void FightScene()
    {
        // Ring comes first: its Start hides the round objects before their own scripts start.
        var ring = Add<SceneControls>("Ring");
        // The ring carries its own AudioSource, and Clips fills the public AudioClip fields of
        // SceneControls with clips named after them.
        ring.gameObject.AddComponent<AudioSource>();
        Clips(ring);
        ring.crowdMusic = Add<AudioSource>("Crowd");
        ring.readyText = Label("ReadyText", null, "Ready").gameObject;

        // Several scripts share objects here: each chained assignment below gives every field on
        // its left the very same instance.
        var round = Add<RoundControls>("RoundControls");
        ring.roundControls = round.gameObject;
        ring.roundControlsScript = round;
        round.enemycounting = Add<AudioSource>("EnemyCounting", round.gameObject);
        round.playercounting = Add<AudioSource>("PlayerCounting", round.gameObject);

        // Timer, Round and both health bars are children of RoundObjects, so hiding it hides all
        // of them.
        ring.roundObjects = new GameObject("RoundObjects");
        round.roundTimerText = Label("Timer", ring.roundObjects);
        round.roundNumberText = Label("Round", ring.roundObjects);
        var playerHealth = Health("Player", ring.roundObjects, out GameObject playerFill);
        var enemyHealth = Health("Enemy", ring.roundObjects, out GameObject enemyFill);

        ring.gamePad = new GameObject("GamePad");
        var enemyCount = Label("EnemyCount");
        var playerCount = Label("PlayerCount");
        // Each countdown label is handed out twice: as a hidden object to the fields named
        // CountdownText and as a Text to the timer fields. EnemyCount is both SceneControls' first
        // timer text and RoundControls' enemy timer.
        ring.enemyCountdownText = round.enemyCountdownText = Hidden(enemyCount.gameObject);
        ring.playerCountdownText = round.playerCountdownText = Hidden(playerCount.gameObject);
        ring.countdownTimerText = round.enemyCountdownTimerText = enemyCount;
        ring.countdownTimerText2 = round.playerCountdownTimerText = playerCount;

        var player = Add<PlayerControls>("Player");
        var enemy = Add<EnemyControls>("Enemy");
        var points = Add<Points>("Points");
        ring.Player = player.gameObject;
        ring.Enemy = enemy.gameObject;
        ring.enemyControls = round.enemyControls = points.enemyControls = player.enemyControls = enemy;
        ring.pointsScript = player.points = enemy.points = points;
        round.playerControls = points.playerControls = enemy.playerControls = player;
        // One Referee animator fills all three referee fields. It has no clips, so its triggers
        // start nothing.
        ring.refAnimator = round.playerRefAnimator = round.enemyRefAnimator = Add<Animator>("Referee");

        player.playerAnimator = player.gameObject.AddComponent<Animator>();
        player.gameObject.AddComponent<AudioSource>();
        Clips(player);
        player.roundControls = round;
        player.sceneControls = ring;
        player.healthBar = playerHealth;
        player.fillArea = playerFill;
        // The clips that set the flags no script sets.
        player.playerAnimator.AddClip(0.5f, on => player.isDodging = on, "isMovingLeft", "isMovingRight");
        // A trigger sets its flag true for the clip's seconds: a punch trigger holds isPunching
        // for 0.4 s, about twelve frames at the 1/30 step and time scale 1. A second trigger while
        // one plays starts another routine, and the first to end sets the flag false.
        player.playerAnimator.AddClip(0.4f, on => player.isPunching = on,
            "isPunchingHigh", "isPunchingLow", "isPunchingHigh2", "isPunchingLow2", "SuperPunch");
        player.playerAnimator.AddClip(0.4f, on => player.isHit = on, "HitLeft", "HitRight");

        enemy.enemyAnimator = enemy.gameObject.AddComponent<Animator>();
        enemy.gameObject.AddComponent<AudioSource>();
        Clips(enemy);
        enemy.healthBar = enemyHealth;
        enemy.fillArea = enemyFill;
        // Enemy punch triggers drive only isPunching, and no enemy hit or dodge clips are tied.
        enemy.enemyAnimator.AddClip(0.4f, on => enemy.isPunching = on, "Punch1", "Punch2", "Punch3", "Punch4");

        // The gamepad buttons are children of GamePad, so hiding it takes them off screen and out
        // of Find's reach.
        Button("A", ring.gamePad, player.buttonA);
        Button("B", ring.gamePad, player.buttonB);
        Button("Left", ring.gamePad, player.leftButton);
        Button("Right", ring.gamePad, player.rightButton);
        // Up and Down take a separate press and release, as "press Up" then "release Up".
        Button("Up", ring.gamePad, player.buttonUpPressed, player.buttonUpReleased);
        Button("Down", ring.gamePad, player.downButtonPressed, player.downButtonReleased);
        // The Super button is the only gamepad button whose object a script field holds.
        player.SuperPunchButton = Button("Super", ring.gamePad, player.SuperButton);

        points.PlayerpunchesThrownText = Label("PunchesThrown", points.gameObject);
        points.PlayerpunchesLandedText = Label("PunchesLanded", points.gameObject);
        points.PlayerDodgeText = Label("PunchesDodged", points.gameObject);
        points.PlayerBlockText = Label("PunchesBlocked", points.gameObject);
        points.EnemypunchesLandedText = Label("PunchesHit", points.gameObject);

        // The round-over and pause panels start hidden, so their buttons can be reached only once
        // a script shows them.
        ring.roundOver = Hidden(new GameObject("RoundOver"));
        ring.roundNumberText = Label("RoundNumber", ring.roundOver);
        Button("Continue", ring.roundOver, ring.ResumeRound);

        ring.pauseScene = Hidden(new GameObject("Pause"));
        Button("Resume", ring.pauseScene, ring.ResumeButton);
        // Pause and GameOver each have a button named Quit, and Find returns the first active one,
        // so whichever panel is shown is the one reached.
        Button("Quit", ring.pauseScene, ring.QuitButton);

        // One interstitial object serves both result screens.
        var ads = Add<Ads>("Interstitial");

        var gameOver = Add<GameOver>("GameOver");
        // The GameOver script sits on its own hidden panel, so its Update does not run until the
        // panel is shown.
        ring.gameOverScene = gameOver.gameOverScene = Hidden(gameOver.gameObject);
        gameOver.points = points;
        gameOver.pointsText = Label("PointsText", gameOver.gameObject);
        gameOver.ads = ads;
        Button("Restart", gameOver.gameObject, gameOver.RestartButton);
        Button("Quit", gameOver.gameObject, gameOver.QuitButton);

        var levelComplete = Add<LevelComplete>("LevelComplete");
        // LevelComplete follows the same pattern: the script and its panel are one hidden object,
        // and its public clips are filled by name.
        ring.levelCompleteScene = levelComplete.levelCompleteScene = Hidden(levelComplete.gameObject);
        Clips(levelComplete);
        levelComplete.points = points;
        levelComplete.pointsText = Label("PointsText", levelComplete.gameObject);
        levelComplete.ads = ads;
        Button("Exit", levelComplete.gameObject, levelComplete.ExitButton);
        Button("Retry", levelComplete.gameObject, levelComplete.RetryButton);
        Button("Levels", levelComplete.gameObject, levelComplete.LevelsButton);
    }
}
