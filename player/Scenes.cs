// The scene table: stands in for the Unity scene files. Each builder makes what a scene file holds and
// a blank placeholder can't: the objects that carry scripts, inspector fields, tags, buttons,
// parents and the starting state the code implies. Everything else comes from placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each name is a key that Engine.LoadScene looks up, both at start and when a script requests
    /// a scene. A name missing from this table makes the load print an error and build nothing.
    /// Adding a name a second time replaces its builder.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("HomePage1", HomePage1);
        Engine.AddScene("LoadingScene", LoadingScene);
        Engine.AddScene("HomePage", HomePage);
        Engine.AddScene("Scene1", Scene1);
        Engine.AddScene("Scene2", Scene2);
        Engine.AddScene("Scene3", Scene3);
        Engine.AddScene("Scene4", Scene4);
        Engine.AddScene("Scene5", Scene5);
        Engine.AddScene("Scene6", Scene6);
        Engine.AddScene("Scene7", Scene7);
        Engine.AddScene("Scene8", Scene8);
        Engine.AddScene("Scene9", Scene9);
        Engine.AddScene("Scene10", Scene10);
        Engine.AddScene("Scene11", Scene11);
        Engine.AddScene("Scene12", Scene12);
        Engine.AddScene("Scene13", Scene13);
        Engine.AddScene("Scene14", Scene14);
        Engine.AddScene("Scene15", Scene15);
        Engine.AddScene("Scene16", Scene16);
        Engine.AddScene("Scene17", Scene17);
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
        // GetComponent makes the AudioSource when bgsound has none, so the music counts as playing
        // from the first frame; Play only sets isPlaying.
        music.GetComponent<AudioSource>().Play();
    }

    private static void LoadingScene()
    {
        // The script sits on an object of its own name. LoadingBar and percentageText are set
        // before its Awake runs, because Awake waits until the builder returns.
        var loading = Make("LoadingScene").AddComponent<LoadingScene>();
        loading.LoadingBar = Make("LoadingBar").AddComponent<Image>();
        loading.percentageText = Make("percentage").AddComponent<Text>();
    }

    private static void HomePage()
    {
        var home = Make("HomePage");
        home.AddComponent<HomePage>();
        Button("home", home, "homebtn");
        // bat gets a HomePage instance of its own, so two objects carry the script; ball is a bare
        // named object.
        Make("bat").AddComponent<HomePage>();
        Make("ball");
    }

    /// <summary>
    /// Felling: the cutter fells tree3N (treeup) then tree1N (treedown), and the trunks tree2N
    /// (treemid) are dragged onto the trail.
    /// </summary>
    private static void Scene1()
    {
        var trees = Make("trees");
        for (int n = 0; n < 3; n++)
        {
            // With n from 0 to 2 this makes tree10 to tree12, tree20 to tree22 and tree30 to
            // tree32. Only the tree3 pieces keep a collider that turns up enabled when first asked
            // for, so only they answer a press or contact at first.
            Off(Make("tree1" + n, "treedown", trees));
            Off(Draggable("tree2" + n, "treemid", trees));
            Make("tree3" + n, "treeup", trees);
        }
        // Turning off the parent makes every child inactive in the hierarchy. The player's lookups
        // then skip them, and Find returns null for them instead of making a placeholder, until
        // the code turns trees on.
        trees.SetActive(false);
        var cutter = Draggable("cutter");
        var stage = Make("Scene1");
        // Scene1 goes on three objects, each its own instance. Each instance gets the same trees
        // parent and the cutter's Animator, which GetComponent creates blank.
        foreach (var script in Scripts<Scene1>(stage, cutter, Off(Make("trail"))))
        {
            script.listoftree.Add(trees);
            script.cutteranime = cutter.GetComponent<Animator>();
        }
        Next("next", stage, "nxtscene");
        Hide("s1hand2", "s1hand3");
    }

    private static void Scene2()
    {
        var collider = Off(Make("colliderObject"));
        // treecol stays inactive even after its parent's collider is turned on, since it was
        // switched off itself.
        Make("treecol", parent: collider).SetActive(false);
        var trees = Trees();
        var stage = Make("Scene2");
        foreach (var script in Scripts<Scene2>(stage, Off(Make("greenlaser")), collider))
            script.listoftree.AddRange(trees);
        // Passing false leaves this button and next disabled from the start.
        Button("onbtn", stage, "onbtn", false);
        Next("next", stage, "nxtscene", false);
        Hide("s2hand1", "s2hand2");
    }

    private static void Scene3()
    {
        var stage = Make("Scene3");
        Scripts<Scene3>(stage, Off(Make("cap1")));
        // These three tree-tagged pieces are never passed to Off, so their colliders come up
        // enabled and they can be pressed and dragged at once.
        foreach (var name in new[] { "tree1", "tree1 (1)", "tree1 (2)" })
            Draggable(name, "tree");
        Button("onbtn", stage, "onbtn");
        Next("next", stage, "nxtscene");
        Hide("s3hand2");
    }

    private static void Scene4()
    {
        var trees = Trees();
        var stage = Make("Scene4");
        foreach (var script in Scripts<Scene4>(stage, Off(Make("Scanner"))))
            script.listoftree.AddRange(trees);
        Button("onbtn", stage, "onbtn", false);
        Button("offbtn", stage, "offbtn", false);
        Next("next", stage, "nxtscene");
        Hide("s4hand1", "s4hand2");
    }

    private static void Scene5()
    {
        var stage = Make("Scene5");
        Scripts<Scene5>(stage, Off(Make("machine")));
        Make("wood");
        Button("onbtn", stage, "onbtn");
        Button("buttonObject", stage, "btnobject", false);
        Next("next", stage, "nxtscene");
        Hide("s4hand2", "lever down");
    }

    /// <summary>
    /// Sap: the cutter cuts treeK and cutK, tubeK is dragged onto the bottle collider, and at the
    /// end the bottles are dragged onto the trail.
    /// </summary>
    private static void Scene6()
    {
        var stage = Make("Scene6");
        // cutter keeps an enabled collider while trail starts with its collider off;
        // bottlecollider carries a third Scene6 with its collider left on.
        Scripts<Scene6>(stage, Draggable("cutter"), Off(Make("trail")), Make("bottlecollider"));
        for (int k = 1; k <= 3; k++)
        {
            // For k from 1 to 3 this makes tree1 to tree3 and cut1 to cut3. It also makes the
            // draggable tube1 to tube3 and bottle1 to bottle3, whose colliders start off.
            Make("tree" + k, "treemid");
            Make("cut" + k, "cut");
            Off(Draggable("tube" + k, "tube"));
            Off(Draggable("bottle" + k, "bottle"));
        }
        // Two off-screen buttons share the stage: next starts disabled and sends nxtscene, while
        // next2 starts enabled and sends nxtscene2.
        Next("next", stage, "nxtscene", false);
        Next("next2", stage, "nxtscene2");
        Hide("s6hand2", "s6hand3");
    }

    private static void Scene7()
    {
        var stage = Make("Scene7");
        Scripts<Scene7>(stage, Make("boxcollider"));
        // Both bottles lose their colliders; the first bottle, which Off returns, isn't used here.
        Off(Draggable("1bottle", "bottle"), Draggable("2bottle2", "bottle"));
        Button("wheel1", stage, "wheelbtn1");
        Button("wheel2", stage, "wheelbtn2", false);
        Button("wheel3", stage, "wheelbtn3", false);
        Next("next", stage, "nxtscene");
        Hide("s7hand2", "s7hand3", "s7hand4");
    }

    private static void Scene8()
    {
        var stage = Make("Scene8");
        Scripts<Scene8>(stage, Make("basket"));
        // rub1 to rub6 are draggable with colliders on from the first frame.
        for (int i = 1; i <= 6; i++)
            Draggable("rub" + i, "rub");
        Next("next", stage, "nxtscene");
    }

    private static void Scene9()
    {
        var stage = Make("Scene9");
        Scripts<Scene9>(stage, Off(Make("machine")));
        for (int i = 1; i <= 5; i++)
            Off(Draggable("rub" + i, "rub"));
        Button("wheel1", stage, "wheelbtn1");
        // The button named btnObject sends onbtn, while onbtn2 in Hide below is only a sprite.
        Button("btnObject", stage, "onbtn", false);
        Button("wheel2", stage, "wheelbtn2", false);
        Next("next", stage, "nxtscene");
        Hide("s9hand2", "s9hand3", "s9hand4", "onbtn2");
    }

    private static void Scene10()
    {
        var stage = Make("Scene10");
        // Both machines are draggable with their colliders off, and each gets a Scene10 of its
        // own.
        Scripts<Scene10>(stage, Off(Draggable("s10machine")), Off(Draggable("pencutter")));
        Make("wood");
        Make("dot1", "dot");
        Next("next", stage, "nxtscene");
        Hide("s10hand1", "s10hand2");
    }

    /// <summary>
    /// Glue, hammer and rods: glue onto the wood, the machine handle, the hammer, then the rods
    /// into the box.
    /// </summary>
    private static void Scene11()
    {
        var stage = Make("Scene11");
        Scripts<Scene11>(stage, Make("wood"), Off(Draggable("glue")), Make("boxObject"));
        Make("machinehandle");
        // Off disables all four colliders, while hammer2, also tagged rod, stays pressable.
        Off(Draggable("hammer"), Draggable("iron1", "rod"), Draggable("iron2", "rod"), Draggable("boltObject", "rod"));
        Draggable("hammer2", "rod");
        Make("dot1", "dot");
        Button("onbtn", stage, "onbtn", false);
        Next("next", stage, "nxtscene");
        Hide("s11hand1", "s11hand2", "s11hand3", "s11hand4", "s11hand5", "handle2");
    }

    private static void Scene12()
    {
        var stage = Make("Scene12");
        // Only stage and batpiece carry Scene12; s12machine is a draggable with its collider off
        // and no script.
        Scripts<Scene12>(stage, Make("batpiece"));
        Off(Draggable("s12machine"));
        Next("next", stage, "nxtscene");
        Hide("s12hand1");
    }

    private static void Scene13()
    {
        var stage = Make("Scene13");
        stage.AddComponent<Scene13>();
        Button("onbtn", stage, "onbtn", false);
        Next("next", stage, "nxtscene");
        Hide("s13hand1", "ruber");
    }

    private static void Scene14()
    {
        var stage = Make("Scene14");
        stage.AddComponent<Scene14>();
        // The button is named onbtn2 but sends onbtn.
        Button("onbtn2", stage, "onbtn", false);
        Next("next", stage, "nxtscene");
        Hide("s14hand1", "stamp");
    }

    private static void Scene15()
    {
        var stage = Make("Scene15");
        Scripts<Scene15>(stage, Off(Make("Scanner")));
        Make("batObject", "bat");
        Button("onbtn", stage, "onbtn", false);
        Button("offbtn", stage, "offbtn");
        Next("next", stage, "nxtscene");
        Hide("s15hand1");
    }

    private static void Scene16()
    {
        var stage = Make("Scene16");
        stage.AddComponent<Scene16>();
        // This stage's button sends nextbtn rather than nxtscene.
        Next("next", stage, "nextbtn");
    }

    private static void Scene17()
    {
        var stage = Make("Scene17");
        // trail keeps its collider on here, unlike in Scene1 and Scene6.
        Scripts<Scene17>(stage, Make("trail"));
        for (int k = 1; k <= 3; k++)
            Draggable("pack" + k, "pack");
        Next("next", stage, "nxtscene");
    }

    private static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
    {
        // The constructor adds each new GameObject to Engine.objects, so making one is enough for
        // Find and the player to see it.
        var made = new GameObject(name) { tag = tag };
        // Setting parent keeps the world position. Every object here starts at the origin, so its
        // local position stays zero.
        if (parent != null)
            made.transform.parent = parent.transform;
        return made;
    }

    private static GameObject Draggable(string name, string tag = "Untagged", GameObject parent = null)
    {
        var piece = Make(name, tag, parent);
        // The player's drag checks for this Drag component to decide whether the two objects meet.
        piece.AddComponent<Drag>();
        return piece;
    }

    /// <summary>
    /// tree0 to tree2, tagged tree; the stage's Awake shows the one for its round.
    /// </summary>
    private static GameObject[] Trees()
    {
        // Because these names now exist, Find returns null for them while they are inactive,
        // instead of making a new placeholder.
        var trees = Enumerable.Range(0, 3).Select(k => Make("tree" + k, "tree")).ToArray();
        foreach (var tree in trees)
            tree.SetActive(false);
        return trees;
    }

    private static T[] Scripts<T>(params GameObject[] holders) where T : MonoBehaviour, new()
    {
        // Each holder gets one T, in holder order. When called from a builder, their Awakes wait
        // until the builder returns.
        return holders.Select(holder => holder.AddComponent<T>()).ToArray();
    }

    /// <summary>
    /// Colliders that the code turns on later start off.
    /// </summary>
    private static GameObject Off(params GameObject[] objects)
    {
        // GetComponent makes a blank, enabled BoxCollider when the object has none, so this adds a
        // collider already turned off.
        foreach (var obj in objects)
            obj.GetComponent<BoxCollider>().enabled = false;
        // Returning the first object lets a call wrap Make or Draggable inline; called with no
        // objects, indexing throws.
        return objects[0];
    }

    /// <summary>
    /// Hint hands and sprites that the code shows later start hidden.
    /// </summary>
    private static void Hide(params string[] names)
    {
        // Making the named object here means Find returns it with its SpriteRenderer off.
        // Otherwise Find would make a placeholder whose SpriteRenderer comes up enabled when first
        // asked for.
        foreach (var name in names)
            Make(name).GetComponent<SpriteRenderer>().enabled = false;
    }

    /// <summary>
    /// A next button waits off the screen until the code tweens it on.
    /// </summary>
    private static void Next(string name, GameObject target, string message, bool enabled = true)
    {
        // The button has no parent, so (10, -2.05, 0) is its world position; the stage objects sit
        // at the origin.
        Button(name, target, message, enabled).transform.localPosition = new Vector3(10, -2.05f, 0);
    }

    private static GameObject Button(string name, GameObject target, string message, bool enabled = true)
    {
        // The object's name is what the player's tap looks up. targetObject and messageName are
        // stored on the tk2dButton, and passing false leaves the button disabled from the start.
        var button = Make(name).AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        button.enabled = enabled;
        return button.gameObject;
    }
}
