// The start's scenes: what the engine's scene files hold, built in code on the stand-in in stubs/.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>Scene 0 is the menu, scene 1 the game; the fields are the objects that the screen line reads.</summary>
public static class Scenes
{
    public const int RoadLayer = 8;
    /// <summary>The y of each lane's cars and coins, as GM_Car and Gm_Coin place them: 0 Center, 1 Up, 2 Down.</summary>
    public static readonly float[] LaneY = { -1.8f, -0.3f, -4.43f };

    public static int current;
    public static LevelLoader loader;
    public static MenuLoadManager menu;
    public static Player player;
    public static Ground ground;
    public static GM_Car carSpawner;
    public static Renderer background;
    public static GameAudioScript playlist;
    public static AudioSource coinSound;
    public static Text score, coins;
    public static GameObject deathMenu;

    /// <summary>Registers both scenes by build index and loads the menu.</summary>
    public static void Register()
    {
        SceneManager.Register(0, Menu);
        SceneManager.Register(1, Game);
        SceneManager.LoadScene(0);
    }

    static void Menu()
    {
        current = 0;
        Buttons();
    }

    static void Game()
    {
        current = 1;
        var road = Box("Road", new Vector3(0f, -3.3f), new Vector2(40f, 2f));
        road.layer = RoadLayer;
        ground = road.AddComponent<Ground>();

        // The player's box reaches into the next lane, so only the lane check in Car tells a crash.
        var body = Box("Player", new Vector3(-5f, -1.8f), new Vector2(1f, 2f));
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<Animator>();
        coinSound = body.AddComponent<AudioSource>();
        coinSound.clip = Clip("coin", 0.5f);
        var feet = new GameObject("GroundCheck");
        feet.transform.parent = body.transform;
        feet.transform.localPosition = new Vector3(0f, -1f);
        player = body.AddComponent<Player>();
        player.ground = ground;
        player.groundCheck = feet.transform;
        player.whatIsGround = 1 << RoadLayer;
        ground.player = player;

        deathMenu = new GameObject("DeathMenu");
        deathMenu.SetActive(false);
        player.deathMenu = deathMenu;
        score = new GameObject("Score").AddComponent<Text>();
        score.gameObject.AddComponent<ScoreRating>();
        player.scorer = score.gameObject;
        coins = new GameObject("Coins").AddComponent<Text>();
        coins.gameObject.AddComponent<CountCoinScript>();

        new GameObject("GM").AddComponent<GM>();
        carSpawner = new GameObject("GM_Car").AddComponent<GM_Car>();
        carSpawner.first_car = Prefab<Car>("first_car", new Vector2(2f, 2f));
        carSpawner.second_car = Prefab<Car>("second_car", new Vector2(2f, 2f));
        carSpawner.third_car = Prefab<Car>("third_car", new Vector2(2f, 2f));
        new GameObject("Gm_Coin").AddComponent<Gm_Coin>().coin = Prefab<Coin>("coin", new Vector2(1f, 1f));

        background = new GameObject("Background").AddComponent<Renderer>();
        background.gameObject.AddComponent<BackgroundSroll>();
        var music = new GameObject("Music");
        playlist = music.AddComponent<GameAudioScript>();
        playlist.source = music.AddComponent<AudioSource>();
        playlist.clip1 = Clip("track 1", 3f);
        playlist.clip2 = Clip("track 2", 4f);
        playlist.clip3 = Clip("track 3", 5f);
        playlist.clip4 = Clip("track 4", 3f);
        playlist.clip5 = Clip("track 5", 4f);
        playlist.clip6 = Clip("track 6", 5f);

        // What the death menu's buttons call.
        Buttons();
    }

    /// <summary>A LevelLoader with its inactive loading screen and slider, and the exit button's MenuLoadManager.</summary>
    static void Buttons()
    {
        var screen = new GameObject("LoadingScreen");
        screen.SetActive(false);
        var slider = new GameObject("Slider");
        slider.transform.parent = screen.transform;
        loader = new GameObject("LevelLoader").AddComponent<LevelLoader>();
        loader.loadingScreen = screen;
        loader.slider = slider.AddComponent<Slider>();
        menu = new GameObject("MenuLoadManager").AddComponent<MenuLoadManager>();
    }

    static GameObject Box(string name, Vector3 position, Vector2 size, bool prefab = false)
    {
        var thing = new GameObject(name, prefab);
        thing.transform.position = position;
        thing.AddComponent<Collider2D>().size = size;
        return thing;
    }

    static T Prefab<T>(string name, Vector2 size) where T : Component, new() =>
        Box(name, new Vector3(0f, 0f), size, prefab: true).AddComponent<T>();

    /// <summary>A blank placeholder clip: the game's music and sounds are not in the project.</summary>
    static AudioClip Clip(string name, float seconds) => new AudioClip { name = name, length = seconds };
}
