using System;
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

    /// <summary>Runs frames until the condition holds, for at most that long.</summary>
    protected static bool WaitUntil(Func<bool> condition, float seconds)
    {
        for (float t = 0; t < seconds && !condition(); t += Host.FrameLength) Engine.Frame(Host.FrameLength);
        return condition();
    }

    /// <summary>Opens GamePlay on a level of an animal, as a level pick leaves the preferences.</summary>
    protected static GameManagerS Hunt(string animal, int level)
    {
        PlayerPrefs.SetString("SelectAnimal", animal);
        PlayerPrefs.SetInt("LevelLoaded", level);
        Load("GamePlay");
        return Get<GameManagerS>("GameManager");
    }

    /// <summary>Aims the bow at an active animal of that name and presses attack.</summary>
    protected static void Shoot(string animal)
    {
        Assert.True(Host.Aim(animal));
        Click("attack");
    }

    /// <summary>Builds one object with a script whose fields are set before it wakes.</summary>
    protected static T Build<T>(Action<T> setup) where T : MonoBehaviour, new()
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        T script = go.AddComponent<T>();
        setup(script);
        go.SetActive(true);
        return script;
    }

    protected static void Click(string name)
    {
        Assert.True(Host.Click(name), "no button " + name);
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>Whether an active object with that name is in the scene.</summary>
    protected static bool Shown(string name)
    {
        return GameObject.Find(name);
    }

    protected static string Label(string name)
    {
        return Get<UnityEngine.UI.Text>(name).text;
    }
}
