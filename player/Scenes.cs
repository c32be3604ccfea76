// The build's scenes, as their scene files would hold them: each builder makes the objects, joins
// the scripts' fields and sets the buttons' On Click entries. Art is left out; sounds are named clips.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;

public static class Scenes
{
    static readonly string[] characters = { "toom", "takana", "mei", "efie", "tsukiko", "goth", "alice" };

    public static void Register ()
    {
        Engine.AddScene ("title", Title);
        Engine.AddScene ("setsumei", Setsumei);
        Engine.AddScene ("chara_select", CharaSelect);
        Engine.AddScene ("game", Game);
        Engine.AddScene ("Scene1", Scene1);
    }

    static GameObject Make (string name, bool active = true, GameObject parent = null)
    {
        var go = new GameObject (name);
        go.transform.SetParent (parent?.transform);
        if (parent != null) go.transform.position = parent.transform.position;
        go.SetActive (active);
        return go;
    }

    static T Add<T> (string name) where T : Component, new() => Make (name).AddComponent<T> ();

    static GameObject Button (string name, MonoBehaviour target, string method, object argument = null, bool active = true, GameObject parent = null)
    {
        GameObject go = Make (name, active, parent);
        Button button = go.AddComponent<Button> ();
        button.target = target;
        button.method = method;
        button.argument = argument;
        return go;
    }

    // Joins the object to the field of its name on each script that has one.
    static GameObject Field (GameObject go, params object[] scripts)
    {
        foreach (object script in scripts) script.GetType ().GetField (go.name)?.SetValue (script, go);
        return go;
    }

    static void Title ()
    {
        var title = Add<titlebutton> ("titlebutton");
        title.cPanel = Make ("cPanel", false);
        Button ("hajimeru", title, "hajimeruClicked");
        Button ("shuuryou", title, "shuuryouClicked");
    }

    static void Setsumei ()
    {
        var setsumei = Add<setsumeibutton> ("setsumeibutton");
        setsumei.cPanel = Make ("cPanel", false);
        Button ("gamekaishi", setsumei, "gamekaishiClicked");
    }

    static void CharaSelect ()
    {
        var select = Add<charaselect> ("charaselect");
        select.cPanel = Make ("cPanel", false);
        foreach (string character in characters)
            foreach (string part in new[] { "Object", "Name", "Setsumei" })
                Field (Make (character + part, false), select);
        Button ("mae", select, "ButtonClickmae");
        Button ("tsugi", select, "ButtonClicktsugi");
        Button ("kettei", select, "ButtonClickkettei");
    }

    static void Game ()
    {
        var game = Add<game> ("game");
        var halls = Add<selecthall> ("selecthall");
        var drops = Add<dropbutton> ("dropbutton");
        halls.game = drops.game = game;
        object[] scripts = { game, halls, drops };
        Field (Make ("camera_main"), scripts);
        foreach (string camera in new[] { "camera_up", "camera_down1", "camera_down2", "camera_down3", "camera_down4" })
            Field (Make (camera, false), scripts);
        GameObject music = Field (Make ("mainmusic"), scripts);
        foreach (string character in characters)
            music.AddComponent<AudioSource> ().clip = new AudioClip { name = character + "_bgm" };
        for (int i = 1; i <= 4; i++)
            Field (Button ("button_" + i, halls, "Button" + i + "Clicked"), scripts);
        foreach (string caption in new[] { "count", "safeTerop", "blackPanel", "gameoverTerop" })
            Field (Make (caption, false), scripts);
        Field (Make ("terop"), scripts);
        Field (Make ("scoreTerop", false), scripts).AddComponent<Text> ();
        game.kaisuuText = Make ("kaisuuText").AddComponent<Text> ();
        game.saikoukaisuuText = Make ("saikoukaisuuText").AddComponent<Text> ();
        foreach (string choice in new[] { "mou1kai", "charahenkou", "titlehe" })
            Field (Button (choice + "Button", drops, choice + "Clicked", active: false), scripts);
        float[] x = { 9.299f, 3.37f, -3.39f, -9.37f };
        for (int i = 1; i <= 4; i++)
        {
            GameObject hall = Field (Make ("hall" + i), scripts);
            hall.transform.position = new Vector3 (x[i - 1], 11f, -18.26f);
            hall.AddComponent<Animator> ();
        }
        foreach (string character in characters)
        {
            GameObject body = Field (Make (character + "Object", false), scripts);
            body.transform.position = new Vector3 (0, 11.69f, -18.26f);
            body.AddComponent<Animator> ();
            foreach (string part in character == "goth" ? new[] { "Hair", "Skirt", "Cape" } : new[] { "Hair", "Skirt" })
                Field (Make (character + part, true, body), scripts);
        }
    }

    // The sample scene that FadeSample loads.
    static void Scene1 ()
    {
        Button ("FadeScene", Add<FadeSample> ("FadeSample"), "FadeScene");

        GameObject menu = Make ("menuUI");
        var loader = menu.AddComponent<SceneAndURLLoader> ();
        Make ("PauseMenu", true, menu).AddComponent<PauseMenu> ();
        Button ("SceneLoad", loader, "SceneLoad", "title", parent: menu);
        Button ("LoadURL", loader, "LoadURL", "https://example.com/", parent: menu);
        Add<MenuSceneLoader> ("MenuSceneLoader").menuUI = Engine.Prefab (menu);

        var cameras = Add<CameraSwitch> ("CameraSwitch");
        cameras.objects = new[] { Make ("Camera1"), Make ("Camera2", false), Make ("Camera3", false) };
        cameras.text = Make ("text").AddComponent<Text> ();
        Button ("NextCamera", cameras, "NextCamera");

        Add<LevelReset> ("LevelReset");

        GameObject main = Make ("Main Camera");
        main.tag = "MainCamera";
        main.AddComponent<Camera> ();
        main.transform.position = new Vector3 (0, 20, 0);
        var ground = Add<BoxCollider> ("Ground");
        ground.transform.position = new Vector3 (0, -0.5f, 0);
        ground.size = new Vector3 (40, 1, 40);

        var target = Add<PlaceTargetWithMouse> ("Target");
        target.transform.position = new Vector3 (-10, 1.5f, -10);
        target.gameObject.AddComponent<BoxCollider> ().size = new Vector3 (0.5f, 0.5f, 0.5f);

        var tank = Add<tankdive> ("Tank");
        tank.transform.position = new Vector3 (10, 0, 10);
        var water = tank.gameObject.AddComponent<BoxCollider> ();
        water.isTrigger = true;
        water.center = new Vector3 (0, 1, 0);
        water.size = new Vector3 (4, 2, 4);
        tank.gameObject.AddComponent<AudioSource> ();
        tank.splash = new AudioClip { name = "splash" };

        Add<drop> ("drop").gameObject.AddComponent<Animator> ();
    }
}
