/*
 * Checks the level and stage pickers: which buttons can be pressed given the saved unlock keys,
 * what a pick writes to PlayerPrefs, and which scene follows a frame or a wait later.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : GameTest
{
    [Fact]
    public void OnlyUnlockedLevelsOpenAndAPickLoadsTheHunt()
    {
        // Level 1 opens with no key, level 3 only through wolf_Level_3, and level 2 stays locked;
        // a pick is stored both under LevelLoaded and per animal.
        PlayerPrefs.SetString("SelectAnimal", "wolf");
        PlayerPrefs.SetInt("wolf_Level_3", 1);
        Load("LevelSelection");
        Assert.True(Get<Button>("1").interactable);
        Assert.False(Get<Button>("2").interactable);
        Assert.True(Get<Button>("3").interactable);

        Click("3");
        Assert.Equal(3, PlayerPrefs.GetInt("LevelLoaded"));
        Assert.Equal(3, PlayerPrefs.GetInt("LevelLoadedwolf"));
        Assert.True(Shown("Loading"));
        // The loading panel is gone by 2.4 s and GamePlay is up by 2.6 s.
        Wait(2.4f);
        Assert.False(Shown("LoadingPanel"));
        Wait(0.2f);
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.Equal("Hunt 3 wolf ", Label("Objective"));
    }

    [Fact]
    public void LevelSelectionBackGoesToTheMainMenu()
    {
        Load("LevelSelection");
        Click("back");
        Engine.Frame(Host.FrameLength);
        Assert.Equal("LiveMainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void StageButtonsOpenBelowLevelAndAPickStoresLevelup()
    {
        // Level reads 2 here and only stage 1 opens; picking it stores Levelup 1 and loads build
        // index 3, while back returns to index 0.
        Load("StageSelection");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.True(Get<Button>("1").interactable);
        Assert.False(Get<Button>("2").interactable);
        Click("1");
        Engine.Frame(Host.FrameLength);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("Levelup"));

        Load("StageSelection");
        Click("back");
        Engine.Frame(Host.FrameLength);
        Assert.Equal(0, Application.loadedLevel);
    }
}
