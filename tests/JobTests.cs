/*
 * Runs the game scene through a test host and checks what the player sees and what is saved. The
 * constructor sends console output into a buffer so that ad and link calls can be asserted as
 * text. Open resets saved prefs, time scale and the random seed, then reloads the scene, so each
 * test starts from a known state. The helpers find objects by name and count spawned clones.
 * Host.Frame advances the scene one frame, and GameScene.Hit delivers a collision with a named
 * object.
 */
using System;
using Random = UnityEngine.Random;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;

// Each test plays the scene that the example builds, as the example does: buttons and events are
// called, frames run, hits are sent.
public class JobTests
{
    /// <summary>
    /// Collects everything written to the console; tests search it for lines such as "Ad shown" and
    /// "Open URL".
    /// </summary>
    readonly StringWriter log = new StringWriter();
    /// <summary>
    /// Refreshed by every Reload, because loading the scene replaces the boat; a test that keeps an
    /// older reference, as the finish test does, holds the replaced one.
    /// </summary>
    Boat boat;

    /// <summary>
    /// A static constructor runs once, before the first instance is made, so the scene is
    /// registered before any constructor calls Open.
    /// </summary>
    static JobTests() => Host.AddScene(GameScene.Name, GameScene.Build);

    public JobTests()
    {
        // Must come before Open, so that output written while the scene loads is captured too.
        Console.SetOut(log);
        Open();
    }

