using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void FirstLaunchPaysOnceAndTurnsSoundOn()
    {
        Load("LiveMainMenu");
        Assert.Equal(5000f, PlayerPrefs.GetFloat("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(Get<UnityEngine.UI.Toggle>("Music").isOn);
        Assert.True(Get<AudioSource>("Music Source").isPlaying);

        Load("LiveMainMenu");
        Assert.Equal(5000f, PlayerPrefs.GetFloat("TotalCash"));
    }
}
