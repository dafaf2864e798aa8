/*
 * Checks the home screens: the play button reaching Scene1 through a single loading screen, the
 * store links and their particles, the background music surviving a scene load, and the end
 * screen's ball hit and return home.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeTests
{
    [Fact]
    public void PlayButtonOpensTheFirstStageThroughTheLoadingScreen()
    {
        var printed = Play.Start("HomePage1", "tap playbtnObject", "tap playbtnObject", "wait 8");

        Assert.Contains("ad: banner hidden", printed);
        Assert.Equal(1, LoadingScene.SceneNumber);
        // Splitting on the marker gives one more piece than there are occurrences, so this asserts
        // that LoadingScene loaded exactly once despite the two taps.
        Assert.Equal(1, printed.Split("scene: LoadingScene").Length - 1);
        Assert.EndsWith("scene: Scene1", printed.Split('\n').Last(l => l.StartsWith("scene:")).Trim());
    }

    [Fact]
    public void RateUsAndMoreFunOpenTheStore()
    {
        var printed = Play.Start("HomePage1", "tap ratebtn", "tap morebtn");

        Assert.Contains("open url: https://play.google.com/store/apps/details?id=", printed);
        Assert.Contains("open url: https://play.google.com/store/apps/developer?id=", printed);
        Assert.True(Play.Object("hitrate").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Play.Object("hitmore").GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void BackgroundMusicOutlivesSceneLoads()
    {
        Play.Start("HomePage1");
        var music = Play.Object("bgsound");

        Play.Start("HomePage");

        // bgsound, found in HomePage1, must still be in Engine.Objects and still be playing after
        // HomePage loads.
        Assert.Contains(music, Engine.Objects);
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void EndScreenHitsTheBallAndGoesHome()
    {
        var printed = Play.Start("HomePage", "touch bat ball");
        Assert.Contains("ad: banner at topCenter", printed);
        Assert.True(Play.Object("Hit_03").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Play.Object("children voice hey (1)").GetComponent<AudioSource>().isPlaying);

        printed = Play.Then("tap home", "wait 8");

        // 0 is the number that the loading screen maps to HomePage1.
        Assert.Equal(0, LoadingScene.SceneNumber);
        Assert.Contains("scene: LoadingScene", printed);
        Assert.Contains("scene: HomePage1", printed);
    }
}
