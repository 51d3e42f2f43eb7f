/*
 * Plays the career mode from the main menu into a knockout fight, then checks the warm-up show,
 * fighter and opponent switching, the tutorial, effects, sounds and the referee image. Every
 * timing rests on the world clock advanced by "wait" commands, so the seconds used here depend on
 * one another: the warm-up runs 45.4 s, and the fight helpers wait past it before acting. Fighters
 * are read through the config's player characters, which the game swaps in place when a partner or
 * opponent comes in. Touch zones are found by index on the GameController's TouchController.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
    /// <summary>
    /// Whichever character is currently fighting, not a fixed fighter.
    /// </summary>
    static CharacterInfoEditor.CharacterInfo Fighter1 { get { return UFE.config.player1Character; } }
    static CharacterInfoEditor.CharacterInfo Fighter2 { get { return UFE.config.player2Character; } }

    /// <summary>
    /// Index 0 is the punch zone, 11 fire, 12 switch player, 5 to 9 the gauge moves and 13 to 16
    /// the tutorial-hidden controls, as the tests below use them.
    /// </summary>
    static TouchableControl Zone(int i) { return Tagged("GameController").GetComponent<TouchController>().touchZones[i]; }

    /// <summary>Main menu, career, the knockout ladder's next and the versus menu's next: the warm-up.</summary>
    void WarmUp()
    {
        Do("click MainMenuListener.GoToCareerModeScreen", "click SuddenDeathTournamentScript.nextButtonClicked", "click VersusMenuListener.nextMatchButtonClicked");
    }

    /// <summary>The first knockout fight, 0.6 s after the warm-up ends (it lasts 45.4 s).</summary>
    void KnockoutFight() { WarmUp(); Do("wait 46"); }

    /// <summary>The opponent is stunned for a few frames, as a hit leaves it.</summary>
    static void Stun()
    {
        // A hit leaves the opponent Stunned, and the tutorial steps advance on that change, so 0.2
        // s of Stunned followed by Resting stands in for one hit.
        ControlsScript opponent = GameObject.Find("Player2").GetComponent<ControlsScript>();
        opponent.currentSubState = SubStates.Stunned;
        World.Run(0.2f);
        opponent.currentSubState = SubStates.Resting;
    }

    [Fact]
    public void WarmUpShowsTheProcessionThenEachPairThenStartsTheFight()
    {
        WarmUp();
        // One second in, the drummer procession is walking in one of the three arenas, the header
        // menu is hidden, and no fighter is shown yet.
        Do("wait 1");
        WarmUpPlayersMenuListener warmUp = WarmUpPlayersMenuListener.Share;
        Assert.Contains(Tagged("Areana").name, new[] { "4(Clone)", "5(Clone)", "6(Clone)" });
        Assert.Same(Tagged("Areana").transform, warmUp.Position2.transform.parent);
        Assert.False(UFEBridgeScript.instance.HeaderMenu.activeSelf);
        Assert.True(warmUp.DhoolWalking);
        Assert.Equal("Dhool", warmUp.DhoolWala.GetComponent<Animator>().playedState);
        Assert.Equal("Chela", warmUp.Chela2.GetComponent<Animator>().playedState);
        // The drummer is still short of z 45.2, so the walk is in progress.
        Assert.True(warmUp.DhoolWala.transform.position.z < 45.2f);
        Assert.False(warmUp.player1.activeSelf || warmUp.player2.activeSelf);
        CutSceneCamera cutScene = Tagged("MainCamera").GetComponent<CutSceneCamera>();
        Assert.True(cutScene.enabled);
        // The cut-scene camera follows the first child of the object being shown.
        Assert.Same(warmUp.DhoolWala.transform.GetChild(0), cutScene.target);

        // At 16 s the first pair, the player and its partner, is shown with the partner warming
        // up.
        Do("wait 15");
        Assert.True(warmUp.player1.activeSelf && warmUp.player3.activeSelf);
        Assert.False(warmUp.player2.activeSelf || warmUp.player4.activeSelf);
        Assert.Equal("WarmupAnimation", warmUp.player3.GetComponent<Animator>().playedState);
        Assert.Same(warmUp.player1.transform.GetChild(0), cutScene.target);

        // At 31 s the opponent pair replaces it.
        Do("wait 15");
        Assert.True(warmUp.player2.activeSelf && warmUp.player4.activeSelf);
        Assert.False(warmUp.player1.activeSelf);
        Assert.Equal("Opponent 1", warmUp.player2Name.text);
        Assert.Same(warmUp.player2.transform.GetChild(0), cutScene.target);
        // "not found" would be printed if a name or animation lookup failed during the show.
        Assert.DoesNotContain("not found", Printed);

        // At 46 s the warm-up has ended and the fight scene is up.
        Do("wait 15");
        // The banner is hidden and the ad state marks the fight as playing.
        Assert.False(Find<AdController>().bannerView.isShowing);
        Assert.Equal(AdConstants.States.OnPlaying, AdConstants.currentState);
        // The chosen enemy index decides who fights as player 2.
        Assert.Same(UFE.config.characters[UFEBridgeScript.instance.enemyIndex], Fighter2);
        Assert.NotNull(GameObject.Find("Game"));
        Assert.NotNull(DefaultBattleGUI.Share);
        Camera camera = Tagged("MainCamera").GetComponent<Camera>();
        // The fight camera settings replace the cut-scene ones.
        Assert.Equal(20, camera.fieldOfView);
        Assert.Equal(10, camera.nearClipPlane);
        // The warm-up menu is destroyed, and no warm-up fighter tagged Player1 to Player4 is left.
        Assert.True(warmUp == null);
        foreach (string tag in new[] { "Player1", "Player2", "Player3", "Player4" }) Assert.Null(Tagged(tag));
    }

    [Fact]
    public void FightStartsWithTheBannerFlagOnAndNoUIObject()
    {
        WarmUp();
        // The fight is expected to start even with no active object tagged UI.
        Tagged("UI").SetActive(false);
        Do("wait 46");
        Assert.NotNull(GameObject.Find("Game"));
        Assert.NotNull(DefaultBattleGUI.Share);
    }

    [Fact]
    public void ComboManagerShowsThePartnerAndTurnsZonesOnByTimeAndGauge()
    {
        KnockoutFight();
        ComboManager combo = ComboManager.Share;
        // The partner waiting on the bench is character 8 for player 17.
        Assert.Equal("8(Clone)", Tagged("WaitingPlayer1").name);
        Assert.Equal("CharacterAvatar/8", combo.PlayerAvatar.sprite.name);
        // At the start no gauge move zone and no switch zone is on.
        for (int i = 4; i < 10; i++) Assert.False(Zone(i).Enabled());
        Assert.False(Zone(12).Enabled());

        Fighter1.currentGaugePoints = Fighter1.maxGaugePoints;
        Do("wait 0.1");
        // A full gauge enables one random move zone from 5 to 9, and a gauge of 100 turns it off
        // again.
        int zone = combo.randomenumber;
        Assert.InRange(zone, 5, 9);
        Assert.True(Zone(zone).Enabled());
        Fighter1.currentGaugePoints = 100;
        Do("wait 0.1");
        Assert.False(Zone(zone).Enabled());

        combo.FireButtonDisable();
        Assert.False(Zone(11).Enabled());
        combo.FireButtonEnable();
        Assert.True(Zone(11).Enabled());

        // Some 11 s in, the switch zone opens and the cover over the partner's avatar is empty and
        // hidden.
        Do("wait 11");
        Assert.True(Zone(12).Enabled());
        Assert.Equal(0, combo.CoverAvatar.value);
        Assert.False(combo.CoverAvatar.gameObject.activeSelf);
    }

    [Fact]
    public void SwitchPlayerButtonBringsThePartnerIntoTheFight()
    {
        KnockoutFight();
        // After the 10 s wait the switch button swaps in the partner, and player 17 goes onto the
        // bench.
        Do("wait 10", "button SwitchPlayer", "wait 1");
        Assert.Equal("Fighter 24", Fighter1.characterName);
        Assert.Same(Fighter1, GameObject.Find("Player1").GetComponent<ControlsScript>().myInfo);
        Assert.Equal("1(Clone)", Tagged("WaitingPlayer1").name);
        Assert.Contains("UFE: fight starts, Fighter 24 vs Opponent 1", Printed);
    }

    [Fact]
    public void HealthIsKeptForTheWaitingFighterAndOpponentAcrossSwitches()
    {
        KnockoutFight();
        Do("wait 10");
        Fighter1.currentLifePoints = 1000;
        Fighter2.currentLifePoints = 900;
        Do("wait 0.1", "click ComboManager.switchPlayer", "wait 1");
        // The partner comes in with 1600 and the opponent keeps 900. The bench bar shows the
        // benched fighter's 1000 of 1600, that is 0.625.
        Assert.Equal(1600, Fighter1.currentLifePoints);
        Assert.Equal(900, Fighter2.currentLifePoints);
        Assert.Equal(1000f / 1600, ComboManager.Share.WaitingPlayerPower.value);

        // Switching back after another 10 s brings player 17 back with the 1000 it left with, and
        // the battle GUI's life target follows.
        Do("wait 10", "click ComboManager.switchPlayer", "wait 1");
        Assert.Equal("Fighter 17", Fighter1.characterName);
        Assert.Equal(1000, Fighter1.currentLifePoints);
        Assert.Equal(1000, DefaultBattleGUI.Share.player1.targetLife);

        Do("button SwitchEnemy", "wait 1");
        // The opponent's switch keeps the player's life. The bench bar shows Opponent 1's 900 of
        // 1300, about 0.69.
        Assert.Equal("Opponent 2", Fighter2.characterName);
        Assert.Equal(1000, Fighter1.currentLifePoints);
        Assert.Equal(900f / 1300, AiSwitch.Share.WaitingEnemyPower.value);
        Do("button SwitchEnemy", "wait 1");
        Assert.Equal("Opponent 1", Fighter2.characterName);
        // Opponent 1 returns with the 900 it had when benched.
        Assert.Equal(900, Fighter2.currentLifePoints);
    }

    [Fact]
    public void AiSwitchShowsTheWaitingOpponentAndSwitchesOnTheButton()
    {
        KnockoutFight();
        Do("wait 1");
        AiSwitch ai = AiSwitch.Share;
        // After 1 s in, Opponent 2, avatar 2, waits with a full bar; after a switch Opponent 1's
        // model waits instead.
        Assert.Equal("2(Clone)", Tagged("WaitingPlayer2").name);
        Assert.Equal("CharacterAvatar/2", ai.EnemyAvatar.sprite.name);
        Assert.Equal(1, ai.WaitingEnemyPower.value);
        Do("button SwitchEnemy", "wait 1");
        Assert.Equal("Opponent 2", Fighter2.characterName);
        Assert.Equal("1(Clone)", Tagged("WaitingPlayer2").name);
    }

    [Fact]
    public void OpponentSwitchesOnceWhenItsLifeFallsUnderAQuarter()
    {
        KnockoutFight();
        Do("wait 1");
        // Opponent 1's maximum is 1300, a quarter of it is 325, and the rule is strictly under, so
        // 325 keeps it in and 324 brings in Opponent 2 at 1600.
        Fighter2.currentLifePoints = 325;
        Do("wait 1");
        Assert.Equal("Opponent 1", Fighter2.characterName);
        Fighter2.currentLifePoints = 324;
        Do("wait 1");
        Assert.Equal("Opponent 2", Fighter2.characterName);
        Assert.Equal(1600, Fighter2.currentLifePoints);
        // Opponent 2 at 100 is far under a quarter, yet no second switch happens.
        Fighter2.currentLifePoints = 100;
        Do("wait 1");
        Assert.Equal("Opponent 2", Fighter2.characterName);
    }

    [Fact]
    public void TutorialWalksThroughEachStepOnTheOpponentsStun()
    {
        Do("click MainMenuListener.quickStartButtonClicked", "click EpisodeMenuSelection.WhiteBeltButton",
            "click MapMenuListener.levelButtonClicked 1", "click VersusMenuListener.nextMatchButtonClicked", "wait 53");
        UnityEngine.UI.Text message = DefaultBattleGUI.Share.TutorialMsg;
        Assert.Equal("Move The JoyStick in All Direction ", message.text);
        // The punch zone stays off until the stick has been moved both ways on both axes.
        Assert.False(Zone(0).Enabled());
        Do("axis P1KeyboardHorizontal 1", "axis P1KeyboardHorizontal -1", "axis P1KeyboardVertical 1", "axis P1KeyboardVertical -1", "wait 3");
        Assert.Equal("Now Press Button and Punch the Opponent ", message.text);
        Assert.True(Zone(0).Enabled());
        // Output is counted only from here on, so earlier blinks do not count.
        int start = Printed.Length;
        foreach (string next in new[] { "Now Press Button to Kick", "Now Press Button to Straight Punch",
            "Now Press the Button to Overhead Kick the Opponent", "Now Fire the Opponent", "Now Attack the Opponent Until Your Stamina Is Full " })
        {
            Stun();
            Assert.Equal("Great! You did a damage to the Opponent", message.text);
            Do("wait 4.1");
            Assert.Equal(next, message.text);
        }
        // Each hit ran its step once: one blink of the next button, for the four steps that blink one.
        Assert.Equal(4, Regex.Matches(Printed.Substring(start), "ButtonBlimk").Count);
        // A full gauge moves to the combo step within 2.1 s, and a hit there leads to the switch
        // step 24.1 s later, with the switch zone on.
        Fighter1.currentGaugePoints = Fighter1.maxGaugePoints;
        Do("wait 2.1");
        Assert.Equal("Now Press Button and Perform Combo", message.text);
        Stun();
        Do("wait 24.1");
        Assert.Equal("U Can Switch The Player By Taping On Waiting Player's Image ", message.text);
        Assert.True(Zone(12).Enabled());
        Do("wait 3.1");
        // 3.1 s later the tutorial removes itself, having printed its switch line once. The CPU
        // takes player 2 and the timer runs.
        Assert.Null(Find<TutorialManager>());
        Assert.Single(Regex.Matches(Printed, "switch player tutrial manager"));
        Assert.True(UFE.GetCPU(2));
        Assert.False(UFE.timerPaused);
    }

    [Fact]
    public void TutorialHidesItselfAndTurnsTheControlsOnOutsideEpisodeOneLevelOne()
    {
        // Three stars on level 1 open level 2, which has no tutorial.
        PlayerPrefs.SetInt("Stars_17_24_1_1", 3);
        Do("click MainMenuListener.quickStartButtonClicked", "click EpisodeMenuSelection.WhiteBeltButton",
            "click MapMenuListener.levelButtonClicked 2", "click VersusMenuListener.nextMatchButtonClicked", "wait 46");
        Assert.Equal(2, GameConstants.MapLevelNo);
        Do("wait 1");
        Assert.Null(Find<TutorialManager>());
        // Without the tutorial the four basic zones and the stick are on, while zones 13 to 16
        // stay off.
        for (int i = 0; i < 4; i++) Assert.True(Zone(i).Enabled());
        for (int i = 13; i < 17; i++) Assert.False(Zone(i).Enabled());
        Assert.True(Tagged("GameController").GetComponent<TouchController>().sticks[0].Enabled());
    }

    [Fact]
    public void EffectsShowBloodThenHideItAndTheLowPowerSprite()
    {
        KnockoutFight();
        InGameEffectsMenuManager effects = InGameEffectsMenuManager.instance;
        effects.displayOwnPlayerBoold();
        effects.displayOpponentPlayerBoold();
        // Both blood overlays are up within 0.3 s and gone by 1.1 s.
        Do("wait 0.3");
        Assert.True(effects.ownPlayerBlood.activeSelf && effects.opponentPlayerBlood.activeSelf);
        Do("wait 0.8");
        Assert.False(effects.ownPlayerBlood.activeSelf || effects.opponentPlayerBlood.activeSelf);
        effects.displayOwnLowPowerSprite();
        Assert.True(effects.ownPlayerLowPowerBlood.activeSelf);
        effects.hideOwnLowPowerSprite();
        Assert.False(effects.ownPlayerLowPowerBlood.activeSelf);
    }

    static void PlayEverySound(SoundEffectManager sounds)
    {
        sounds.playBellSoundClip();
        sounds.playHeartBeatSound();
        sounds.playPlayerDeathSound();
    }

    [Fact]
    public void SoundsPlayCrowdBellCheeringHeartbeatAndDeath()
    {
        KnockoutFight();
        SoundEffectManager sounds = SoundEffectManager.instance;
        Assert.True(sounds.crowdSoundBG.isPlaying);
        // The crowd loop plays during the fight while the menu music is stopped.
        Assert.False(BackgroundMusicController.instance.GetComponent<AudioSource>().isPlaying);
        PlayEverySound(sounds);
        Assert.True(sounds.heartBeatSound.isPlaying);
        // Crowd cheering plays although playCrowdCheeringVictory is not called, so one of the
        // three calls starts it.
        Assert.True(sounds.crowdCheeringVictory.isPlaying);
        // One-shot clips are seen only through this printed line.
        Assert.Contains("Sound plays once: bellSoundClip", Printed);
        Assert.Contains("Sound plays once: deathSoundClip", Printed);
        sounds.stopHeartBeatSound();
        Assert.False(sounds.heartBeatSound.isPlaying);
    }

    [Fact]
    public void NoSoundPlaysWithSoundOff()
    {
        // Passing True to this handler switches sound off.
        Do("click MainMenuListener.SoundOnOff True");
        // Only output after sound is off is checked.
        int start = Printed.Length;
        KnockoutFight();
        PlayEverySound(SoundEffectManager.instance);
        SoundEffectManager.instance.playCrowdCheeringVictory();
        Assert.DoesNotContain("Sound plays", Printed.Substring(start));
    }

    [Fact]
    public void RefereeImageAlternatesTwoSpritesAndTheSwitchGlowShows()
    {
        KnockoutFight();
        ImageChanges referee = Find<ImageChanges>();
        Assert.True(ComboManager.Share.SwitchPlayerAvatarGlow.gameObject.activeSelf);
        Sprite[] seen = new Sprite[3];
        // Sampling every 0.5 s gives two different sprites from the referee's pair, and the third
        // sample matches the first.
        for (int i = 0; i < 3; i++) { Do("wait 0.5"); seen[i] = referee.Rafree.sprite; }
        Assert.Contains(seen[0], referee.Empire);
        Assert.Contains(seen[1], referee.Empire);
        Assert.NotSame(seen[0], seen[1]);
        Assert.Same(seen[0], seen[2]);
    }
}
