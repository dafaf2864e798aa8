/*
 * Plays stages Scene1 to Scene8 through the Play helper: each test starts a scene, feeds it
 * scripted drag, tap, touch and wait actions, and checks object state, the captured scene loads
 * and LoadingScene.SceneNumber. Play.Start captures from the scene's own start and later Play.Then
 * captures are appended with +=, so Loads lists every load in order, the starting one included. A
 * stage ends by tapping next and waiting at most 2.5, which is before the loading bar opens the
 * following scene, so LoadingScene is the last load expected.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The stages from felling to the basket, each played from its start to the next scene.
/// </summary>
public class FactoryTests
{
    [Fact]
    public void DraggedPieceFollowsThePointerAndGoesBack()
    {
        Play.Start("Scene3");
        var tree = Play.Object("tree1");
        tree.transform.position = new Vector3(-3, 0, 0);
        Play.Object("cap1").transform.position = new Vector3(2, 1, 0);
        Vector3 seen = default;
        // Keeps the tree's position each time Drag raises ActionMoveEvent; the last value is
        // expected to be cap1's spot, (2.00, 1.00, 0.00) in Vector3's two-decimal text, while the
        // tree itself must end back at (-3, 0, 0).
        tree.GetComponent<Drag>().ActionMoveEvent += () => seen = tree.transform.position;

        Play.Then("drag tree1 cap1");

        Assert.Equal("(2.00, 1.00, 0.00)", seen.ToString());
        Assert.Equal("(-3.00, 0.00, 0.00)", tree.transform.position.ToString());
    }

    [Fact]
    public void CutterStaysPutWhileItChops()
    {
        // The first drag to tree10 comes 2.5 into the chop started on tree30 and leaves tree20's
        // sortingOrder at 0; the identical drag made later sets it to 7, so only the timing
        // differs between the two.
        Play.Start("Scene1", "drag cutter tree30", "wait 2.5", "drag cutter tree10", "wait 3");
        Assert.Equal(0, Play.Object("tree20").GetComponent<SpriteRenderer>().sortingOrder);

        Play.Then("drag cutter tree10", "wait 3");

        Assert.Equal(7, Play.Object("tree20").GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void Scene1FellsThreeTreesAndLoadsTheTruck()
    {
        Play.Start("Scene1");
        // Round n sends the cutter to tree3n and then tree1n, so n = 0 uses tree30 and tree10 and
        // n = 2 uses tree32 and tree12.
        for (int n = 0; n < 3; n++)
            Play.Then("drag cutter tree3" + n, "wait 3", "drag cutter tree1" + n, "wait 5");
        Play.Then("wait 3");
        for (int n = 0; n < 3; n++)
            Play.Then("drag tree2" + n + " trail", "wait 2.5");
        Play.Then("wait 1");
        Play.AssertOnScreen();

        var printed = Play.Then("tap next", "wait 2.5");

        Assert.Equal(2, LoadingScene.SceneNumber);
        Assert.Equal(new[] { "LoadingScene" }, Play.Loads(printed));
    }

    [Fact]
    public void Scene2ChecksThreeTreesOnTheLaser()
    {
        // The first Scene2 among the expected loads comes from Play.Start; the first two taps on
        // next reload Scene2 for the next tree and the third opens LoadingScene.
        var printed = Play.Start("Scene2", "wait 2.5", "tap onbtn", "wait 7");
        Play.AssertOnScreen();
        printed += Play.Then("tap next", "wait 4.5", "tap onbtn", "touch greenlaser tree1", "wait 5.5");
        Assert.Contains("i m in flag2trigger== False", printed);
        printed += Play.Then("drag tree1 colliderObject", "wait 3");
        Assert.True(Play.Object("treecol").activeSelf);
        Play.AssertOnScreen();
        printed += Play.Then("tap next", "wait 4.5", "tap onbtn", "wait 7", "tap next", "wait 2.5");

        Assert.Equal(new[] { "Scene2", "Scene2", "Scene2", "LoadingScene" }, Play.Loads(printed));
        Assert.Equal(3, LoadingScene.SceneNumber);
        Assert.Equal(0, GameManager.Instance.s2count);
    }

    [Fact]
    public void Scene3RunsThreePasses()
    {
        // Names with spaces are quoted so that each action keeps "tree1 (1)" as one object name.
        Play.Start("Scene3", "tap onbtn", "drag tree1 cap1", "wait 10", "drag \"tree1 (1)\" cap1", "wait 10");
        // After two of the three pieces, next is still at x = 10, outside the 3.6 to 4.2 band that
        // AssertOnScreen accepts, so it has not come in yet.
        Assert.Equal(10, Play.Object("next").transform.localPosition.x);

        var printed = Play.Then("drag \"tree1 (2)\" cap1", "wait 11");
        Play.AssertOnScreen();
        printed += Play.Then("tap next", "wait 2.5");

        Assert.Equal(new[] { "LoadingScene" }, Play.Loads(printed));
        Assert.Equal(4, LoadingScene.SceneNumber);
    }

    [Fact]
    public void Scene4ScansThreeTrees()
    {
        var printed = Play.Start("Scene4");
        for (int k = 0; k < 3; k++)
        {
            printed += Play.Then("wait 2.5", "tap onbtn", "touch Scanner tree" + k, "wait 6", "tap offbtn", "wait 3.5");
            Play.AssertOnScreen();
            printed += Play.Then("tap next", "wait 2");
        }

        Assert.Equal(new[] { "Scene4", "Scene4", "Scene4", "LoadingScene" }, Play.Loads(printed));
        Assert.Equal(5, LoadingScene.SceneNumber);
    }

    [Fact]
    public void Scene5RunsTheWoodMachineTwice()
    {
        var printed = Play.Start("Scene5");
        for (int play = 0; play < 2; play++)
        {
            printed += Play.Then("tap onbtn", "tap buttonObject", "touch machine wood", "wait 10");
            Assert.Contains("i m in trigger", printed);
            Play.AssertOnScreen();
            printed += Play.Then("tap next", "wait 2");
        }

        Assert.Equal(new[] { "Scene5", "Scene5", "LoadingScene" }, Play.Loads(printed));
        Assert.Equal(6, LoadingScene.SceneNumber);
    }

    [Fact]
    public void Scene6FillsThreeBottlesAndLoadsThem()
    {
        Play.Start("Scene6");
        for (int k = 1; k <= 3; k++)
        {
            // Each bottle uses matching numbers, e.g. k = 2 uses tree2, cut2 and tube2; only the
            // first two end with next, and the last stage is left through next2.
            Play.Then("drag cutter tree" + k, "wait 3", "touch cutter cut" + k, "wait 5", "drag tube" + k + " bottlecollider", "wait 10");
            if (k < 3)
            {
                Play.AssertOnScreen();
                Play.Then("tap next", "wait 3");
            }
        }
        Play.Then("wait 2");
        for (int k = 1; k <= 3; k++)
            Play.Then("drag bottle" + k + " trail", "wait 3.5");
        Play.AssertOnScreen("next2");

        var printed = Play.Then("tap next2", "wait 2.5");

        Assert.Equal(new[] { "LoadingScene" }, Play.Loads(printed));
        Assert.Equal(7, LoadingScene.SceneNumber);
    }

    [Fact]
    public void Scene7TurnsTheWheelsAndPours()
    {
        Play.Start("Scene7", "tap wheel1", "tap wheel2", "drag 1bottle boxcollider", "wait 9");
        // wheel3 must be enabled, because tk2dButton ignores taps while disabled and the following
        // tap would do nothing.
        Assert.Equal(0, Play.Object("liquied1").transform.localScale.x);
        Assert.True(Play.Object("wheel3").GetComponent<tk2dButton>().enabled);
        Play.Then("tap wheel3", "wait 2.5");
        Play.AssertOnScreen();

        var printed = Play.Then("tap next", "wait 2.5");

        Assert.Equal(new[] { "LoadingScene" }, Play.Loads(printed));
        Assert.Equal(8, LoadingScene.SceneNumber);
    }

    [Fact]
    public void Scene8FillsTheBasketWithSixPieces()
    {
        Play.Start("Scene8");
        // rub1 to rub5 are dragged back to back with no waits; next staying at x = 10 shows that
        // five pieces are not enough, and rub6 brings the button in.
        for (int i = 1; i <= 5; i++)
            Play.Then("drag rub" + i + " basket");
        Play.Then("wait 3");
        Assert.Equal(10, Play.Object("next").transform.localPosition.x);

        Play.Then("drag rub6 basket", "wait 3.5");
        Play.AssertOnScreen();
        var printed = Play.Then("tap next", "wait 2.5");

        Assert.Equal(new[] { "LoadingScene" }, Play.Loads(printed));
        Assert.Equal(9, LoadingScene.SceneNumber);
    }
}
