/*
 * Drives the game through Program.Command and Engine.Frame, then checks what the scripts did to
 * static fields, components and the screen line. The areas covered are scene loading, lane changes
 * by key and swipe, cars, coins, score, the difficulty ramp, background scroll, music and road
 * scale. Each test first calls Scenes.Register or NewGame, because Register loads the menu and
 * ends every object left from the test before. Frames advances game time without input, while Run
 * also returns the screen text.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: the scripts and the engine keep static state.
public class JobTests
{
    static string Run(string command) => Program.Command(command);

    static void Frames(int count)
    {
        // No input reaches these frames, because each frame clears Input at its end and only Run
        // adds keys or touches.
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    /// <summary>The menu, then the game through its loading screen, as a player starts it.</summary>
    static void NewGame()
    {
        Scenes.Register();
        // Scene 1 has run exactly one frame when this returns. The frame that swaps scenes also
        // wakes and updates the new scripts, and ending the old LevelLoader stops Load's loop.
        Run("load 1");
    }

    static void AssertPlayer(int lane, float y, float scale, float roadY)
    {
        Assert.Equal(lane, Scenes.player.PositionPlayer);
        Assert.Equal(y, Scenes.player.transform.position.y, 3);
        Assert.Equal(scale, Scenes.player.transform.localScale.x, 3);
        Assert.Equal(roadY, Scenes.ground.transform.position.y, 3);
    }

    [Fact]
    public void LoadLevelShowsTheSliderRisingThenRunsTheScene()
    {
        Scenes.Register();
        // Load joins its lines with Environment.NewLine, so splitting on '\n' works on either line
        // ending.
        var lines = Run("load 1").Split('\n');
        // The expected slider values equal the load progress over 0.9. Progress is 0.3 after the
        // first frame, giving 0.33, and 0.9 on the last loading line, giving 1.00.
        Assert.Contains("loading screen shown slider 0.33", lines[1]);
        Assert.Contains("loading screen shown slider 1.00", lines[^2]);
        Assert.Contains("scene 1 | player lane 0", lines[^1]);
        // In scene 0, Screen adds no game parts, so the loading-screen part follows the scene
        // number directly.
        Assert.Contains("scene 0 | loading screen hidden", Run("load 0").Split('\n')[^1]);
    }

    [Fact]
    public void ExitQuits()
    {
        Scenes.Register();
        Run("exit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ArrowKeysChangeLaneAndTheEdgeLanesRefuseAFurtherMove()
    {
        NewGame();
        Run("up");
        // Lane 1 lifts both the player and the road by 2, from -1.8 and -3.3, and sets the scale
        // to 0.8.
        AssertPlayer(1, 0.2f, 0.8f, -1.3f);
        Run("up");
        // Lane 1 is the top edge, so a second up changes nothing.
        AssertPlayer(1, 0.2f, 0.8f, -1.3f);
        Run("down");
        AssertPlayer(0, -1.8f, 1f, -3.3f);
        Run("down");
        // The first down goes from 0 to lane 2, the bottom edge, and the second is refused.
        Run("down");
        AssertPlayer(2, -3.8f, 1.2f, -5.3f);
    }

    [Fact]
    public void NoLaneChangeOffTheGround()
    {
        NewGame();
        // The road's box now spans y -21 to -19, far below the GroundCheck point at -2.8.
        Scenes.ground.transform.position = new Vector3(0f, -20f);
        Run("up");
        Run("swipe down");
        Assert.Equal(0, Scenes.player.PositionPlayer);
    }

    [Fact]
    public void SwipesChangeLaneAndATapDoesNot()
    {
        NewGame();
        // A tap begins and ends at y 400, so it has no vertical travel; the swipes travel 200 up
        // or down.
        Run("tap");
        Assert.Equal(0, Scenes.player.PositionPlayer);
        Run("swipe up");
        AssertPlayer(1, 0.2f, 0.8f, -1.3f);
        Run("swipe down");
        AssertPlayer(0, -1.8f, 1f, -3.3f);
    }

    [Fact]
    public void CarsStartAtTheRightOfTheirLaneDriveLeftAndGoThreeSecondsLater()
    {
        NewGame();
        for (int i = 0; i < 100 && UnityEngine.Object.FindObjectsOfType<Car>().Length == 0; i++) Frames(1);
        var first = UnityEngine.Object.FindObjectsOfType<Car>().Single();
        Assert.Equal(16f, first.transform.position.x);
        Assert.Equal(Scenes.LaneY[first.CarPosition], first.transform.position.y);
        // This is read in the same frame the first car appeared: 1.5 less the current sub.
        Assert.Equal(1.5f - GM_Car.sub, GM_Car.timer, 3);

        NewGame();
        // Setting the timer far above 1.5 keeps the spawner's own cars out of the counts that
        // follow.
        GM_Car.timer = 100f;
        string[] prefabs = { "first_car", "second_car", "third_car" };
        float[] scales = { 1f, 0.8f, 1.2f };
        float speed = GM_Car.speed_cars;
        for (int lane = 0; lane < 3; lane++) Scenes.carSpawner.SpawnCar(lane);
        Frames(1);
        foreach (var car in UnityEngine.Object.FindObjectsOfType<Car>())
        {
            int lane = car.CarPosition;
            Assert.Equal(prefabs[lane] + "(Clone)", car.gameObject.name);
            Assert.Equal(Scenes.LaneY[lane], car.transform.position.y);
            Assert.Equal(scales[lane], car.transform.localScale.x);
            // Each car keeps the speed_cars read before the frame, even though the ramp raises
            // speed_cars by 0.01 in that frame.
            Assert.Equal(speed, car.SpeedCar);
            // One frame moves a car left by speed/60: with speed 15.01, x goes from 16 to about
            // 15.750.
            Assert.Equal(16f - speed / 60f, car.transform.position.x, 4);
        }
        // In all, 171 frames are 2.85 s and 186 frames are 3.1 s, on either side of the three
        // seconds in the test's name.
        Frames(170);
        Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<Car>().Length);
        Frames(15);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<Car>());
    }

    [Fact]
    public void ACarKillsOnlyInThePlayersLane()
    {
        NewGame();
        GM_Car.timer = 100f;
        // The lane 1 car's box meets the player's in lane 0.
        Scenes.carSpawner.SpawnCar(1);
        // At about 15 units a second, a car starting at x 16 reaches the player's x of -5 in about
        // 1.4 s, so 120 frames carry it past.
        Frames(120);
        Assert.True(Scenes.player);
        Scenes.carSpawner.SpawnCar(0);
        Frames(120);
        Assert.False(Scenes.player);
        Assert.True(Scenes.deathMenu.activeSelf);
        Assert.False(Scenes.score.gameObject.activeSelf);
        int score = ScoreRating.score;
        // A dead player's score must stay frozen.
        Frames(10);
        Assert.Equal(score, ScoreRating.score);
    }

    [Fact]
    public void ACoinTouchedPlaysItsSoundAndAddsScoreAndACoin()
    {
        NewGame();
        GM_Car.timer = 100f;
        Coin coin = null;
        for (int i = 0; i < 300 && coin == null; i++)
        {
            Frames(1);
            coin = UnityEngine.Object.FindObjectsOfType<Coin>().FirstOrDefault();
        }
        Assert.Equal(16f, coin.transform.position.x);
        int lane = Array.IndexOf(Scenes.LaneY, coin.transform.position.y);
        Assert.InRange(lane, 0, 2);
        Frames(1);
        // This moves the player into the coin's lane before the coin arrives.
        if (lane > 0) Run(lane == 1 ? "up" : "down");
        Assert.Equal(GM_Car.speed_cars - 5f, Coin.speed, 1);
        int score = ScoreRating.score, coins = CountCoinScript.coins, frames = 0;
        for (; coin && frames < 300; frames++) Frames(1);
        Assert.False(coin);
        Assert.True(Scenes.coinSound.isPlaying);
        // The score gains one a frame plus 100 for the coin: a coin gone after 80 frames adds 180.
        Assert.Equal(score + frames + 100, ScoreRating.score);
        Assert.Equal(coins + 1, CountCoinScript.coins);
    }

    [Fact]
    public void ScoreRisesEachFrameAndTheTextShowsIt()
    {
        NewGame();
        GM_Car.timer = 100f;
        Frames(60);
        // NewGame's frame plus these 60 make 61 rises of one.
        Assert.Equal(61, ScoreRating.score);
        Assert.Equal("61", Scenes.score.text);
    }

    [Fact]
    public void CoinTextShowsTheTotal()
    {
        NewGame();
        // The coin total is static and carries over between tests, so the check compares against
        // the total itself.
        CountCoinScript.coins += 3;
        Frames(1);
        Assert.Equal(CountCoinScript.coins.ToString(), Scenes.coins.text);
    }

    [Fact]
    public void DifficultyRisesEachFrame()
    {
        NewGame();
        float background = BackgroundSroll.speed, animation = Player.speed_anim;
        Frames(60);
        // After 61 frames, speed_cars is 15 + 0.61 = 15.61 and sub is 0.0244.
        Assert.Equal(15f + 61 * 0.01f, GM_Car.speed_cars, 3);
        Assert.Equal(61 * 0.0004f, GM_Car.sub, 4);
        Assert.True(BackgroundSroll.speed > background);
        Assert.True(Scenes.player.GetComponent<Animator>().speed > animation);
    }

    [Fact]
    public void TheRampStopsNear30And09AndANewGameResetsItAndTheScore()
    {
        NewGame();
        Frames(2400);
        // With no cap, 2401 frames would give 39.01 and 0.9604, so these ranges show that both
        // values stop ramping.
        Assert.InRange(GM_Car.speed_cars, 30f, 30.02f);
        Assert.InRange(GM_Car.sub, 0.9f, 0.9005f);
        Run("load 1");
        // A new game's single frame puts every value back at one step from its start, including
        // the timer, which is 1.5 less one frame's 1/60.
        Assert.Equal(15.01f, GM_Car.speed_cars, 3);
        Assert.Equal(0.0004f, GM_Car.sub, 5);
        Assert.Equal(1, ScoreRating.score);
        Assert.Equal(1.5f - 1f / 60f, GM_Car.timer, 3);
        Assert.Equal(0.5f, BackgroundSroll.speed, 4);
        Assert.Equal(1f, Scenes.player.GetComponent<Animator>().speed, 4);
    }

    [Fact]
    public void BackgroundOffsetGrowsByDeltaTimeTimesSpeed()
    {
        NewGame();
        var material = Scenes.background.material;
        float offset = material.mainTextureOffset.x, speed = BackgroundSroll.speed;
        Frames(1);
        // Time.deltaTime is always 1/60 here.
        Assert.Equal(offset + speed / 60f, material.mainTextureOffset.x, 4);
    }

    [Fact]
    public void MusicPlaysOneOfTheSixTracksAndAnotherWhenItEnds()
    {
        NewGame();
        var playlist = Scenes.playlist;
        var tracks = new[] { playlist.clip1, playlist.clip2, playlist.clip3, playlist.clip4, playlist.clip5, playlist.clip6 };
        Assert.Contains(playlist.source.clip, tracks);
        // Six seconds is longer than the longest track, which is 5 s, so the first track has ended
        // and another is playing.
        Frames(6 * 60);
        Assert.True(playlist.source.isPlaying);
    }

    [Fact]
    public void RoadScaleFollowsTheLane()
    {
        NewGame();
        float[] scales = { 1f, 0.8f, 1.2f };
        // The loop runs 2, 1, 0, so each call changes the scale from the one before: 1, then 1.2,
        // 0.8 and 1.
        for (int lane = 2; lane >= 0; lane--)
        {
            Scenes.ground.ChangeScale(lane);
            Assert.Equal(scales[lane], Scenes.ground.transform.localScale.x);
        }
    }
}
