using UnityEngine;
using Xunit;

// The stand-in engine is global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh on the example's scenes.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        Scenes.Register();
    }

    /// <summary>Loads a scene and runs its first frame.</summary>
    protected static void Load(string scene)
    {
        Engine.Load(scene);
        Engine.Frame(Host.FrameLength);
    }

    protected static void Wait(float seconds)
    {
        Engine.Run(seconds, Host.FrameLength);
    }

    protected static void Click(string name)
    {
        Assert.True(Host.Click(name), "no button " + name);
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string Label(string name)
    {
        return Get<UnityEngine.UI.Text>(name).text;
    }
}
