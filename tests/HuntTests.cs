/*
 * Drives the GamePlay scene through the GameTest helpers and checks the hunt rules by what they
 * leave behind: labels, shown menus, PlayerPrefs values, audio sources and GameManagerS fields.
 * Most tests start with Hunt(animal, level). That call returns the GameManagerS, so tests can call
 * its methods directly or send it messages. Game time then moves forward with Wait or a single
 * Engine.Frame before anything is asserted. The length of each wait decides which timed step has
 * already happened. Cash and unlocks outlive the scene, so they are read back from PlayerPrefs,
 * and keys such as Level and Levelup are written before Hunt to pick the stage.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HuntTests : GameTest
{
    /// <summary>Hears what the Player object is sent.</summary>
    class ShootingRecorder : MonoBehaviour
    {
        public List<bool> heard = new List<bool>();
        /// <summary>
        /// Unity's SendMessage finds this method by name even though it is private, so each
        /// shooting message sent to Player appends its flag; the tests compare the whole list, so
        /// both count and order matter.
        /// </summary>
        void shooting(bool value) { heard.Add(value); }
    }

    /// <summary>
    /// Click("1") picks level 1, and three seconds later GamePlay must be up with the first four
    /// BearLevel objects on and no wolf objects, while the objective asks for only two bears.
    /// </summary>
    [Fact]
    public void BearLevelOneFromTheMenusIsWonByTwoShots()
    {
        Load("LiveMainMenu");
        Click("PlayBtn");
        Wait(0.1f);
        Click("1");
        Wait(3);
        Assert.Equal("GamePlay", Application.loadedLevelName);
        GameManagerS gm = Get<GameManagerS>("GameManager");
        Assert.Equal(new[] { true, true, true, true, false }, gm.BearLevel.Take(5).Select(g => g.activeSelf));
        Assert.DoesNotContain(gm.wolfLevel, g => g.activeSelf);
        Assert.Equal(gm.PlayerPoints[0].transform.position, gm.player.transform.position);
        Assert.Equal("Hunt 2 bear ", Label("Objective"));
        // After this wait the timer reads 00:57, which fixes both the mm:ss format and the running
        // countdown.
        Wait(2);
        Assert.Equal("00:57", Label("Timer"));

        Shoot("bear");
        Shoot("bear");
        // One frame lets the kill count reach the Target label before it is read.
        Engine.Frame(Host.FrameLength);
        Assert.Equal("2 / 2", Label("Target"));
        // The win is paid and its menu opened only after about three seconds, hence 3.1: 1500
        // lands in LevelCash and bear_Level_2 becomes 1.
        Wait(3.1f);
        Assert.Equal(1500f, PlayerPrefs.GetFloat("LevelCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("bear_Level_2"));
        Assert.True(Shown("LevelComplete_Menu"));
        Assert.False(Shown("LevelFail_Menu"));
    }

    /// <summary>
    /// Level 1 gives about a minute: no fail menu at 59 seconds, one by 62, still paying 700,
    /// playing the GameManager clip instead of the fox attack sound, and leaving fox_Level_2 at 0.
    /// </summary>
    [Fact]
    public void RunningOutOfTimeLosesWithTheDeathClip()
    {
        Hunt("fox", 1);
        Wait(59);
        Assert.False(Shown("LevelFail_Menu"));
        Wait(3);
        Assert.Equal(700f, PlayerPrefs.GetFloat("LevelCash"));
        Assert.True(Shown("LevelFail_Menu"));
        Assert.True(Get<AudioSource>("GameManager").isPlaying);
        Assert.False(Get<AudioSource>("Fox Attack Sound").isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("fox_Level_2"));
    }

    /// <summary>
    /// Level 9 sets isGameOver as soon as Hunt returns, and the fail menu is up two seconds later.
    /// </summary>
    [Fact]
    public void ALevelOutsideOneToEightIsLostAtOnce()
    {
        GameManagerS gm = Hunt("lion", 9);
        Assert.True(gm.isGameOver);
        Wait(2);
        Assert.True(Shown("LevelFail_Menu"));
    }

    [Fact]
    public void DamageFollowsOnTheBarAndLabelAndDeathLoses()
    {
        GameManagerS gm = Hunt("boar", 2);
        // CalculatePlayerHealth subtracts the damage: 20 taken leaves 30 on both the slider and
        // the label, so health started at 50.
        gm.SendMessage("CalculatePlayerHealth", 20f);
        Assert.Equal(30f, gm.PlayerHealth.value);
        Assert.Equal("30", Label("PlayerHealth"));

        // 30 more reaches 0 and 7 more reaches -7, so health may go below zero while the label
        // stays at 0.
        gm.SendMessage("CalculatePlayerHealth", 30f);
        gm.SendMessage("CalculatePlayerHealth", 7f);
        Assert.Equal(-7f, gm.health);
        Assert.Equal("0", Label("PlayerHealth"));
        // Once dead, more damage leaves health at -7, yet all four hits each spawn a Blood clone.
        gm.SendMessage("CalculatePlayerHealth", 7f);
        Assert.Equal(-7f, gm.health);
        Assert.Equal(4, Engine.Objects.Count(g => g.name == "Blood(Clone)"));

        // Unlike the timeout, this death plays the boar attack sound and keeps the GameManager
        // clip silent, while still paying 700.
        Wait(2);
        Assert.True(Shown("LevelFail_Menu"));
        Assert.Equal(700f, PlayerPrefs.GetFloat("LevelCash"));
        Assert.True(Get<AudioSource>("Boar Attack Sound").isPlaying);
        Assert.False(Get<AudioSource>("GameManager").isPlaying);
    }

    [Fact]
    public void AStageTargetOpensTheLevelUpMenuAfterThreeSeconds()
    {
        // With Level 2, five single kills bring EnemyCounter back to 0 and raise Level to 3.
        PlayerPrefs.SetInt("Level", 2);
        GameManagerS gm = Hunt("bear", 1);
        for (int i = 0; i < 5; i++) gm.EnemyCount(1);
        Assert.Equal(0, gm.EnemyCounter);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        // The level-up menu is held back about three seconds: hidden at 2.9, shown at 3.1, with
        // time frozen and Controls hidden.
        Wait(2.9f);
        Assert.False(Shown("LevelUp_Menu"));
        Wait(0.2f);
        Assert.True(Shown("LevelUp_Menu"));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Shown("Controls"));
    }

    [Fact]
    public void StageRulesLevelBumpAndSkippedTargets()
    {
        // With Levelup 1 and Level 5, seven single kills still end with EnemyCounter at 0 but
        // leave Level at 5.
        PlayerPrefs.SetInt("Levelup", 1);
        PlayerPrefs.SetInt("Level", 5);
        GameManagerS gm = Hunt("bear", 1);
        for (int i = 0; i < 7; i++) gm.EnemyCount(1);
        Assert.Equal(0, gm.EnemyCounter);
        Assert.Equal(5, PlayerPrefs.GetInt("Level"));

        // With Levelup back at 0, kills of 3 and 3 step the count from 0 to 6, and no level-up
        // menu appears even after 3.5 seconds.
        PlayerPrefs.SetInt("Levelup", 0);
        gm = Hunt("bear", 1);
        gm.EnemyCount(3);
        gm.EnemyCount(3);
        Assert.Equal(6, gm.EnemyCounter);
        Wait(3.5f);
        Assert.False(Shown("LevelUp_Menu"));
    }

    [Fact]
    public void PlayerPositionSetsTheStageTargetAndMovesOnlyForStagesThreeToFive()
    {
        // Levelup 4 sets a target of 10 on both the TotalEnemy label and the enemy slider, and
        // puts the player at PlayerPoints[4].
        PlayerPrefs.SetInt("Levelup", 4);
        GameManagerS gm = Hunt("bear", 1);
        gm.playerPosition();
        Assert.Equal("10", Label("TotalEnemy"));
        Assert.Equal(10f, gm.EnemyHealth.maxValue);
        Assert.Equal(gm.PlayerPoints[4].transform.position, gm.player.transform.position);

        // Levelup 8 gives 13 but leaves the player where stage 4 put it.
        PlayerPrefs.SetInt("Levelup", 8);
        gm.playerPosition();
        Assert.Equal("13", Label("TotalEnemy"));
        Assert.Equal(gm.PlayerPoints[4].transform.position, gm.player.transform.position);
    }

    [Fact]
    public void PauseResumeAndMain()
    {
        Hunt("stags", 1);
        // Pause sets timeScale to 0, so two seconds of waiting leave the timer text unchanged; the
        // frame before reading lets the label settle first.
        Click("Pause");
        Assert.True(Shown("Pause_Menu"));
        Assert.Equal(0f, Time.timeScale);
        Engine.Frame(Host.FrameLength);
        string time = Label("Timer");
        Wait(2);
        Assert.Equal(time, Label("Timer"));
        Click("Resume");
        Assert.False(Shown("Pause_Menu"));
        Assert.Equal(1f, Time.timeScale);

        // Main loads the main menu and puts timeScale back to 1, so the next scene does not start
        // frozen.
        Click("Pause");
        Click("Main");
        Engine.Frame(Host.FrameLength);
        Assert.Equal("LiveMainMenu", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void NextRaisesTheLevelAndReloadsTheHuntButStageSevenGoesHome()
    {
        // Next after a level-1 win stores 2 in LevelLoaded and reloads the hunt, where the
        // objective grows to three bears.
        Hunt("bear", 1);
        Shoot("bear");
        Shoot("bear");
        Wait(3.1f);
        Click("Next");
        Wait(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelLoaded"));
        Assert.Equal("Hunt 3 bear ", Label("Objective"));

        // With Levelup 7, Next after a win loads the main menu instead of another hunt.
        PlayerPrefs.SetInt("Levelup", 7);
        Shoot("bear");
        Shoot("bear");
        Shoot("bear");
        Wait(3.1f);
        Click("Next");
        Engine.Frame(Host.FrameLength);
        Assert.Equal("LiveMainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void AttackFiresAnArrowThatTheActionCameraFollows()
    {
        GameManagerS gm = Hunt("bear", 1);
        // One attack spawns an arrow-tagged object, and the Bow's action camera then follows it.
        // It also counts a kill, hides one bear, disables humanControll, and sends Player true and
        // then false half a second later.
        ShootingRecorder player = GameObject.Find("Player").AddComponent<ShootingRecorder>();
        Shoot("bear");
        GameObject arrow = GameObject.FindWithTag("arrow");
        Assert.NotNull(arrow);
        Assert.Same(arrow.transform, Get<Gun>("Bow").actionCamera.target);
        Assert.Equal(1, gm.targetCounter);
        Assert.Equal(3, gm.BearLevel.Count(g => g.activeSelf));
        Assert.False(Get<CharacterController>("humanControll").enabled);
        Assert.Equal(new[] { true }, player.heard);
        Wait(0.5f);
        Assert.Equal(new[] { true, false }, player.heard);

        // Aimed straight up, at -90 degrees about x, a second attack changes neither the kill
        // count nor the number of active bears.
        GameObject.Find("Bow").transform.rotation = Quaternion.Euler(-90, 0, 0);
        Click("attack");
        Assert.Equal(1, gm.targetCounter);
        Assert.Equal(3, gm.BearLevel.Count(g => g.activeSelf));
    }

    [Fact]
    public void TheScoreScreenPaysOnceAndCountsUp()
    {
        // The 1500 reward reaches TotalCash as soon as the complete menu opens. Coins then counts
        // up from 0, is partway after 1.5 s and settles on 1500 a second later, and the final
        // check shows the count-up adds nothing more.
        Hunt("bear", 1);
        float before = PlayerPrefs.GetFloat("TotalCash");
        Shoot("bear");
        Shoot("bear");
        Wait(3.1f);
        Assert.Equal(before + 1500, PlayerPrefs.GetFloat("TotalCash"));
        Assert.Equal("0", Label("Coins"));
        Wait(1.5f);
        int shown = int.Parse(Label("Coins"));
        Assert.InRange(shown, 1, 1499);
        Assert.True(Get<AudioSource>("LevelComplete_Menu").isPlaying);
        Wait(1);
        Assert.Equal("1500", Label("Coins"));
        Assert.Equal(before + 1500, PlayerPrefs.GetFloat("TotalCash"));
    }
}
