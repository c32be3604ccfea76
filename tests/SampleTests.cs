/*
 * Checks the sample scene Scene1: key and mouse input, the fade, the camera cycling, level reset,
 * the menu copy and its buttons. The constructor loads Scene1 before each test, so every test
 * starts from a freshly loaded copy.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The sample scene Scene1.</summary>
public class SampleTests : Play
{
    /// <summary>
    /// Runs after Play's constructor has registered the scenes, so Scene1 can be loaded.
    /// </summary>
    public SampleTests () => Engine.Load ("Scene1");

    [Fact]
    public void Drop_opens_on_key_C_only ()
    {
        // Another key first, to show that only C sets the flag.
        Do ("key B");
        Assert.False (Find ("drop").GetComponent<Animator> ().GetBool ("drop"));
        Do ("key C");
        Assert.True (Find ("drop").GetComponent<Animator> ().GetBool ("drop"));
    }

    [Fact]
    public void A_target_placed_in_the_tank_dives_with_a_splash ()
    {
        Do ("mouse 10 10");
        AudioSource audio = Find ("Tank").GetComponent<AudioSource> ();
        Assert.True (audio.isPlaying);
        Assert.Equal ("splash", audio.clip.name);
        // The printed position has y 1.2, the tank's own height, not the 1.5 that a ground click
        // gives.
        Assert.Contains ("水槽の位置（(10.0, 1.2, 10.0)）にダイブしました", Printed);
    }

    [Fact]
    public void FadeScene_fades_out_then_loads_Scene1 ()
    {
        GameObject before = Find ("drop");
        // At 1.9 seconds the fade is nearly opaque and the old objects still stand; by 2.1 seconds
        // new ones have replaced them.
        Do ("click FadeScene", "wait 1.9");
        Assert.True (FadeManager.Instance.fadeAlpha > 0.9f);
        Assert.Same (before, Find ("drop"));
        Do ("wait 0.2");
        Assert.NotSame (before, Find ("drop"));
        Assert.Equal ("Scene1", Scene);
    }

    [Fact]
    public void NextCamera_shows_the_next_camera_wraps_and_names_it ()
    {
        Assert.Equal ("Camera1", Find ("text").GetComponent<Text> ().text);
        Do ("click NextCamera");
        Assert.True (Shown ("Camera2") && !Shown ("Camera1") && !Shown ("Camera3"));
        Assert.Equal ("Camera2", Find ("text").GetComponent<Text> ().text);
        // Starting from Camera2, two more clicks pass Camera3 and wrap back to Camera1.
        Do ("click NextCamera", "click NextCamera");
        Assert.True (Shown ("Camera1") && !Shown ("Camera3"));
        Assert.Equal ("Camera1", Find ("text").GetComponent<Text> ().text);
    }

    [Fact]
    public void LevelReset_click_reloads_the_scene ()
    {
        // Moves Target first, so the reload can be seen when it returns to its starting position.
        Do ("mouse 0 0");
        Do ("click LevelReset");
        Assert.Equal ("Scene1", Scene);
        Assert.Equal (new Vector3 (-10, 1.5f, -10), Find ("Target").transform.position);
    }

    [Fact]
    public void MenuSceneLoader_makes_one_menu_copy ()
    {
        Assert.Single (Engine.objects, o => o.name == "menuUI(Clone)");
        Assert.DoesNotContain (Engine.objects, o => o.name == "menuUI");
    }

    [Fact]
    public void Menu_loads_its_scene_with_the_pause_off_and_opens_its_address ()
    {
        // The pause is set first, so that SceneLoad can be seen restoring a time scale of 1.
        Time.timeScale = 0;
        Do ("click LoadURL");
        Assert.Contains ("OpenURL https://example.com/", Printed);
        Do ("click SceneLoad");
        Assert.Equal (1f, Time.timeScale);
        Assert.Equal ("title", Scene);
    }

    [Fact]
    public void Mouse_click_places_the_target_above_the_ground_and_a_miss_leaves_it ()
    {
        Do ("mouse 0 0");
        Assert.Equal (new Vector3 (0, 1.5f, 0), Find ("Target").transform.position);
        // A click that hits nothing leaves the target where the last hit placed it.
        Do ("mouse 100 100");
        Assert.Equal (new Vector3 (0, 1.5f, 0), Find ("Target").transform.position);
    }
}
