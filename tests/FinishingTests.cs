/*
 * Plays stages Scene9 to Scene17 the same way as the earlier stages, checking the captured scene
 * loads and LoadingScene.SceneNumber at the end. The stage order is not numeric: Scene10 sets 12,
 * Scene12 sets 11 and Scene11 sets 13. Scene16 and Scene17 both set 18 and wait long enough after
 * next for the loading bar to open HomePage as well.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The stages from mixing to packing, each played from its start to the next scene.
/// </summary>
public class FinishingTests
{
    [Fact]
    public void Scene9MixesFivePieces()
    {
        Play.Start("Scene9", "tap wheel1", "wait 1.5", "tap btnObject", "wait 2.5");
        for (int i = 1; i <= 5; i++)
            Play.Then("drag rub" + i + " machine");
        Play.Then("wait 4", "tap wheel2", "wait 2.5");
        Play.AssertOnScreen();

        var printed = Play.Then("tap next", "wait 2.5");

        Assert.Equal(new[] { "LoadingScene" }, Play.Loads(printed));
        Assert.Equal(10, LoadingScene.SceneNumber);
    }

    [Fact]
    public void Scene10CutsAndDrillsWithTheMachinesReshapingTheCollider()
    {
        Play.Start("Scene10", "wait 2.5", "drag pencutter wood");
        var collider = Play.Object("pencutter").GetComponent<BoxCollider>();
        // The collider centre is compared as two-decimal text: the first drag must move it to
        // (-1.79, -0.82, 0.00), and the machine pass must move it to (-1.43, -0.10, 0.00).
        Assert.Equal("(-1.79, -0.82, 0.00)", collider.center.ToString());
        Play.Then("wait 12", "drag s10machine wood", "wait 9.5");
        Assert.Equal("(-1.43, -0.10, 0.00)", collider.center.ToString());
        Play.AssertOnScreen();

        var printed = Play.Then("tap next", "wait 2.5");

        Assert.Equal(new[] { "LoadingScene" }, Play.Loads(printed));
        Assert.Equal(12, LoadingScene.SceneNumber);
    }

    [Fact]
    public void Scene12CutsTheBatSheet()
    {
        Play.Start("Scene12", "wait 3.5", "drag s12machine batpiece", "wait 9");
        Play.AssertOnScreen();

        var printed = Play.Then("tap next", "wait 2.5");

        Assert.Equal(new[] { "LoadingScene" }, Play.Loads(printed));
        Assert.Equal(11, LoadingScene.SceneNumber);
    }

    [Fact]
    public void Scene11GluesHammersAndFitsTheRods()
    {
        Play.Start("Scene11", "wait 2.5", "drag glue wood");
        // hitglue must be playing right after the glue drag, while gluespark must have stopped 2.5
        // later.
        Assert.True(Play.Object("hitglue").GetComponent<ParticleSystem>().isPlaying);
        Play.Then("wait 2.5");
        Assert.False(Play.Object("gluespark").GetComponent<ParticleSystem>().isPlaying);
        Play.Then("tap onbtn", "touch wood machinehandle", "wait 1.5", "drag hammer wood", "wait 3");
        Play.Then("drag iron1 boxObject", "drag iron2 boxObject", "drag boltObject boxObject", "wait 1.5");
        Play.Then("drag hammer2 boxObject", "wait 4");
        Play.AssertOnScreen();

        var printed = Play.Then("tap next", "wait 2.5");

        Assert.Equal(new[] { "LoadingScene" }, Play.Loads(printed));
        Assert.Equal(13, LoadingScene.SceneNumber);
    }

    /// <summary>
    /// Scene13 and Scene14 share one script of two rounds, each a wait, a button tap, a wait and
    /// next; only the button name and the expected SceneNumber differ.
    /// </summary>
    [Theory]
    [InlineData("Scene13", "onbtn", 14)]
    [InlineData("Scene14", "onbtn2", 15)]
    public void GripAndStampTakeTwoItems(string scene, string button, int next)
    {
        var printed = Play.Start(scene);
        for (int item = 0; item < 2; item++)
        {
            printed += Play.Then("wait 3.5", "tap " + button, "wait 4");
            Play.AssertOnScreen();
            printed += Play.Then("tap next", "wait 2");
        }

        // The expected loads are the starting scene from Play.Start, its reload after the first
        // item, and then LoadingScene after the second.
        Assert.Equal(new[] { scene, scene, "LoadingScene" }, Play.Loads(printed));
        Assert.Equal(next, LoadingScene.SceneNumber);
    }

    [Fact]
    public void Scene15ScansThreeBats()
    {
        var printed = Play.Start("Scene15");
        for (int round = 0; round < 3; round++)
        {
            printed += Play.Then("wait 2.5", "tap onbtn", "touch Scanner batObject", "wait 3.5");
            Play.AssertOnScreen();
            printed += Play.Then("tap next", "wait 2");
        }

        Assert.Equal(new[] { "Scene15", "Scene15", "Scene15", "LoadingScene" }, Play.Loads(printed));
        Assert.Equal(16, LoadingScene.SceneNumber);
    }

    [Fact]
    public void Scene16TruckLeavesForTheEndScreen()
    {
        // The light must be off at 1 and on by 1.7, so it switches on within that window.
        Play.Start("Scene16", "wait 1");
        var light = Play.Object("lightobject1").GetComponent<Light>();
        Assert.False(light.enabled);
        Play.Then("wait 0.7");
        Assert.True(light.enabled);
        Play.Then("wait 3");
        Play.AssertOnScreen();

        // A 9 wait, where earlier stages use 2.5, outlasts the roughly five the loading bar takes
        // to fill, so HomePage, the scene that number 18 opens, loads too.
        var printed = Play.Then("tap next", "wait 9");

        Assert.Equal(18, LoadingScene.SceneNumber);
        Assert.Equal(new[] { "LoadingScene", "HomePage" }, Play.Loads(printed));
    }

    [Fact]
    public void Scene17PacksThreeForTheEndScreen()
    {
        Play.Start("Scene17", "drag pack1 trail", "wait 1.5", "drag pack2 trail", "wait 1.5");
        // With two of the three packs placed, next is still off screen at x = 10.
        Assert.Equal(10, Play.Object("next").transform.localPosition.x);
        Play.Then("drag pack3 trail", "wait 1");
        Play.AssertOnScreen();

        var printed = Play.Then("tap next", "wait 8");

        Assert.Equal(18, LoadingScene.SceneNumber);
        Assert.Equal(new[] { "LoadingScene", "HomePage" }, Play.Loads(printed));
    }
}
