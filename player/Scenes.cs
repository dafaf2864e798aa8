// The scene table: stands in for the Unity scene files. Each builder makes what a scene file holds and
// a blank placeholder can't: the objects that carry scripts, inspector fields, tags, buttons,
// parents and the starting state the code implies. Everything else comes from placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("HomePage1", HomePage1);
        Engine.AddScene("LoadingScene", LoadingScene);
        Engine.AddScene("HomePage", HomePage);
        for (int n = 1; n <= 17; n++)
            Engine.AddScene("Scene" + n, () => { });
    }

    private static void HomePage1()
    {
        var main = Make("HomePage1");
        main.AddComponent<newMain>();
        Button("playbtnObject", main, "plybtn");
        Button("ratebtn", main, "rateUs");
        Button("morebtn", main, "moreFun");
        var music = Make("bgsound");
        music.AddComponent<BgSoundScript>();
        music.GetComponent<AudioSource>().Play();
    }

    private static void LoadingScene()
    {
        var loading = Make("LoadingScene").AddComponent<LoadingScene>();
        loading.LoadingBar = Make("LoadingBar").AddComponent<Image>();
        loading.percentageText = Make("percentage").AddComponent<Text>();
    }

    private static void HomePage()
    {
        var home = Make("HomePage");
        home.AddComponent<HomePage>();
        Button("home", home, "homebtn");
        Make("bat").AddComponent<HomePage>();
        Make("ball");
    }

    private static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
    {
        var made = new GameObject(name) { tag = tag };
        if (parent != null)
            made.transform.parent = parent.transform;
        return made;
    }

    private static GameObject Button(string name, GameObject target, string message, bool enabled = true)
    {
        var button = Make(name).AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        button.enabled = enabled;
        return button.gameObject;
    }
}
