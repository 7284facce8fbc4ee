/*
 * Checks the main menu, the animal shop, the sound toggles and the video rewards by clicking
 * through the GameTest helpers and reading PlayerPrefs, labels and audio sources. Tests that need
 * a returning player set first_time before loading. Ad outcomes are driven by writing
 * Advertisement.result and Advertisement.isInitialized. After each such change a frame is run
 * before the next click, so the menu sees the new value.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void FirstLaunchPaysOnceAndTurnsSoundOn()
    {
        // The first load grants 5000 coins and turns sound on; a second load still shows 5000, so
        // the grant is paid only once.
        Load("LiveMainMenu");
        Assert.Equal(5000f, PlayerPrefs.GetFloat("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(Get<Toggle>("Music").isOn);
        Assert.True(Get<AudioSource>("Music Source").isPlaying);

        Load("LiveMainMenu");
        Assert.Equal(5000f, PlayerPrefs.GetFloat("TotalCash"));
    }

    [Fact]
    public void TheTogglesFollowAndWriteSound()
    {
        // With first_time already set, the first-launch setup is skipped: sound stays 0 and both
        // toggles and the music start off.
        PlayerPrefs.SetInt("first_time", 1);
        Load("LiveMainMenu");
        Assert.False(Get<Toggle>("Music").isOn);
        Assert.False(Get<Toggle>("Sound").isOn);
        Assert.False(Get<AudioSource>("Music Source").isPlaying);

        // Either toggle writes sound and starts or stops the music: Sound turns it on, and two
        // clicks on Music end with it off and sound at 0.
        Click("Sound");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(Get<AudioSource>("Music Source").isPlaying);
        Click("Music");
        Click("Music");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.False(Get<AudioSource>("Music Source").isPlaying);
    }

    [Fact]
    public void ArrowsWrapAndTheShowcaseRunsThenIdles()
    {
        Load("LiveMainMenu");
        ControlMovement bear = Get<ControlMovement>("Bear Showcase");
        // Left from the first animal wraps to one priced 10000 that is not owned, so Buy shows
        // instead of PlayBtn; the showcase bear runs to waypoint 1 and idles once within
        // StopDistance.
        Click("Left");
        Assert.Equal("10000", Label("RequiredCash"));
        Assert.True(Shown("Buy"));
        Assert.False(Shown("PlayBtn"));
        Assert.Equal(1, bear.count);
        Assert.Equal("run", bear.GetComponent<Animation>().clip.name);
        Assert.True(WaitUntil(() => bear.GetComponent<Animation>().clip.name == "idle4Legs", 3));
        Assert.InRange(Vector3.Distance(bear.Waypoints[1].position, bear.transform.position), 0, bear.StopDistance);

        // Right returns to the owned animal, showing Selected and PlayBtn with count 0 and hiding
        // Right; three seconds later Right moves on to the animal priced 3000, with count 5.
        Click("Right");
        Assert.True(Shown("Selected"));
        Assert.True(Shown("PlayBtn"));
        Assert.Equal(0, bear.count);
        Assert.False(Shown("Right"));
        Wait(3);
        Click("Right");
        Assert.Equal("3000", Label("RequiredCash"));
        Assert.Equal(5, bear.count);
    }

    [Fact]
    public void BuyingWithEnoughCoinsUnlocksAndSelectSavesTheMapping()
    {
        Load("LiveMainMenu");
        // Right then Buy spends 3000 of the 5000, leaving 2000, and marks RobotStatus1. Select
        // then stores Selectanimal 2, the name stags and currentAnimal 3, so these keys use
        // different numbering.
        Click("Right");
        Click("Buy");
        Assert.Equal(2000f, PlayerPrefs.GetFloat("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("RobotStatus1"));
        Click("Select");
        Assert.Equal(2, PlayerPrefs.GetInt("Selectanimal"));
        Assert.Equal("stags", PlayerPrefs.GetString("SelectAnimal"));
        Assert.Equal(3, PlayerPrefs.GetInt("currentAnimal"));

        // PlayBtn maps Selectanimal to a name itself: 5 gives boar, and LevelSelection loads a
        // frame later.
        PlayerPrefs.SetInt("Selectanimal", 5);
        Click("PlayBtn");
        Assert.Equal("boar", PlayerPrefs.GetString("SelectAnimal"));
        Engine.Frame(Host.FrameLength);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void BuyingWithoutEnoughCoinsOpensTheSorryDialog()
    {
        // Buying the 10000 animal with 5000 opens SorryDialog and changes neither cash nor
        // RobotStatus5; SorryBack closes it.
        Load("LiveMainMenu");
        Click("Left");
        Click("Buy");
        Assert.True(Shown("SorryDialog"));
        Assert.Equal(5000f, PlayerPrefs.GetFloat("TotalCash"));
        Assert.Equal(0, PlayerPrefs.GetInt("RobotStatus5"));
        Click("SorryBack");
        Assert.False(Shown("SorryDialog"));

        // back from the open dialog reloads the main menu with the dialog closed.
        Click("Buy");
        Click("back");
        Engine.Frame(Host.FrameLength);
        Assert.Equal("LiveMainMenu", Application.loadedLevelName);
        Assert.False(Shown("SorryDialog"));
    }

    [Fact]
    public void AFinishedVideoPaysAndASkippedOrFailedOneDoesNot()
    {
        // A finished ad pays 5000, taking 5000 to 10000, and shows a Congratulations text; Skipped
        // and Failed results then pay nothing.
        Load("LiveMainMenu");
        Click("WatchVideoBtn");
        Assert.Equal(10000f, PlayerPrefs.GetFloat("TotalCash"));
        Assert.StartsWith("Congratulations", Label("CongoTxt"));
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            Advertisement.result = result;
            Engine.Frame(Host.FrameLength);
            Click("WatchVideoBtn");
            Assert.Equal(10000f, PlayerPrefs.GetFloat("TotalCash"));
        }

        // With ads not initialized, the watch button is hidden after the next frame.
        Advertisement.isInitialized = false;
        Engine.Frame(Host.FrameLength);
        Assert.False(Shown("WatchVideoBtn"));
    }

    [Fact]
    public void TheScoreScreenVideoPaysOncePerShowing()
    {
        // Level 9 fails at once, which brings up the fail menu and its ScoreBoard with its own
        // video button.
        Hunt("bear", 9);
        Wait(2);
        ScoreBoard board = Get<ScoreBoard>("LevelFail_Menu");
        float paid = PlayerPrefs.GetFloat("TotalCash");
        // A click followed by CallRewardAds adds 5000 once, and a second click after a frame adds
        // another 5000, so each showing pays once; a skipped result then adds nothing.
        Click("WatchVideoBtn");
        board.CallRewardAds();
        Assert.Equal(paid + 5000, PlayerPrefs.GetFloat("TotalCash"));
        Engine.Frame(Host.FrameLength);
        Click("WatchVideoBtn");
        Assert.Equal(paid + 10000, PlayerPrefs.GetFloat("TotalCash"));

        Advertisement.result = ShowResult.Skipped;
        Engine.Frame(Host.FrameLength);
        Click("WatchVideoBtn");
        Assert.Equal(paid + 10000, PlayerPrefs.GetFloat("TotalCash"));
    }

    [Fact]
    public void PickingAnAnimalByName()
    {
        Load("LiveMainMenu");
        Click("Animals");
        AnimalSelection pick = Get<AnimalSelection>("AnimalSelectionPanel");
        // Selecting tiger by name leaves the main menu loaded and writes no SelectAnimal; Back
        // then closes the panel.
        pick.AnimalSelecton("tiger");
        Engine.Frame(Host.FrameLength);
        Assert.Equal("LiveMainMenu", Application.loadedLevelName);
        Assert.Equal("", PlayerPrefs.GetString("SelectAnimal"));
        Click("Back");
        Assert.False(Shown("AnimalSelectionPanel"));

        Click("Animals");
        // The lion button stores currentAnimal 5 and the name lion, then LevelSelection loads on
        // the next frame.
        Click("lion");
        Assert.Equal(5, PlayerPrefs.GetInt("currentAnimal"));
        Assert.Equal("lion", PlayerPrefs.GetString("SelectAnimal"));
        Engine.Frame(Host.FrameLength);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }
}
