// The start: a short console program that plays the engine's part. It builds each scene with the
// scripts' fields wired, runs frames, and passes on the taps and contacts its arguments name.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Example
{
    /// <summary>
    /// Set only when the Game scene is built; after another scene loads they still refer to the
    /// last Game objects, so Report reads them only while Game is loaded.
    /// </summary>
    public static Game_Manager game;
    public static levels_manager levels;
    public static street_spawning street;
    public static GameObject[] skyDriven;

    public static void Main(string[] args)
    {
        // Report formats its numbers with the current culture, so this keeps a decimal point, as
        // in 0.5, on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Start();
        // With no arguments the run is: 3 seconds, the start_game tap, 5 seconds, one tile passed,
        // 1 second, then a parking contact. The tests show that splash and loading move on after 3
        // and 5 seconds.
        foreach (var word in args.Length > 0 ? args : "3 start_game 5 tile 1 parking".Split(' '))
        {
            Do(word);
            Console.WriteLine(word + ": " + Report());
            // A quit also ends the words; Run alone would only skip the frames of each later
            // number.
            if (Application.hasQuit) break;
        }
    }

    public static void Start()
    {
        // LoadLevel calls sceneBuilder right after it clears the old scene, so sceneBuilder must
        // be set first or the splash is never built.
        Application.sceneBuilder = Build;
        Application.LoadLevel("Splash");
    }

    // A number runs that many seconds; enemy and parking are contacts; tile passes the newest
    // street tile; hour= and weather= set the sky; any other word taps that button.
    public static void Do(string word)
    {
        // Float parsing is tried first, so any word it accepts, 0.5 or 1e1 alike, is a duration. A
        // contact is a new object tagged with the word, passed as its Collider to every component
        // of Flatbed; that object stays in the scene, and with no active Flatbed nothing is sent.
        // tile throws when no active street_tile exists, and so does a bad hour or weather name. A
        // tap goes to Menu_Script if that object is active, else to Game_Manager.
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Application.Run(seconds);
        else if (word == "enemy" || word == "parking")
            GameObject.Find("Flatbed")?.SendMessage(word == "enemy" ? "OnTriggerEnter" : "OnTriggerStay", new GameObject(word) { tag = word }.AddComponent<Collider>());
        else if (word == "tile") street.next_spawn(Object.FindObjectsOfType<street_tile>().Last().gameObject);
        else if (word.StartsWith("hour=")) TOD_Sky.Instance.Cycle.Hour = float.Parse(word.Substring(5), CultureInfo.InvariantCulture);
        else if (word.StartsWith("weather=")) TOD_Sky.Instance.Components.Weather.Weather = Enum.Parse<TOD_WeatherType>(word.Substring(8));
        else (GameObject.Find("Menu_Script") ?? GameObject.Find("Game_Manager"))?.SendMessage(word);
    }

    /// <summary>
    /// Inactive objects serve as prefabs and hidden screens: Find, FindObjectsOfType and the frame
    /// loop skip them.
    /// </summary>
    static GameObject Make(string name, bool active)
    {
        var made = new GameObject(name);
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// The object takes the type's name, which is how Find, Report and the tests reach it, as with
    /// AudioAtDay.
    /// </summary>
    static T Add<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    /// <summary>
    /// The lane keeps its offset inside the tile: a copy of the tile placed at z 144 has this lane
    /// at z 154.
    /// </summary>
    static Transform Lane(street_tile tile, float x)
    {
        var lane = new GameObject("lane").transform;
        lane.parent = tile.transform;
        lane.position = new Vector3(x, 0, 10);
        return lane;
    }

    /// <summary>
    /// LoadLevel calls this for each scene after the old objects are gone; scenes other than the
    /// four named here get no objects.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "Splash")
        {
            var branding = new GameObject("Branding_Manager").AddComponent<Branding_script>();
            branding.More_Games_Link = "https://example.com/more-games";
            branding.Rating_link = "https://example.com/rate";
            branding.facebookLink = "https://facebook.com/example";
            branding.twitterLink = "https://twitter.com/example";
            branding.Admob_Code = "ad-code-example";
            Add<Loading_game_scene>();
        }
        if (scene == "Menu") Add<Menu_Script>().highscore = Add<Text>();
        if (scene == "Loading") Add<Loading_level>();
        if (scene != "Game") return;

        game = Add<Game_Manager>();
        game.AS = game.gameObject.AddComponent<AudioSource>();
        game.muted_s = new Sprite { name = "muted" };
        game.unmuted_s = new Sprite { name = "unmuted" };
        game.mute_btn_s = Add<Image>();
        game.mute_btn_s.sprite = game.unmuted_s;
        game.pause_screen = Make("pause screen", false);
        game.death_screen = Make("death screen", false);
        game.complete_screen = Make("complete screen", false);
        game.player = new GameObject("Flatbed");
        game.player.AddComponent<Rigidbody>();
        game.player.AddComponent<Collider>();
        game.player.AddComponent<hit_trigger>().GM = game;

        levels = Add<levels_manager>();
        for (int i = 1; i <= 20; i++) levels.levels.Add(Make("level " + i, false));
        levels.cam = Make("camera", false);
        levels.level_text = Add<Text>();

        // The tile and its cars are inactive prefabs. The cars are not children of the tile, so
        // every copy of the tile still points at these same car objects. The lanes are children,
        // so each copy gets its own.
        var tile = Make("street_tile", false).AddComponent<street_tile>();
        tile.car1 = Make("car1", false).AddComponent<car_script>().gameObject;
        tile.car2 = Make("car2", false).AddComponent<car_script>().gameObject;
        tile.car3 = Make("car3", false).AddComponent<car_script>().gameObject;
        tile.car4 = Make("car4", false).AddComponent<car_script>().gameObject;
        tile.s1 = Lane(tile, -6);
        tile.s2 = Lane(tile, -2);
        tile.s3 = Lane(tile, 2);
        tile.s4 = Lane(tile, 6);
        tile.cars.AddRange(new[] { 1, 2, 3, 4 });
        street = Add<street_spawning>();
        street.street_tile = tile.gameObject;
        // The only active tile, at the origin; its scripts start on the next frame.
        Object.Instantiate(tile.gameObject, new Vector3(), new Quaternion());

        // sky.xml must sit beside the program or ReadAllText throws; TOD_Sky's constructor makes
        // this object the Instance that Report reads.
        Add<TOD_Sky>().gameObject.AddComponent<LoadSkyFromFile>().textAsset = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "sky.xml")));
        var audio = Add<AudioAtWeather>();
        var light = Add<LightAtWeather>();
        var particles = Add<ParticleAtWeather>();
        var render = Add<RenderAtWeather>();
        audio.type = light.type = particles.type = render.type = TOD_WeatherType.Storm;
        // Report prints the objects in this order.
        skyDriven = new Component[] { Add<AudioAtDay>(), Add<AudioAtNight>(), Add<AudioAtTime>(), audio, Add<LightAtDay>(), Add<LightAtNight>(), Add<LightAtTime>(), light,
            Add<ParticleAtDay>(), Add<ParticleAtNight>(), Add<ParticleAtTime>(), particles, render }.Select(script => script.gameObject).ToArray();
    }

    // What a sky-driven object shows: volume, intensity, emission, or 1 while its renderer is on.
    public static float Value(GameObject driven) => driven.GetComponent<AudioSource>()?.volume ?? driven.GetComponent<Light>()?.intensity
        ?? driven.GetComponent<ParticleSystem>()?.emissionRate ?? (driven.GetComponent<Renderer>().enabled ? 1 : 0);

    /// <summary>
    /// In Game the saved lvl reads 0 when unset, and only active cars appear, with z rounded to one
    /// decimal, e.g. 12.34 as 12.3.
    /// </summary>
    static string Report()
    {
        string shown = Application.loadedLevelName;
        if (shown != "Game") return shown;
        shown += $" | {levels.level_text.text} | lvl {PlayerPrefs.GetInt("lvl")} | volume {AudioListener.volume} | timeScale {Time.timeScale}"
            + $" | {game.mute_btn_s.sprite.name} | death sound {(game.AS.isPlaying ? "playing" : "silent")} | screens:";
        foreach (var screen in new[] { game.pause_screen, game.death_screen, game.complete_screen }) if (screen.activeSelf) shown += " " + screen.name;
        shown += " | cars z:";
        foreach (var car in Object.FindObjectsOfType<car_script>()) shown += $" {car.transform.position.z:0.#}";
        shown += $" | {(TOD_Sky.Instance.IsDay ? "day" : "night")}, {TOD_Sky.Instance.Components.Weather.Weather} |";
        foreach (var driven in skyDriven) shown += $" {driven.name} {Value(driven):0.##}";
        return shown;
    }
}
