// One test for each thing the game does, in one class: the engine's state is static.
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs the tests of one class one after another, so two tests never touch the static state
/// at once. The Game constructor resets scenes, screen, quality and axes, but not Time.time or
/// Application.quitAsked.
/// </summary>
public class GameTests
{
    static (Game, KretnjaPlayera) Level()
    {
        var game = new Game("Level");
        return (game, game.Get<KretnjaPlayera>());
    }

    [Fact]
    public void Walk()
    {
        var (game, player) = Level();
        // The preset vertical speed shows that moving keeps y. After left, x becomes -5
        // (brzinaKretanja) and the player faces 180 degrees.
        player.Player.velocity = new Vector2(0, 3);
        game.Run("left");
        Assert.Equal((new Vector2(-5, 3), 180f, true), (player.Player.velocity, player.transform.eulerAngles.y, player.animator.parameters["hoda"]));
        game.Run("right");
        Assert.Equal(0, player.transform.eulerAngles.y);
        // With the vertical axis held at -1, the later left command leaves x at 5, as asserted.
        game.Run("down");
        game.Run("left");
        Assert.Equal(5, player.Player.velocity.x);
        game.Run("stop");
        Assert.False(player.animator.parameters["hoda"]);
    }

    [Fact]
    public void Jump()
    {
        var (game, player) = Level();
        game.Run("jump");
        Assert.Equal((16f, true), (player.Player.velocity.y, player.animator.parameters["skocio"]));
        // Jump, jump, touch the floor, jump: only two sounds play. The second jump, made before
        // landing, plays none.
        game.Run("jump");
        game.Run("touch floor");
        game.Run("jump");
        Assert.Equal(2, player.jump.plays);
    }

    [Fact]
    public void SpikesAndLives()
    {
        var (game, player) = Level();
        player.transform.position = new Vector3(5, 5, 0);
        // Three hits send the player back to section1 at the origin and use up the lives, while
        // the scene stays Level. A fourth hit goes to the main menu.
        for (int hit = 1; hit <= 3; hit++) game.Run("touch spikes1");
        Assert.Equal((new Vector3(), 0, "Level"), (player.transform.position, player.Menadzer.Zivoti, game.scene));
        game.Run("touch spikes1");
        Assert.Equal("MainMenu", game.scene);
    }

    [Fact]
    public void Crystal()
    {
        var (game, player) = Level();
        game.Run("touch crystal1");
        // The first touch destroys the crystal, and it is removed at the end of that frame. The
        // second touch then finds no object and falls to the unknown case, so the count stays 1.
        game.Run("touch crystal1");
        Assert.Equal((1, 1), (player.Menadzer.BrojKristala, player.collectKristal.plays));
        Assert.Null(game.Find("crystal1"));
    }

    [Fact]
    public void LivesDisplay()
    {
        var (game, player) = Level();
        player.Menadzer.Zivoti = 1;
        // Any command steps a frame, and that frame refreshes the lives text.
        game.Run("stop");
        Assert.Equal("X 1", player.Menadzer.TextZivota.text);
    }

    [Fact]
    public void DoorOpens()
    {
        var (game, player) = Level();
        var door = game.Get<SkriptaVrata>();
        // door1 is set to 3: four crystals leave it shut, three open it.
        player.Menadzer.BrojKristala = 4;
        game.Run("stop");
        Assert.Null(door.Slika.sprite);
        player.Menadzer.BrojKristala = 3;
        game.Run("stop");
        Assert.Same(door.novaSlika, door.Slika.sprite);
    }

    [Fact]
    public void DoorPasses()
    {
        var (game, player) = Level();
        player.Menadzer.BrojKristala = 4;
        game.Run("touch door1");
        Assert.Equal(0, player.transform.position.x);
        player.Menadzer.BrojKristala = 3;
        game.Run("touch door1");
        // Passing door1 puts the player on section2 at x 20 and the camera on spot2 at x 30.
        Assert.Equal((20f, 30f), (player.transform.position.x, game.Get<Camera>().transform.position.x));
        Assert.Same(game.Find("section2"), player.RespawnPoint);
        player.Menadzer.BrojKristala = 9;
        game.Run("touch door3");
        Assert.Equal("Credits", game.scene);
    }

    [Fact]
    public void Credits()
    {
        var game = new Game("Credits");
        // The scene is still Credits after 4.9 seconds but has changed after 0.2 more, so the
        // switch falls between 4.9 and 5.1 seconds after the scene starts.
        game.Run("wait 4.9");
        Assert.Equal("Credits", game.scene);
        game.Run("wait 0.2");
        Assert.Equal("MainMenu", game.scene);
    }

    [Fact]
    public void LoadFromMenus()
    {
        var game = new Game();
        // Each scene's first AudioSource is its click sound, and each is heard once as its scene
        // is left.
        var menuClick = game.Get<AudioSource>();
        game.Run("call Loaduj 1");
        Assert.Equal("Options", game.scene);
        var optionsClick = game.Get<AudioSource>();
        game.Run("call Loaduj 2");
        Assert.Equal((1, 1, "Level"), (menuClick.plays, optionsClick.plays, game.scene));
    }

    [Fact]
    public void Quit()
    {
        var game = new Game();
        game.Run("call Izlaz");
        Assert.Equal((1, true), (game.Get<AudioSource>().plays, Application.quitAsked));
    }

    [Fact]
    public void Resolution()
    {
        var game = new Game("Options");
        var dropdown = game.Get<OpcijeSkripta>().dropdownRezolucije;
        // The caption equals the 1920 x 1080 that the Game constructor set, appended here to check
        // it with the options.
        Assert.Equal(["1280 X 720", "1920 X 1080", "1920 X 1200", "1920 X 1080"], [.. dropdown.options, dropdown.captionText]);
        // Set false to show that the chosen resolution keeps the current fullscreen mode instead
        // of forcing true.
        Screen.fullScreen = false;
        game.Run("call PostaviRezoulciju 2");
        Assert.Equal((new Resolution(1920, 1200), false), (Screen.currentResolution, Screen.fullScreen));
        // 800 x 600 is not in the list, so the reloaded dropdown stays at 0.
        Screen.currentResolution = new Resolution(800, 600);
        game.Load("Options");
        Assert.Equal(0, game.Get<OpcijeSkripta>().dropdownRezolucije.value);
    }

    [Fact]
    public void Quality()
    {
        var game = new Game("Options");
        // Quality level 2, set by the constructor, shows as High.
        Assert.Equal("High", game.Get<OpcijeSkripta>().dropdownKvalitet.captionText);
        game.Run("call kvalitet 0");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
    }
}
