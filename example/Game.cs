// The start, in the engine's place: builds each scene in code and drives it from typed commands.
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the loaded scene's objects and steps them frame by frame. Each scene is built in code by
/// the method its name picks. Every known command ends with one frame and a description of the new
/// state.
/// </summary>
public class Game
{
    /// <summary>
    /// Seconds added to Time.time each frame. A wait is turned into frames with it: wait 4.9 gives
    /// 4.9 / 0.02 = 245 frames.
    /// </summary>
    const float Step = 0.02f;
    public string scene;
    public readonly List<GameObject> objects = new();

    public static void Main()
    {
        var game = new Game();
        Console.WriteLine(game.Describe());
        // Stops when a script calls Application.Quit or when standard input ends and ReadLine
        // returns null.
        for (string line; !Application.quitAsked && (line = Console.ReadLine()) != null;) Console.WriteLine(game.Run(line));
    }

    /// <summary>
    /// Screen, quality and input are static engine state, so each new Game resets them along with
    /// the scene list. This keeps one game from seeing what an earlier one left behind.
    /// </summary>
    public Game(string first = "MainMenu")
    {
        // The order gives the build index, so LoadScene(1) asks for "Options".
        SceneManager.scenesInBuild = ["MainMenu", "Options", "Level", "Credits"];
        Screen.resolutions = [new(1280, 720), new(1920, 1080), new(1920, 1200)];
        Screen.SetResolution(1920, 1080, true);
        QualitySettings.SetQualityLevel(2);
        Input.axes.Clear();
        Load(first);
    }

