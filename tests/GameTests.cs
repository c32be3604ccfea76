/*
 * Drives the game's scenes from title to game over by typing the player's commands and checking
 * what is shown, printed and saved. Round seeds the random generator so each test knows in advance
 * which trapdoor will open. Buttons button_1 to button_4 stand for trapdoors 0 to 3, which is why
 * the tests add 1 to each index. The timings follow one sequence: the result comes about 3 seconds
 * after a click, the fall replay ends about 23.6 seconds after it, and a survived round reloads
 * about 14.6 seconds after it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>From the title through rounds, falls and the best score.</summary>
public class GameTests : Play
{
    /// <summary>
    /// Listed in select order: charaselect.select picks by index, so 2 means "mei".
    /// </summary>
    static readonly string[] characters = { "toom", "takana", "mei", "efie", "tsukiko", "goth", "alice" };

    // The trapdoors that the first n draws after Random.InitState(seed) pick.
    static int[] Draws (int seed, int n)
    {
        // Seeding here uses up the random state, so callers that load a scene afterwards must seed
        // again.
        Random.InitState (seed);
        return Enumerable.Range (0, n).Select (_ => Random.Range (0, 4)).ToArray ();
    }

    // Starts the game scene after `before` rounds, seeded; returns the trapdoor that opens.
    static int Round (int before, int seed = 1)
    {
        // The first draw is computed ahead of time, and then the same seed is set again so that
        // the scene's own first Random.Range(0, 4) after loading matches it.
        int open = Draws (seed, 1)[0];
        game.kaisuu = before;
        Random.InitState (seed);
        Engine.Load ("game");
        Do ("wait 0.1");
        return open;
    }

    static void Fall (int before)
    {
        // Picks the door that opens, so the default character falls; 24 seconds covers the replay,
        // which ends with the game over screen at about 23.6 seconds.
        Do ("click button_" + (Round (before) + 1), "wait 24");
    }

    /// <summary>
    /// Serves for trapdoors (hall1 to hall4) and characters alike, since both animate through a
    /// "drop" bool.
    /// </summary>
    static bool Dropped (string name) => Find (name).GetComponent<Animator> ().GetBool ("drop");
    static string TextOf (string name) => Find (name).GetComponent<Text> ().text;

    [Fact]
    public void Title_starts_the_explanation_or_quits ()
    {
        Engine.Load ("title");
        Do ("click hajimeru");
        Assert.True (Shown ("cPanel"));
        // The fade takes between 2.9 and 3.1 seconds, so the scene is checked on both sides of
        // that change.
        Do ("wait 2.9");
        Assert.Equal ("title", Scene);
        Do ("wait 0.2");
        Assert.Equal ("setsumei", Scene);

        Engine.Load ("title");
        Do ("click shuuryou");
        Assert.True (Engine.quit);
    }

    [Fact]
    public void Explanation_fades_to_character_select ()
    {
        Engine.Load ("setsumei");
        Do ("click gamekaishi", "wait 3.1");
        Assert.Equal ("chara_select", Scene);
    }

    [Fact]
    public void Character_select_steps_with_wrap_showing_one_and_starts_the_game_with_it ()
    {
        string[] parts = characters.SelectMany (c => new[] { c + "Object", c + "Name", c + "Setsumei" }).ToArray ();
        // Where keeps the list order, so exactly the three parts of one character must be shown,
        // with nothing else.
        void AssertShows (string c) => Assert.Equal (new[] { c + "Object", c + "Name", c + "Setsumei" }, parts.Where (Shown));

        Engine.Load ("chara_select");
        Do ("wait 0.1");
        AssertShows ("toom");
        for (int i = 1; i <= 7; i++)
        {
            Do ("click tsugi", "wait 0.1");
            // When i is 7, i % 7 gives 0, so the seventh click wraps from alice back to toom.
            AssertShows (characters[i % 7]);
        }
        // Stepping back from toom wraps to the last character, alice.
        Do ("click mae", "wait 0.1");
        AssertShows ("alice");

        Do ("click kettei", "wait 2.1");
        Assert.Equal ("game", Scene);
        Do ("wait 0.1");
        Assert.Equal (new[] { "alice" }, characters.Where (c => Shown (c + "Object")));
    }

    [Fact]
    public void Round_start_shows_the_character_its_music_and_the_counts ()
    {
        charaselect.select = 2;
        Round (0);
        Assert.Equal (new[] { "mei" }, characters.Where (c => Shown (c + "Object")));
        AudioSource[] music = Find ("mainmusic").GetComponents<AudioSource> ();
        Assert.Equal (new[] { "mei_bgm" }, music.Where (m => m.isPlaying).Select (m => m.clip.name));
        Assert.Equal ("1回目", TextOf ("kaisuuText"));
        Assert.Equal ("最高0回", TextOf ("saikoukaisuuText"));
    }

    [Fact]
    public void Rounds_draw_once_to_ten_twice_to_twenty_then_three_times ()
    {
        // Takes the first seed whose first three draws are all different, so that one, two or
        // three draws open one, two or three distinct doors.
        int seed = Enumerable.Range (0, 1000).First (s => Draws (s, 3).Distinct ().Count () == 3);
        // Each pair gives the rounds already played and the number of doors expected to open, one
        // on each side of the 10 and 20 boundaries.
        foreach ((int before, int draws) in new[] { (9, 1), (10, 2), (19, 2), (20, 3) })
        {
            game.kaisuu = before;
            Random.InitState (seed);
            Engine.Load ("game");
            Do ("wait 0.1", "click button_1", "wait 3.1");
            Assert.Equal (Draws (seed, draws).Distinct ().OrderBy (i => i), Enumerable.Range (0, 4).Where (i => Dropped ("hall" + (i + 1))));
        }
    }

    [Fact]
    public void Trapdoor_buttons_move_everyone_start_once_and_the_choice_holds_until_the_countdown_ends ()
    {
        int open = Round (0);
        // A neighbour of the opening door, so this first choice is safe.
        int first = (open + 1) % 4;
        // The x position for each door index from 0 to 3, which every character moves to.
        float[] x = { 9.299f, 3.37f, -3.39f, -9.37f };
        Do ("click button_" + (first + 1));
        Assert.All (characters, c => Assert.Equal (x[first], Find (c + "Object").transform.position.x));

        // The second click, one second in, replaces the choice before the countdown ends at about
        // 3.5 seconds.
        Do ("wait 1", "click button_" + (open + 1), "wait 2.5");
        Assert.Equal (open, Find ("game").GetComponent<game> ().selectHall);
        Assert.Contains ("落ちました", Printed);
        // Exactly one printed line is the first door's index, so the start ran once and the second
        // click did not run it again.
        Assert.Single (Printed.Split ('\n'), line => line.Trim () == first.ToString ());
    }

    [Fact]
    public void Result_opens_the_drawn_trapdoor_and_drops_the_character_standing_on_it ()
    {
        int open = Round (0);
        Do ("click button_" + (open + 1), "wait 3.1");
        Assert.Equal (new[] { open }, Enumerable.Range (0, 4).Where (i => Dropped ("hall" + (i + 1))));
        // The trapdoor opens at 3.1 seconds but the character drops only by 3.6 seconds.
        Assert.False (Dropped ("toomObject"));
        Do ("wait 0.5");
        Assert.True (Dropped ("toomObject"));
    }

    [Fact]
    public void Survived_round_shows_safe_then_reloads_into_the_next_round ()
    {
        int open = Round (0);
        // Picks the button of the next door after the opening one, which is safe.
        Do ("click button_" + ((open + 1) % 4 + 1), "wait 3.6");
        Assert.False (Dropped ("toomObject"));
        Do ("wait 3");
        Assert.True (Shown ("safeTerop"));
        Do ("wait 3");
        Assert.True (Find ("toomObject").GetComponent<Animator> ().GetBool ("safe"));
        Do ("wait 5");
        Assert.Equal ("2回目", TextOf ("kaisuuText"));
        Assert.True (Shown ("button_1"));
    }

    [Fact]
    public void Fall_replays_from_above_and_below_then_shows_rounds_survived_and_the_buttons ()
    {
        // Two rounds before, so the game over score reads 2.
        int open = Round (2);
        Do ("click button_" + (open + 1), "wait 6.1");
        Assert.True (Shown ("camera_up") && !Shown ("camera_main"));
        Do ("wait 3.5");
        Assert.True (Shown ("camera_down" + (open + 1)) && !Shown ("camera_up"));
        Do ("wait 14");
        Assert.True (Shown ("blackPanel") && Shown ("gameoverTerop"));
        Assert.Equal ("記録　　　　　2回", TextOf ("scoreTerop"));
        Assert.True (Shown ("mou1kaiButton") && Shown ("charahenkouButton") && Shown ("titleheButton"));
    }

    [Fact]
    public void Best_score_is_created_raised_and_shown_next_round_and_next_launch ()
    {
        Round (0);
        // The first round start creates a saved best of 0.
        Assert.Equal (0, ES3.Load<int> ("saikoukaisuu"));
        Fall (2);
        Assert.Contains ("記録更新", Printed);
        Assert.Equal (2, ES3.Load<int> ("saikoukaisuu"));
        Do ("click mou1kaiButton", "wait 3.2");
        Assert.Equal ("最高2回", TextOf ("saikoukaisuuText"));

        // Stands for a new launch: the best score has to come back from the save rather than from
        // scene state.
        Engine.Reset ();
        Round (0);
        Assert.Equal ("最高2回", TextOf ("saikoukaisuuText"));
    }

    [Fact]
    public void A_tie_with_the_best_score_is_not_saved_again ()
    {
        // A saved best equal to the score the fall reaches: only a higher score triggers the
        // record message and a save.
        ES3.Save ("saikoukaisuu", 2);
        Fall (2);
        Assert.DoesNotContain ("記録更新", Printed);
        Assert.Equal (2, ES3.Load<int> ("saikoukaisuu"));
    }

    [Fact]
    public void Game_over_buttons_hide_reset_the_count_and_fade_to_their_scene ()
    {
        foreach ((string button, string scene) in new[] { ("mou1kaiButton", "game"), ("charahenkouButton", "chara_select"), ("titleheButton", "title") })
        {
            // Each button needs a fresh fall, because the previous click left the game over
            // screen.
            Fall (2);
            Do ("click " + button);
            Assert.False (Shown ("mou1kaiButton") || Shown ("charahenkouButton") || Shown ("titleheButton"));
            // The count is already 0 right after the click, before the fade ends.
            Assert.Equal (0, game.kaisuu);
            Do ("wait 3.1");
            Assert.Equal (scene, Scene);
        }
    }
}
