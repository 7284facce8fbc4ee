/*
 * Exercises the game's smaller scripts one at a time, mostly on single objects from Build, with
 * fields set before they wake, plus two checks inside the bear hunt scene. Time passes only
 * through Wait, WaitUntil and single host-length frames, so each timed assertion counts in those
 * steps.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class BehaviourTests : GameTest
{
    /// <summary>
    /// Passes when actual lies within the given distance of expected, so a within of 0 demands an
    /// exact match.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float within = 0.05f)
    {
        Assert.True(Vector3.Distance(expected, actual) <= within, "expected " + expected + ", got " + actual);
    }

    [Fact]
    public void TheArrowCameraFollowsBehindAndAboveThenParksAtTheQuiver()
    {
        Hunt("bear", 1);
        FollowArrow follow = Get<FollowArrow>("FPS Camera");
        CameraScript camera = Get<Gun>("Bow").actionCamera;
        Assert.False(camera.gameObject.activeSelf);
        Assert.True(Shown("FPS Camera"));

        // Yaw 90 turns the bow's forward from +Z to +X, so the arrow flies along +X and the camera
        // is expected 10 units behind it on X and 3 units above.
        GameObject.Find("Bow").transform.rotation = Quaternion.Euler(0, 90, 0);
        Click("attack");
        Wait(3);
        Assert.True(camera.gameObject.activeSelf);
        Transform arrow = GameObject.FindWithTag("arrow").transform;
        Near(arrow.position + new Vector3(-10, 3, 0), camera.transform.position);
        // The camera's forward, scaled by its distance to the arrow, must equal the offset to the
        // arrow, which holds only when the camera looks straight at it.
        Near(arrow.position - camera.transform.position, camera.transform.forward * Vector3.Distance(arrow.position, camera.transform.position));

        follow.UnFollow();
        Assert.False(camera.gameObject.activeSelf);
        Vector3 quiver = GameObject.Find("quiver").transform.position;
        Near(quiver, camera.transform.position, 0);

        // Three seconds on the arrow is gone, and following with no arrow leaves the camera parked
        // exactly at the quiver.
        Wait(3);
        Assert.False(GameObject.FindWithTag("arrow"));
        follow.FollowCamera();
        Wait(1);
        Near(quiver, camera.transform.position, 0);
    }

    [Fact]
    public void CameraFollowingLooksAtItsTargetAndSlidesRight()
    {
        Transform target = new GameObject("target").transform;
        target.position = new Vector3(0, 0, 10);
        CameraFollowing camera = Build<CameraFollowing>(c => c.target = target);
        Wait(1);
        Assert.InRange(camera.transform.position.x, 0.9f, 1.1f);
        Vector3 toTarget = target.position - camera.transform.position;
        Near(toTarget / toTarget.magnitude, camera.transform.forward, 0.01f);
    }

    [Fact]
    public void GameStartShowsTheAnimalsLevelAndChangeLevelSwaps()
    {
        GameObject[] levels = { new GameObject("L0"), new GameObject("L1"), new GameObject("L2") };
        foreach (GameObject level in levels) level.SetActive(false);
        // currentAnimal 1 picks Levels[1] as the only level shown.
        PlayerPrefs.SetInt("currentAnimal", 1);
        GameStart start = Build<GameStart>(s => s.Levels = levels);
        Assert.True(levels[1].activeSelf);
        Assert.False(levels[0].activeSelf);
        start.ChangeLevel(2);
        Assert.False(levels[1].activeSelf);
        Assert.True(levels[2].activeSelf);
    }

    [Fact]
    public void ArrowKeysMoveAtSpeedAndOppositeKeysCancel()
    {
        SimpleController walker = Build<SimpleController>(c => c.Speed = 3);
        Engine.Hold(KeyCode.UpArrow, true);
        Engine.Hold(KeyCode.LeftArrow, true);
        Wait(1);
        // Each arrow key adds Speed on its own axis, so up plus left for one second gives -3 on X
        // and 3 on Z, about 4.24 units of travel rather than 3.
        Near(new Vector3(-3, 0, 3), walker.transform.position);
        Engine.Hold(KeyCode.DownArrow, true);
        Engine.Hold(KeyCode.RightArrow, true);
        Wait(1);
        Near(new Vector3(-3, 0, 3), walker.transform.position);
    }

    [Fact]
    public void TheYawSweepTurnsAtItsTwoWindows()
    {
        rotation sweep = Build<rotation>(r => r.transform.rotation = Quaternion.Euler(0, 340, 0));
        Wait(1);
        Assert.InRange(sweep.transform.eulerAngles.y, 337, 343);
        Assert.True(WaitUntil(() => sweep.transform.eulerAngles.y >= 120 && sweep.transform.eulerAngles.y < 340, 6));
        Wait(1);
        Assert.InRange(sweep.transform.eulerAngles.y, 85, 100);
    }

    [Fact]
    public void DestroyedAfterItsTimeOrSoonAfterACollisionWithSoundOnlyWhenOn()
    {
        GameObject hit = Build<destoryTime>(d => d.gameObject.AddComponent<AudioSource>()).gameObject;
        Engine.Frame(Host.FrameLength);
        PlayerPrefs.SetInt("sound", 1);
        GameObject timed = Build<destoryTime>(d =>
        {
            d.destroyTime = 2;
            d.gameObject.AddComponent<AudioSource>();
        }).gameObject;
        Engine.Frame(Host.FrameLength);
        // The sound preference is 1 only from the second build on, and only that object's
        // AudioSource plays.
        Assert.True(timed.GetComponent<AudioSource>().isPlaying);
        Assert.False(hit.GetComponent<AudioSource>().isPlaying);

        hit.SendMessage("OnCollisionEnter", new Collision());
        Wait(0.4f);
        Assert.True(hit);
        Wait(0.2f);
        // After the collision the object survives 0.4 s and is gone by 0.6 s.
        Assert.False(hit);
        Wait(1.2f);
        Assert.True(timed);
        Wait(0.2f);
        // Counting the frame after its build, the timed object is still alive after 1.8 s more and
        // gone after 2 s more, matching destroyTime 2.
        Assert.False(timed);
    }

    [Fact]
    public void RagdollChildrenGetTheStartingVelocity()
    {
        GameObject child = new GameObject("limb");
        Rigidbody limb = child.AddComponent<Rigidbody>();
        RagdollForce ragdoll = Build<RagdollForce>(r =>
        {
            r.startingVelocity = new Vector3(1, 2, 3);
            child.transform.parent = r.transform;
            r.gameObject.AddComponent<Rigidbody>();
        });
        Engine.Frame(Host.FrameLength);
        // After one frame the child's Rigidbody and the object's own Rigidbody both carry
        // startingVelocity exactly.
        Near(new Vector3(1, 2, 3), limb.velocity, 0);
        Near(new Vector3(1, 2, 3), ragdoll.GetComponent<Rigidbody>().velocity, 0);
    }

    [Fact]
    public void RunPlaysAfterTheDelay()
    {
        AnimationConrol control = Build<AnimationConrol>(a =>
        {
            a.delay = 1;
            a.gameObject.AddComponent<Animation>();
        });
        Wait(0.9f);
        // Before the 1 s delay nothing has been played, so the stub's clip is still null; by 1.1 s
        // it is run.
        Assert.Null(control.GetComponent<Animation>().clip);
        Wait(0.2f);
        Assert.Equal("run", control.GetComponent<Animation>().clip.name);
    }

    [Fact]
    public void TheArcherGoesUnderTheSoldierAndTheCrosshairHidesUnderMenus()
    {
        Hunt("bear", 1);
        Assert.Same(GameObject.Find("Soldier").transform, GameObject.Find("archer").transform.parent);
        Rect crosshair = GUI.lastRect.Value;
        // The crosshair is drawn 72 by 72 at 45.5% across and 45.5% down the stub's 1280 by 720
        // screen.
        Assert.Equal(new Rect(1280 * 0.455f, 720 * 0.455f, 72, 72), crosshair);
        Click("Pause");
        Engine.Frame(Host.FrameLength);
        // With the pause menu up, no texture draw is recorded for the frame.
        Assert.Null(GUI.lastRect);
    }

    [Fact]
    public void TheStartOrientationIsNoted()
    {
        MethodInfo changed = typeof(StartAppBannerPlugin).GetMethod("hasOrientationChanged", BindingFlags.Instance | BindingFlags.NonPublic);
        Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
        StartAppBannerPlugin banner = Build<StartAppBannerPlugin>(b => { });
        Engine.Frame(Host.FrameLength);
        Input.deviceOrientation = DeviceOrientation.Unknown;
        Screen.orientation = ScreenOrientation.Portrait;
        Assert.True((bool)changed.Invoke(banner, null));
        // The first call after the screen turns to portrait reports a change and the second does
        // not, so each call notes the orientation it sees.
        Assert.False((bool)changed.Invoke(banner, null));
        // Restores the stub's initial orientation, since Screen holds it in a static field.
        Screen.orientation = ScreenOrientation.Landscape;
    }
}
