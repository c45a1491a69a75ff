// One short test a job: the example's scenes, frames, taps and contacts drive the scripts as the
// engine would. The engine's state is static, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test reads only its own console output.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    /// <summary>
    /// The engine's state is static and outlives each test. So every active object left by the
    /// previous test is destroyed, with its children, and time, volume and saved values are reset
    /// before the splash loads. Output is captured first so that the splash's own lines are read.
    /// </summary>
    public GameTests()
    {
        foreach (var left in Object.FindObjectsOfType<Transform>()) Object.Destroy(left.gameObject);
        Time.timeScale = AudioListener.volume = 1;
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
        Example.Start();
    }

    /// <summary>
    /// The same words as the program's arguments, without its report.
    /// </summary>
    static void Play(string words)
    {
        foreach (var word in words.Split(' ')) Example.Do(word);
    }

    // Past the splash's first frame, so that Branding_Manager outlives the load.
    static void Open(string scene)
    {
        // 0.1 seconds is 6 frames at 64 a second (6.4 rounded). LoadLevel then jumps straight to
        // the scene, without waiting on the scenes' own timers.
        Play("0.1");
        Application.LoadLevel(scene);
    }

    string[] Lines() => log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

    /// <summary>
    /// A name with no active object gives null, and Value then throws.
    /// </summary>
    static float[] Values(params string[] names) => names.Select(name => Example.Value(GameObject.Find(name))).ToArray();

    static Branding_script Branding() => GameObject.Find("Branding_Manager").GetComponent<Branding_script>();

    static string[] Links(Branding_script b) =>
        new[] { b.More_Games_Link, b.Rating_link, b.facebookLink, b.twitterLink }.Select(link => "OpenURL " + link).ToArray();

    [Fact]
    public void Splash_starts_the_ads_keeps_branding_and_opens_the_menu_after_3_seconds()
    {
        // 2.9 s is 186 frames, short of the 192 in 3 s; the next 0.2 s adds 13 frames, so the
        // scene change falls within it.
        Play("2.9");
        Assert.Equal("Splash", Application.loadedLevelName);
        Play("0.2");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("Branding_Manager"));
        Assert.Equal(new[] { "AdmobAd.Init ad-code-example" }, Lines());
    }

    [Fact]
    public void Branding_opens_each_link_and_calls_ads_and_analytics()
    {
        var branding = Branding();
        branding.call_more_games();
        branding.call_rating();
        branding.call_facebook();
        branding.call_twitter();
        branding.call_admob();
        branding.call_analytics("Level", "done");
        // The scripts are called directly on the splash's Branding_Manager, with no frame run; the
        // analytics line has an empty label and the value -1.
        Assert.Equal(Links(branding).Concat(new[] { "AdmobAd.LoadInterstitialAd", "AdmobAd.Init ad-code-example", "Analytics event Level, done, , -1" }), Lines());
    }

    [Fact]
    public void Menu_buttons_open_the_links_and_start_loading_and_a_bare_branding_manager_is_not_found()
    {
        Open("Menu");
        // The 0.1 s lets the menu's Start run; each later word is a tap on Menu_Script.
        Play("0.1 more_games rate_game facebook twitter");
        Assert.Equal(Links(Branding()), Lines().Where(line => line.StartsWith("OpenURL")));
        Assert.DoesNotContain("Not found", Lines());
        Play("start_game");
        Assert.Equal("Loading", Application.loadedLevelName);

        // A Branding_Manager without its script replaces the real one and survives the load, so
        // the menu finds the name but not the script.
        Object.Destroy(GameObject.Find("Branding_Manager"));
        Object.DontDestroyOnLoad(new GameObject("Branding_Manager"));
        Application.LoadLevel("Menu");
        Play("0.1");
        Assert.Contains("Not found", Lines());
    }

    [Fact]
    public void Loading_asks_for_an_ad_sends_the_start_event_and_opens_the_game_after_5_seconds()
    {
        Open("Loading");
        // 4.9 s is 314 frames, against 320 in 5 s.
        Play("4.9");
        // Skip(1) drops the splash's Init line, which is printed during Open.
        Assert.Equal(new[] { "AdmobAd.LoadInterstitialAd", "AdmobAd.Init ad-code-example", "Analytics event Level, starting, , -1" }, Lines().Skip(1));
        Assert.Equal("Loading", Application.loadedLevelName);
        Play("0.2");
        Assert.Equal("Game", Application.loadedLevelName);
    }

    [Fact]
    public void Levels_show_the_saved_level_and_a_random_one_from_20()
    {
        Open("Game");
        Play("0.1");
        // With lvl unset, GetInt gives 0 and the first level is shown.
        Assert.Equal(0, Example.levels.levels.FindIndex(level => level.activeSelf));
        Assert.Equal("Level: 1 / 20", Example.levels.level_text.text);
        Assert.True(Example.levels.cam.activeSelf);

        PlayerPrefs.SetInt("lvl", 20);
        // The scene is rebuilt, so Example.levels now refers to the new levels_manager.
        Application.LoadLevel("Game");
        Play("0.1");
        // At 20 a random level is shown, and the test asks for an index from 1 to 19.
        Assert.InRange(Example.levels.levels.FindIndex(level => level.activeSelf), 1, 19);
        Assert.Single(Example.levels.levels, level => level.activeSelf);
        Assert.Equal("Level: random / 20", Example.levels.level_text.text);
    }

    [Fact]
    public void Mute_switches_the_sound_and_the_sprite()
    {
        Open("Game");
        Play("0.1 mute_btn");
        Assert.Equal(0, AudioListener.volume);
        Assert.Same(Example.game.muted_s, Example.game.mute_btn_s.sprite);
        Play("mute_btn");
        Assert.Equal(1, AudioListener.volume);
        Assert.Same(Example.game.unmuted_s, Example.game.mute_btn_s.sprite);
    }

    [Fact]
    public void Pause_stops_time_and_sound_and_continue_keeps_a_mute()
    {
        Open("Game");
        Play("0.1 pause_btn");
        Assert.True(Example.game.pause_screen.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Play("continue_btn");
        Assert.False(Example.game.pause_screen.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        // A mute made before the pause stays in force after continue.
        Play("mute_btn pause_btn continue_btn");
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void An_enemy_ends_the_game_with_the_death_sound_unless_muted()
    {
        Open("Game");
        Play("0.1 enemy");
        // After the enemy the player can no longer be found.
        Assert.Null(GameObject.Find("Flatbed"));
        Assert.True(Example.game.AS.isPlaying);
        Assert.True(Example.game.death_screen.activeSelf);

        Application.LoadLevel("Game");
        Play("0.1 mute_btn enemy");
        // When muted, the enemy still ends the game but plays no death sound.
        Assert.False(Example.game.AS.isPlaying);
        Assert.True(Example.game.death_screen.activeSelf);
    }

    [Fact]
    public void Parking_at_rest_completes_once_and_progress_stops_at_20()
    {
        Open("Game");
        // A speed of 0.1 does not count as at rest and 0.09 does, so the limit lies between them.
        Example.game.player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0.1f);
        Play("0.1 parking");
        Assert.False(Example.game.complete_screen.activeSelf);
        Example.game.player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0.09f);
        Play("parking");
        Assert.True(Example.game.complete_screen.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("lvl"));
        // A second level_comp leaves lvl at 1.
        Example.game.level_comp();
        Assert.Equal(1, PlayerPrefs.GetInt("lvl"));

        PlayerPrefs.SetInt("lvl", 20);
        Application.LoadLevel("Game");
        // At 20 the level still completes, but lvl stays 20.
        Play("0.1 parking");
        Assert.True(Example.game.complete_screen.activeSelf);
        Assert.Equal(20, PlayerPrefs.GetInt("lvl"));
    }

    [Fact]
    public void Retry_and_menu_unfreeze_time_and_load_their_scenes()
    {
        Open("Game");
        // Retry and menu must each reset the timeScale that pause set to 0.
        Play("0.1 pause_btn retry_game");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Loading", Application.loadedLevelName);
        Application.LoadLevel("Game");
        Play("0.1 pause_btn menu_btn");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void Each_tile_spawns_1_to_3_cars_on_different_lanes_that_drive_10_to_14_a_second()
    {
        Open("Game");
        Play("0.1");
        // Each pass places a new tile and runs one frame (0.02 s rounds to 1 of 64) so that its
        // Start can spawn cars. New cars come after old ones in scene order, so Skip(before) takes
        // only them, and distinct x values mean distinct lanes.
        for (int i = 0; i < 20; i++)
        {
            int before = Object.FindObjectsOfType<car_script>().Length;
            Play("tile 0.02");
            var spawned = Object.FindObjectsOfType<car_script>().Skip(before).Select(car => car.transform.position.x).ToArray();
            Assert.InRange(spawned.Length, 1, 3);
            Assert.Equal(spawned.Length, spawned.Distinct().Count());
        }
        var cars = Object.FindObjectsOfType<car_script>();
        var start = cars.Select(car => car.transform.position.z).ToArray();
        // After 64 frames each car, the first tile's included, has moved 10 to 14 along z.
        Play("1");
        for (int i = 0; i < cars.Length; i++) Assert.InRange(cars[i].transform.position.z - start[i], 10, 14);
    }

    [Fact]
    public void Next_spawn_places_tiles_144_apart_and_removes_the_tile_passed_before()
    {
        Open("Game");
        Play("0.1");
        // This is the copy placed by Build; the inactive prefab is not found.
        var first = Object.FindObjectsOfType<street_tile>().Single();
        Play("tile");
        var second = Object.FindObjectsOfType<street_tile>().Last();
        Assert.Equal(144, second.transform.position.z);
        Assert.Same(Example.street.transform, second.transform.parent);
        // After one pass the first tile remains; the second pass removes it but keeps the second
        // tile.
        Assert.True(first);
        Play("tile");
        Assert.Equal(288, Object.FindObjectsOfType<street_tile>().Last().transform.position.z);
        Assert.False(first);
        Assert.True(second);
    }

    [Fact]
    public void Day_and_night_objects_fade_in_and_out_with_the_sun()
    {
        string[] day = { "AudioAtDay", "LightAtDay", "ParticleAtDay" }, night = { "AudioAtNight", "LightAtNight", "ParticleAtNight" };
        Open("Game");
        // The sky file sets hour 10, so it is day from the start. Half a second brings day objects
        // halfway, e.g. particles at 5 of the default 10.
        Play("0.5");
        Assert.Equal(new[] { 0.5f, 0.5f, 5 }, Values(day));
        Assert.Equal(new[] { 0f, 0, 0 }, Values(night));
        Play("0.5");
        Assert.Equal(new[] { 1f, 1, 10 }, Values(day));
        // At hour 22 it is night, and after half a second both sets stand halfway.
        Play("hour=22 0.5");
        Assert.Equal(new[] { 0.5f, 0.5f, 5 }, Values(day));
        Assert.Equal(new[] { 0.5f, 0.5f, 5 }, Values(night));
        Play("0.5");
        Assert.Equal(new[] { 0f, 0, 0 }, Values(day));
        Assert.Equal(new[] { 1f, 1, 10 }, Values(night));
        // Once fully faded, the day objects have their sound and light switched off.
        Assert.False(GameObject.Find("AudioAtDay").GetComponent<AudioSource>().enabled);
        Assert.False(GameObject.Find("LightAtDay").GetComponent<Light>().enabled);
    }

    [Fact]
    public void Time_of_day_objects_follow_their_curve_and_switch_off_at_0()
    {
        string[] time = { "AudioAtTime", "LightAtTime", "ParticleAtTime" };
        Open("Game");
        // After 0.1 s at each hour, the curve gives 0 at hour 0, half at hour 6 and full at hour
        // 12.
        Play("0.1 hour=0 0.1");
        Assert.Equal(new[] { 0f, 0, 0 }, Values(time));
        Assert.False(GameObject.Find("AudioAtTime").GetComponent<AudioSource>().enabled);
        Assert.False(GameObject.Find("LightAtTime").GetComponent<Light>().enabled);
        Play("hour=6 0.1");
        Assert.Equal(new[] { 0.5f, 0.5f, 0.5f }, Values(time));
        Play("hour=12 0.1");
        Assert.Equal(new[] { 1f, 1, 1 }, Values(time));
        Assert.True(GameObject.Find("LightAtTime").GetComponent<Light>().enabled);
    }

    [Fact]
    public void Weather_objects_fade_in_on_their_own_weather_and_the_renderer_switches_at_once()
    {
        string[] weather = { "AudioAtWeather", "LightAtWeather", "ParticleAtWeather", "RenderAtWeather" };
        Open("Game");
        Play("0.5");
        Assert.Equal(new[] { 0f, 0, 0, 0 }, Values(weather));
        // Only Storm matches these scripts. Half a second of Storm fades them in halfway, and the
        // renderer turns on at once. A quarter second of Fog then fades them down by a quarter and
        // turns the renderer off.
        Play("weather=Storm 0.5");
        Assert.Equal(new[] { 0.5f, 0.5f, 5, 1 }, Values(weather));
        Play("weather=Fog 0.25");
        Assert.Equal(new[] { 0.25f, 0.25f, 2.5f, 0 }, Values(weather));
    }

    [Fact]
    public void The_sky_file_sets_the_scene_sky_hour_and_without_one_the_sky_keeps_its_hour()
    {
        Open("Game");
        Play("0.1");
        // The hour of 10 comes from sky.xml, not from the default of 12.
        Assert.Equal(10, TOD_Sky.Instance.Cycle.Hour);
        // The new TOD_Sky becomes Instance. Its LoadSkyFromFile has no textAsset, so the hour
        // stays at 3.
        var sky = new GameObject("sky").AddComponent<TOD_Sky>();
        sky.Cycle.Hour = 3;
        sky.gameObject.AddComponent<LoadSkyFromFile>();
        Play("0.1");
        Assert.Equal(3, sky.Cycle.Hour);
    }
}