    /// <summary>
    /// Clears all prefs first, so keys from an earlier test or call never leak in; the seed is
    /// fixed at 3, so spawns and random draws repeat from run to run.
    /// </summary>
    void Open(int character = 0, int highscore = 0, int total = 0)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("postac", character);
        PlayerPrefs.SetInt("highscore", highscore);
        PlayerPrefs.SetInt("totalScore", total);
        Time.timeScale = 1;
        Random.InitState(3);
        Reload();
    }

    void Reload()
    {
        SceneManager.LoadScene(GameScene.Name);
        // One frame lets the loaded objects start up before the boat is fetched and before any
        // assertion.
        Host.Frame();
        boat = Get<Boat>("Boat");
    }

    /// <summary>
    /// Takes the first object with the given name that has a T component; First throws if none
    /// matches, so a missing object fails the test.
    /// </summary>
    static T Get<T>(string name) => GameScene.Named(name).Select(o => o.GetComponent<T>()).First(c => c != null);
    static string Text(string name) => Get<Text>(name).text;
    static bool On(string name) => Get<Behaviour>(name).enabled;
    /// <summary>
    /// Looks only at root objects and at their own active flag, not at whether a parent hides them.
    /// </summary>
    static bool Shown(string name) => SceneManager.GetActiveScene().GetRootGameObjects().First(o => o.name == name).activeSelf;
    /// <summary>
    /// Relies on Unity naming instantiated copies with a "(Clone)" suffix; the prefab or the object
    /// placed in the scene is not counted.
    /// </summary>
    static int Clones(string name) => SceneManager.GetActiveScene().GetRootGameObjects().Count(o => o.name == name + "(Clone)");

    static void Frames(int n)
    {
        // Loops n times; zero or a negative n runs no frame.
        for (; n > 0; n--) Host.Frame();
    }

    // Moves the boat (and the chasing line with it, if asked) 15 ahead a frame: a point a frame.
    void Points(int n, bool line = false)
    {
        for (; n > 0; n--)
        {
            // Each call to Points moves the boat by n × 15, for example 10 points move it 150
            // along z.
            boat.transform.position += new Vector3(0, 0, 15);
            if (line) boat.LineGameobject.transform.position += new Vector3(0, 0, 15);
            Host.Frame();
        }
    }

    [Fact]
    public void Opening_loads_the_saved_game()
    {
        Open(2, 7, 20);
        Assert.Equal("Highscore:7", Text("tHighscore"));
        Assert.Equal("Total:  20", Text("totalText"));
        Assert.Equal("Highscore:  7", Text("highscoreText"));
        Assert.True(On("Main") && !On("HUD"));
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 9).Where(i => boat.postacie[i].activeSelf));
        Assert.True(boat.audio.clip == boat.intro && boat.audio.isPlaying);
        // The expected values depend on the day the test runs: on a Friday the text shows and the
        // multiplier is 2, on other days the text is off and the multiplier is 1.
        bool friday = DateTime.Now.DayOfWeek == DayOfWeek.Friday;
        Assert.Equal(friday, On("fridayTxt"));
        Assert.Equal(friday ? 2f : 1f, boat.multiplier);
    }

    [Fact]
    public void Begin_event_starts_the_run()
    {
        Get<Ending>("Ending").Begin();
        Assert.True(On("HUD") && !On("Shop") && On("Main"));
        // Begin gives the boat a forward speed of 3, the base that the paddling test adds to.
        Assert.Equal(3f, boat.rb.velocity.z);
        Assert.True(boat.audio.clip == boat.DuringGame && boat.audio.isPlaying);
        Frames(60);
        Assert.False(On("Main"));
        Assert.True(boat.transform.position.z > 3);
    }

    [Fact]
    public void Buttons_steer_and_paddle()
    {
        boat.Buttons(1);
        boat.Buttons(2);
        Assert.Equal(-3f, boat.RotationRB.angularVelocity.y);
        // Steering and paddling: with a multiplier of 1 the expected speed is 3 + 20 = 23, on a
        // Friday 3 + 40 = 43; the check allows 3 decimal places.
        Assert.Equal(3 + 20 * boat.multiplier, boat.rb.velocity.z, 3);
        Frames(2);
        Assert.True(boat.transform.forward.x < 0);
        boat.Buttons(4);
        Assert.Equal(0f, boat.RotationRB.angularVelocity.y, 3);
        float speed = boat.rb.velocity.z;
        // This button has to cut the speed by more than 15 × multiplier, compared with the speed
        // just before the press.
        boat.Buttons(13);
        Assert.True(boat.rb.velocity.z < speed - 15 * boat.multiplier);

        boat.Buttons(5);
        Assert.Equal(("Paddling", null), (boat.Leftpaddle.state, boat.Rightpaddle.state));
        // The paddle state is cleared by hand between presses, so each check sees only the state
        // set by the next button.
        boat.Leftpaddle.state = null;
        boat.Buttons(6);
        Assert.Equal((null, "Paddling"), (boat.Leftpaddle.state, boat.Rightpaddle.state));
        boat.Rightpaddle.state = null;
        boat.Buttons(12);
        Assert.Equal(("Paddling", "Paddling"), (boat.Leftpaddle.state, boat.Rightpaddle.state));
    }

    [Fact]
    public void Pause_stops_time_then_counts_down_and_goes_on()
    {
        boat.Buttons(1);
        Frames(30);
        var (speed, lineSpeed, at) = (boat.rb.velocity, boat.Line.velocity, boat.transform.position);
        // The same button both pauses and resumes, and the position is checked to show the boat
        // does not move while time is stopped.
        boat.Buttons(7);
        Assert.Equal(0f, Time.timeScale);
        Frames(10);
        Assert.Equal(at, boat.transform.position);
        boat.Buttons(7);
        Assert.Equal(1f, Time.timeScale);
        // After resuming, the counter shows 3, 2 and 1 for 60 frames each, and the boat still does
        // not move; only after that do the saved speeds of boat and line return.
        foreach (var count in new[] { "3", "2", "1" })
        {
            Assert.True(Text("pauseCounter") == count && On("pauseCounter"));
            Frames(60);
            Assert.Equal(at, boat.transform.position);
        }
        Assert.True(!On("pauseCounter") && On("HUD"));
        Assert.Equal((speed, lineSpeed), (boat.rb.velocity, boat.Line.velocity));
    }

    [Fact]
    public void River_scores_spawns_and_follows()
    {
        // At the start the meter reads "8 M", the distance to the chasing line.
        Assert.True(Text("LineMetter") == "8 M" && On("LineMetter") && On("LineArrow"));
        boat.Buttons(1);
        Points(1);
        Assert.Equal("Score:1", Text("tScore"));
        Assert.Equal("Highscore:1", Text("tHighscore"));
        // The camera trails the boat by exactly 2 along z.
        Assert.Equal(boat.transform.position.z - 2, GameScene.Find("Main Camera").transform.position.z);
        Points(9);
        // After 10 points other obstacles have spawned but no crocodile; by 40 points crocodiles
        // appear as well.
        Assert.Equal(0, Clones("Crocodil0"));
        Assert.True(boat.Obstacles.Sum(o => Clones(o.name)) > 0);
        Points(30);
        Assert.True(Clones("Crocodil0") > 0);

        boat.LineGameobject.transform.position = boat.transform.position - new Vector3(0, 0, 7.9f);
        Frames(1);
        Assert.False(On("LineMetter") || On("LineArrow"));
    }

    [Fact]
    public void Terrain_follows_the_score()
    {
        string[] kinds = { "Teren", "TerenPustynia", "TerenUmarly" };
        for (int score = 0; score < 45; score++)
        {
            var before = kinds.Select(Clones).ToArray();
            // A jump of 103 a frame spawns one new piece of terrain each frame, and which kind
            // depends on the score: for example score 10 expects index 0 (Teren), 20 expects index
            // 1 (TerenPustynia) and 40 expects index 2 (TerenUmarly).
            boat.transform.position += new Vector3(0, 0, 103);
            Host.Frame();
            var spawned = Enumerable.Range(0, 3).Where(k => Clones(kinds[k]) > before[k]);
            Assert.Equal(new[] { score < 16 ? 0 : score < 35 ? 1 : 2 }, spawned);
        }
    }

    [Fact]
    public void Line_speed_follows_the_score_or_the_boat()
    {
        boat.Buttons(1);
        // The point counts add up: at 1 and at 19 points the line moves at 5, at 20 at 7, at 40 at
        // 9 and at 60 at 11.
        foreach (var (points, speed) in new[] { (1, 5f), (18, 5f), (1, 7f), (20, 9f), (20, 11f) })
        {
            Points(points, true);
            Frames(1);
            Assert.Equal(speed, boat.Line.velocity.z);
        }
        // A jump of 100 leaves the line far behind; its speed then follows the boat, at the boat's
        // speed plus 2, checked after rounding to whole numbers.
        boat.transform.position += new Vector3(0, 0, 100);
        Points(1);
        Frames(1);
        Assert.Equal(boat.rb.velocity.z + 2, boat.Line.velocity.z, 0);
    }

    [Fact]
    public void Hits_boost_and_coin()
    {
        boat.Buttons(1);
        // A rock hit without a boost leaves no Knockdown clone.
        GameScene.Hit("Rock");
        Assert.Equal(0, Clones("Knockdown"));
        GameScene.Hit("Boost");
        Assert.Equal(0, Clones("Boost"));
        // The boost holds the speed at 100 for 119 frames and drops it to 10 on the 120th.
        Frames(119);
        Assert.Equal(100f, boat.rb.velocity.z);
        Frames(1);
        Assert.Equal(10f, boat.rb.velocity.z);
        var coin = GameScene.Hit("Coin");
        Assert.True(!coin.activeSelf && Clones("coinParticle") == 1);
        GameScene.Hit("Piranha");
        Assert.Equal("Score : 5", Text("endScore"));
        // The coin count is checked after a reload, so it must have been written to prefs, not
        // only held in the scene.
        Reload();
        Assert.Equal(1, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void Crocodile_ends_the_run()
    {
        boat.Buttons(1);
        Points(3);
        GameScene.Hit("Crocodil");
        Assert.False(boat.audio.isPlaying);
        Assert.True(On("canvasEnd") && On("Shop") && !On("HUD") && On("AddText") && !On("coverPanel"));
        Assert.True(Shown("AddButton"));
        Assert.Equal(("Score : 3", "Highscore : 3"), (Text("endScore"), Text("endHighscore")));
        // The run's score of 3 is also saved as the new highscore.
        Assert.Equal(3, PlayerPrefs.GetInt("highscore"));
        Get<Ending>("Ending").End();
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void Ad_then_continue_moves_past_what_lies_ahead()
    {
        boat.Buttons(1);
        GameScene.Hit("Crocodil");
        Get<Ending>("Ending").End();
        // Button 8 shows a rewarded ad, hides the end canvas and the ad button, and shows the
        // continue text.
        boat.Buttons(8);
        Assert.Contains("Ad shown: rewardedVideo", log.ToString());
        Assert.True(On("continueText") && !On("canvasEnd") && !Shown("AddButton"));
        float z = boat.transform.position.z;
        boat.Buttons(9);
        // The first continue sets the boat 15 ahead along z; the second, after the run has gone
        // on, sets it only 10 ahead.
        Assert.Equal(z + 15, boat.transform.position.z);
        Assert.True(boat.audio.isPlaying && !On("continueText"));
        Frames(200);
        Assert.True(On("HUD") && boat.transform.position.z > z + 15);
        z = boat.transform.position.z;
        boat.Buttons(9);
        Assert.Equal(z + 10, boat.transform.position.z);
    }

    [Fact]
    public void Finish_saves_the_total_and_reloads()
    {
        Open(0, 0, 10);
        boat.Buttons(1);
        Points(4);
        GameScene.Hit("Crocodil");
        Get<Ending>("Ending").End();
        var old = boat;
        old.Buttons(10);
        // The saved total is the old total plus the run's score: 10 + 4 = 14. Finishing also sets
        // time back to 1 and reloads the scene on the next frame.
        Assert.Equal(14, PlayerPrefs.GetInt("totalScore"));
        Assert.Equal(1f, Time.timeScale);
        Host.Frame();
        Assert.NotSame(old, Get<Boat>("Boat"));
        Assert.Equal("Total:  14", Text("totalText"));
        // Whether finishing shows an ad depends on a random draw, so the test looks for a seed
        // from 0 to 29 for which it does.
        Assert.Contains(Enumerable.Range(0, 30), seed =>
        {
            Random.InitState(seed);
            old.Buttons(10);
            return log.ToString().Contains("Ad shown: rewardedVideo");
        });

        Open(0, 1);
        boat.Buttons(1);
        Points(2);
        boat.Buttons(7);
        // Pausing and then pressing button 11 has to save the run, so after the reload the
        // highscore reads 2 in place of the saved 1.
        boat.Buttons(11);
        Host.Frame();
        Assert.Equal("Highscore:2", Text("tHighscore"));
    }

    [Fact]
    public void Link_buttons_open_the_pages()
    {
        boat.Buttons(14);
        boat.Buttons(15);
        // Buttons 14 and 15 each write one "Open URL" line to the captured output.
        Assert.Contains("Open URL: https://social.example/", log.ToString());
        Assert.Contains("Open URL: https://store.example/", log.ToString());
    }

    [Fact]
    public void Characters_that_survive_a_hit()
    {
        Open(1);
        boat.Buttons(1);
        float speed = boat.rb.velocity.z;
        GameScene.Hit("Piranha");
        Assert.True(!On("canvasEnd") && !Shown("mageParticle") && Shown("mageParticle2"));
        // Character 1 survives the first piranha and gets pushed forward by 300 × multiplier; the
        // second hit ends the run.
        Assert.Equal(speed + 300 * boat.multiplier, boat.rb.velocity.z, 2);
        Frames(60);
        Assert.False(Shown("mageParticle2"));
        GameScene.Hit("Piranha");
        Assert.True(On("canvasEnd"));

        Open(3);
        boat.Buttons(1);
        GameScene.Hit("Crocodil");
        // Character 3 removes the crocodile it hits, leaving one particle in its place, and the
        // run goes on.
        Assert.True(!On("canvasEnd") && Clones("Crocodil0") == 0 && Clones("disapareParticle") == 1);

        Open(6);
        boat.Buttons(1);
        // With seed 1 the first crocodile hit is survived and its collider is turned off; later
        // hits are repeated until the run ends.
        Random.InitState(1);
        var ghost = GameScene.Hit("Crocodil");
        Assert.True(!On("canvasEnd") && !ghost.GetComponent<BoxCollider>().enabled && Clones("ghostParticle") == 1);
        while (!On("canvasEnd")) GameScene.Hit("Crocodil");
    }

    [Fact]
    public void Characters_that_change_the_numbers()
    {
        Open(2, 0, 1);
        boat.Buttons(1);
        Points(3);
        GameScene.Hit("Crocodil");
        boat.Buttons(11);
        // Character 2 adds 6 to the total for a score of 3 (1 + 6 = 7), twice the score.
        Assert.Equal(7, PlayerPrefs.GetInt("totalScore"));

        Open(4);
        boat.Buttons(1);
        Assert.Equal((0.8f, 1.2f), (boat.multiplierCurve, boat.multiplier));

        foreach (int character in new[] { 7, 8 })
        {
            Open(character);
            Points(1);
            // Characters 7 and 8 reach a highscore of 2 after a single point.
            Assert.Equal("Highscore:2", Text("tHighscore"));
        }

        int Draws(int character)
        {
            Open(character);
            Points(200);
            return Clones("Boost") + Clones("Coin");
        }
        // Over 200 points character 5 gets 40 to 60 boosts and coins, where character 0 gets 30 to
        // 48.
        Assert.InRange(Draws(5), 40, 60);
        Assert.InRange(Draws(0), 30, 48);
    }

    [Fact]
    public void Camera_control_toggles_the_menu_and_eases_to_its_mount()
    {
        var control = Get<CameraControl>("CameraControl");
        // Button 1 turns the main menu off on the first press and back on on the second.
        control.Buttons(1);
        Assert.False(On("Main"));
        control.Buttons(1);
        Assert.True(On("Main"));
        var mount = GameScene.Find("Mount2").transform;
        control.setPosition(mount);
        float far = Vector3.Distance(control.transform.position, mount.position);
        Frames(1);
        Assert.True(control.cameraComp.fieldOfView > 60);
        Frames(60);
        // After 60 frames the camera has closed to within a hundredth of its starting distance
        // from the mount; the field of view first widens above 60.
        Assert.True(Vector3.Distance(control.transform.position, mount.position) < far / 100);
    }

    [Fact]
    public void Shop_animation_stops_a_frame_after_its_end()
    {
        var shop = Get<Shop>("Shop");
        shop.Buttons(1);
        Assert.True(shop.anim.enabled);
        // After End the animator stays enabled until the next frame, and a fresh press turns it on
        // again.
        shop.End();
        Assert.True(shop.anim.enabled);
        Frames(1);
        Assert.False(shop.anim.enabled);
        shop.Buttons(1);
        Frames(1);
        Assert.True(shop.anim.enabled);
    }

    [Fact]
    public void Camera_switch_shows_one_object_at_a_time_and_wraps()
    {
        var cameraSwitch = Get<CameraSwitch>("CameraSwitch");
        Assert.Equal("View1", cameraSwitch.text.text);
        foreach (var name in new[] { "View2", "View3", "View1" })
        {
            // Three calls move through View2, View3 and back to View1, and only the object named
            // in the text is active each time.
            cameraSwitch.NextCamera();
            Assert.Equal(name, cameraSwitch.text.text);
            Assert.Equal(new[] { name }, cameraSwitch.objects.Where(o => o.activeSelf).Select(o => o.name));
        }
    }

    [Fact]
    public void Quests_load_and_save()
    {
        Open(0, 5, 120);
        PlayerPrefs.SetInt("i", 1);
        PlayerPrefs.SetInt("level", 3);
        PlayerPrefs.SetString("QuestMiddle", "paddle");
        Reload();
        // Level and Xp are read from the prefs set just above: "level" gives 3 and "i" gives 1.
        Assert.Equal((3, 1), (Questy.level, Questy.Xp));
        Assert.Equal("paddle", Text("QuestMiddle"));
        Random.InitState(5);
        // With seed 5 the new top quest is "reach 15 highscore", written both to the text and to
        // prefs, and "i" rises to 2; after a reload a second update keeps the same quest and
        // leaves "i" at 2.
        Get<Questy>("Questy").updateQuests();
        Assert.Equal("reach 15 highscore", Text("QuestTop"));
        Assert.Equal("reach 15 highscore", PlayerPrefs.GetString("QuestTop"));
        Assert.Equal(2, PlayerPrefs.GetInt("i"));
        Reload();
        Get<Questy>("Questy").updateQuests();
        Assert.Equal("reach 15 highscore", Text("QuestTop"));
        Assert.Equal(2, PlayerPrefs.GetInt("i"));
    }

    [Fact]
    public void Menu_loader_puts_the_in_game_ui_in_the_scene()
    {
        Assert.Equal(1, Clones("SceneAndURLLoader"));
    }

    [Fact]
    public void Scene_loader_switches_the_pause_menu_off_and_loads()
    {
        var loader = Get<SceneAndURLLoader>("SceneAndURLLoader");
        loader.LoadURL("https://example.org/");
        Assert.Contains("Open URL: https://example.org/", log.ToString());
        Time.timeScale = 0;
        // Loading a scene resets a time scale of 0 back to 1 and replaces the boat.
        loader.SceneLoad(GameScene.Name);
        Assert.Equal(1f, Time.timeScale);
        Assert.NotSame(boat, Get<Boat>("Boat"));
    }

    [Fact]
    public void Level_reset_reloads_the_scene()
    {
        Get<LevelReset>("LevelReset").OnPointerClick(new PointerEventData());
        Assert.NotSame(boat, Get<Boat>("Boat"));
    }

    [Fact]
    public void Mouse_click_places_the_target_on_a_surface()
    {
        var target = Get<PlaceTargetWithMouse>("Target").transform;
        Host.Click(400, 300);
        Frames(1);
        // Positions are compared as strings, so the check holds only to the one decimal place that
        // Vector3.ToString prints.
        Assert.Equal("(10.0, 1.0, -2.0)", target.position.ToString());
        Assert.Contains("SendMessage SetTarget", log.ToString());
        // A click at the corner leaves the target where it was.
        Host.Click(0, 0);
        Frames(1);
        Assert.Equal("(10.0, 1.0, -2.0)", target.position.ToString());
    }

    [Fact]
    public void Knockdown_removes_itself()
    {
        GameScene.Hit("Boost");
        // Unlike a rock hit on its own, a rock hit after a boost gives a Knockdown to find; Knock
        // then removes it.
        GameScene.Hit("Rock");
        Get<Knockdown>("Knockdown").Knock();
        Assert.Equal(0, Clones("Knockdown"));
    }

    [Fact]
    public void Particles_go_after_five_seconds()
    {
        GameScene.Hit("Coin");
        Frames(300);
        // The particle is still there after 300 frames and gone one frame later.
        Assert.Equal(1, Clones("coinParticle"));
        Frames(1);
        Assert.Equal(0, Clones("coinParticle"));
    }

    [Fact]
    public void Force_pushes_its_body_at_start()
    {
        // The body's x velocity is checked to 4 decimal places.
        Assert.Equal(10f / 60, Get<Rigidbody>("Body").velocity.x, 4);
    }

    [Fact]
    public void Follower_keeps_to_the_boat_along_z()
    {
        boat.Buttons(1);
        Frames(30);
        // The follower sits at x = 0 and y = 0 with the boat's z, compared to one decimal place as
        // a string.
        Assert.Equal(new Vector3(0, 0, boat.transform.position.z).ToString(), GameScene.Find("Follower").transform.position.ToString());
    }
}