    public string Run(string line)
    {
        var words = line.Split(' ');
        var player = Find("player");
        // For a one-word command the last word is the command itself, so "stop" looks up an object
        // named stop, which is normally null.
        var other = Find(words.Last());
        switch (words[0])
        {
            case "left": Input.axes["Horizontal"] = -1; break;
            case "right": Input.axes["Horizontal"] = 1; break;
            case "down": Input.axes["Vertical"] = -1; break;
            case "stop": Input.axes.Clear(); break;
            case "jump": Input.buttonsDown.Add("Jump"); break;
            // Guards are tried in order. A Podloga-tagged object gets a collision message, and any
            // other found object swaps trigger messages with the player. If no object has that
            // name, neither case matches and the command falls to default.
            case "touch" when other?.tag == "Podloga":
                player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
                break;
            case "touch" when other != null:
                player.SendMessage("OnTriggerEnter2D", new Collider2D { gameObject = other });
                other.SendMessage("OnTriggerEnter2D", new Collider2D { gameObject = player });
                break;
            case "call":
                // Every object gets the message. A third word is parsed as an int and passed as
                // the argument; without one the argument is null.
                foreach (var o in objects) o.SendMessage(words[1], words.Length > 2 ? int.Parse(words[2]) : null);
                break;
            case "wait":
                // Runs one frame fewer than the rounded count, because the Frame after the switch
                // adds the last one. For example, "wait 0.2" gives n = 10: nine frames here plus
                // one. Invariant culture makes "4.9" parse the same under any locale.
                for (int n = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Step); n > 1; n--) Frame();
                break;
            // Returns without stepping a frame, so an unknown command changes nothing.
            default: return "unknown: " + line;
        }
        Frame();
        return Describe();
    }

    public GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// Takes the first matching component in the order objects were added. If none matches, First
    /// throws InvalidOperationException.
    /// </summary>
    public T Get<T>() => objects.Select(o => o.GetComponent<T>()).First(c => c != null);

    public void Load(string name)
    {
        scene = name;
        objects.Clear();
        // Any name other than the three listed builds the credits scene.
        Action build = name switch { "MainMenu" => MainMenu, "Options" => Options, "Level" => Level, _ => Credits };
        build();
        // Start is sent only after the builder has wired every field, so scripts see their
        // references filled in.
        foreach (var o in objects) o.SendMessage("Start");
    }

    /// <summary>
    /// The steps run in order: time advances, Update runs, coroutines resume, and one-frame button
    /// presses are cleared. Destroyed objects are removed only after that, so they still receive
    /// this frame's Update. A requested scene loads last, replacing all objects.
    /// </summary>
    void Frame()
    {
        Time.time += Step;
        foreach (var o in objects) o.SendMessage("Update");
        foreach (var script in objects.SelectMany(o => o.components).OfType<MonoBehaviour>()) script.RunCoroutines();
        Input.buttonsDown.Clear();
        objects.RemoveAll(o => o.destroyed);
        if (SceneManager.asked is string next) Load(next);
        // Cleared so that a request loads only once.
        SceneManager.asked = null;
    }

    /// <summary>
    /// Only x is placed; y and z stay 0.
    /// </summary>
    GameObject Add(string name, string tag = null, float x = 0)
    {
        var o = new GameObject { name = name, tag = tag };
        o.transform.position = new Vector3(x, 0, 0);
        objects.Add(o);
        return o;
    }

    /// <summary>
    /// Find("menu") already works here, because Add has put the object into the list.
    /// </summary>
    void MainMenu() => Add("menu").AddComponent<MenuSkripta>().Audio = Find("menu").AddComponent<AudioSource>();

    void Credits() => Add("credits").AddComponent<CreditsSCript>();

    void Options()
    {
        var ui = Add("options");
        var options = ui.AddComponent<OpcijeSkripta>();
        options.dropdownRezolucije = ui.AddComponent<Dropdown>();
        options.dropdownRezolucije.AddOptions(["Option A"]);
        options.dropdownKvalitet = ui.AddComponent<Dropdown>();
        options.dropdownKvalitet.AddOptions(["Low", "Medium", "High"]);
        options.Audio = ui.AddComponent<AudioSource>();
    }

    void Level()
    {
        // Lays out three sections 20 units apart. Section i starts at x = 20(i-1), with three
        // crystals at x+3, x+6 and x+9, spikes at x+12 and a door at x+18. For i = 2: crystals 4
        // to 6 at 23, 26 and 29, spikes2 at 32, door2 at 38, section3 at 40 and spot3 at 50.
        var manager = Add("manager").AddComponent<LevelManagere>();
        manager.TextZivota = Add("lives").AddComponent<Text>();
        var body = Add("player", "Player");
        var player = body.AddComponent<KretnjaPlayera>();
        player.Player = body.AddComponent<Rigidbody2D>();
        player.animator = body.AddComponent<Animator>();
        player.collectKristal = body.AddComponent<AudioSource>();
        player.jump = body.AddComponent<AudioSource>();
        player.Menadzer = manager;
        player.brzinaKretanja = 5;
        player.brzinaSkoka = 4;
        // The first respawn point sits at the origin.
        player.RespawnPoint = Add("section1");
        Add("floor", "Podloga");
        var camera = Add("camera").AddComponent<Camera>();
        for (int i = 1, x = 0; i <= 3; i++, x += 20)
        {
            // The number runs on across sections: i = 2 and k = 1 give crystal4.
            for (int k = 1; k <= 3; k++) Add("crystal" + (3 * i - 3 + k), "Kristal", x + 3 * k);
            Add("spikes" + i, "Spikes", x + 12);
            var door = Add("door" + i, x: x + 18).AddComponent<SkriptaVrata>();
            // The last door gets no next section or camera spot.
            if (i < 3)
            {
                door.sledecaSekcija = door.novoRespawnMesto = Add("section" + (i + 1), x: x + 20);
                door.kameraPozicija = Add("spot" + (i + 1), x: x + 30);
            }
            // The counts are 3, 6 and 9, one per section's three crystals.
            door.ZaOtlkucavanje = 3 * i;
            door.Menadzer = manager;
            door.kamera = camera;
            door.player = player;
            door.novaSlika = new Sprite();
            // The renderer starts with a null sprite. Describe lists a door as open once its
            // sprite is set.
            door.Slika = door.gameObject.AddComponent<SpriteRenderer>();
        }
    }

    public string Describe()
    {
        if (scene == "Options")
        {
            var options = Get<OpcijeSkripta>();
            return $"Options: {Show(options.dropdownRezolucije)} {Show(options.dropdownKvalitet)} {Screen.currentResolution} fullscreen {Screen.fullScreen} quality {QualitySettings.GetQualityLevel()}";
        }
        if (scene != "Level") return scene;
        var player = Get<KretnjaPlayera>();
        // The ?. skips objects without a door script.
        var open = objects.Where(o => o.GetComponent<SkriptaVrata>()?.Slika.sprite != null).Select(o => o.name);
        // hoda reads as False until the animator has set it.
        return $"Level: {player.transform.position} turned {player.transform.eulerAngles.y} {player.Player.velocity} hoda {player.animator.parameters.GetValueOrDefault("hoda")} " +
            $"camera {Get<Camera>().transform.position.x} lives {player.Menadzer.TextZivota.text} crystals {player.Menadzer.BrojKristala} open [{string.Join(" ", open)}] " +
            $"played jump {player.jump.plays} crystal {player.collectKristal.plays}";
    }

    static string Show(Dropdown dropdown) => $"[{string.Join(", ", dropdown.options)}] {dropdown.value} {dropdown.captionText}";
}
