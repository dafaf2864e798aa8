/*
 * Sets LoadingScene.SceneNumber before starting LoadingScene, then checks the bar fill, the
 * percentage text, the ad shown and the scene opened.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void BarFillsInFiveSecondsThenOpensTheScene()
    {
        LoadingScene.SceneNumber = 5;
        var printed = Play.Start("LoadingScene", "wait 2.5");
        var bar = Play.Object("LoadingBar").GetComponent<Image>();
        // At 2.5 of a five-second fill the bar should be near 0.5, and the text must be the fill
        // times 100 with no decimals, e.g. 0.5 gives "50".
        Assert.InRange(bar.fillAmount, 0.45f, 0.55f);
        Assert.Equal((bar.fillAmount * 100).ToString("f0"), Play.Object("percentage").GetComponent<Text>().text);
        Assert.DoesNotContain("scene: Scene5", printed);

        printed = Play.Then("wait 3");

        Assert.Contains("scene: Scene5", printed);
    }

    [Theory]
    [InlineData(4, "ad: interstitial")]
    [InlineData(16, "ad: unity ad")]
    [InlineData(3, null)]
    public void InterstitialShowsOnceAtEightyPercentForItsScenes(int scene, string ad)
    {
        LoadingScene.SceneNumber = scene;
        // With a five-second fill, 80% falls at 4.0: the capture up to 3.9 must hold no ad, and
        // the following second exactly one ad line, or none for scene 3.
        var before = Play.Start("LoadingScene", "wait 3.9");
        var after = Play.Then("wait 1");

        Assert.DoesNotContain("ad: ", before);
        Assert.Equal(ad == null ? 0 : 1, after.Split('\n').Count(l => l.StartsWith("ad: ")));
        if (ad != null)
            Assert.Contains(ad, after);
    }

    [Theory]
    [InlineData(0, "HomePage1")]
    [InlineData(18, "HomePage")]
    [InlineData(19, null)]
    public void FullBarOpensTheSceneForItsNumber(int number, string scene)
    {
        LoadingScene.SceneNumber = number;
        var printed = Play.Start("LoadingScene", "wait 5.5");

        var loads = printed.Split('\n').Where(l => l.StartsWith("scene: ")).Select(l => l.Trim()).ToList();
        Assert.Equal(scene == null ? new[] { "scene: LoadingScene" } : new[] { "scene: LoadingScene", "scene: " + scene }, loads);
    }
}
