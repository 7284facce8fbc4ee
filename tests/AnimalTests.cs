/*
 * Runs the animals' AI in the GamePlay scene on level 1 and checks three behaviours. A bear visits
 * its patrol points in order and wraps back to the first. A wolf runs at a nearby player, bites
 * until health falls, and takes up its patrol point again once the player is away. A stag attacks
 * at close range and chases again after the player steps back.
 */
using UnityEngine;
using Xunit;

public class AnimalTests : GameTest
{
    [Fact]
    public void PatrolsItsPointsInOrderAndWraps()
    {
        AI ai = Hunt("bear", 1).BearLevel[0].GetComponent<AI>();
        Engine.Frame(Host.FrameLength);
        Assert.Same(ai.Points[1], ai.currentPoint);
        Assert.True(WaitUntil(() => ai.currentPoint == ai.Points[2], 5));
        Assert.True(WaitUntil(() => ai.currentPoint == ai.Points[0], 5));
    }

    [Fact]
    public void ChasesAttacksAndResumesItsPatrolAwayFromThePlayer()
    {
        GameManagerS gm = Hunt("wolf", 1);
        GameObject wolf = gm.wolfLevel[0];
        AI ai = wolf.GetComponent<AI>();
        GameObject player = GameObject.Find("Player");

        player.transform.position = wolf.transform.position + new Vector3(0, 0, 8);
        Engine.Frame(Host.FrameLength);
        Assert.Equal("run", wolf.GetComponent<Animation>().clip.name);
        Assert.Same(player, ai.currentPoint);

        // Health dropping below 50 within two seconds is taken as the wolf's bite having landed.
        Assert.True(WaitUntil(() => gm.health < 50, 2));
        Assert.Equal("runBite", wolf.GetComponent<Animation>().clip.name);

        player.transform.position = new Vector3(0, 0, 0);
        Engine.Frame(Host.FrameLength);
        Assert.Same(ai.Points[ai.tempIndex], ai.currentPoint);
    }

    [Fact]
    public void AStagThatAttackedChasesAgainOnceThePlayerBacksOffInsideTheRadius()
    {
        GameObject stag = Hunt("stags", 1).StagsLevel[0];
        GameObject player = GameObject.Find("Player");

        player.transform.position = stag.transform.position + new Vector3(0, 0, 3);
        Engine.Frame(Host.FrameLength);
        Assert.Equal("hornAttack1", stag.GetComponent<Animation>().clip.name);

        player.transform.position = stag.transform.position + new Vector3(0, 0, 8);
        // Passes once the stag closes the gap from 8 units to under 5 within two seconds.
        Assert.True(WaitUntil(() => Vector3.Distance(stag.transform.position, player.transform.position) < 5, 2));
    }
}
