/*
 * Drives the Game scene through Play's text commands and checks its rows of doors and walls, the
 * player's swipes, taps and keypad keys, scoring, the end of a run and the end-of-run buttons,
 * while GameRules checks the best-score choice, the speed steps and the time format. Each test
 * starts on its own save folder through Play.Start, and StartGame then clicks PlayBtn. A row is a
 * LaserBeamManager whose transform holds three child pieces, one per lane, so the tests treat
 * child index as lane number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    /// <summary>
    /// The short wait matters because SceneManager.LoadScene only loads at the end of the frame, so
    /// the Game scene is not there until a frame has run.
    /// </summary>
    internal static void StartGame(SaveState _save = null)
    {
        Play.Start(_save);
        Play.Do("click PlayBtn", "wait 0.1");
    }

    /// <summary>
    /// Tests take index 0 as the nearest row and the last entry as the newest, so they depend on
    /// the order FindObjectsOfType returns.
    /// </summary>
    static LaserBeamManager[] Rows() => UnityEngine.Object.FindObjectsOfType<LaserBeamManager>();

    static GameObject Piece(LaserBeamManager _row, int _lane) => _row.transform.GetChild(_lane).gameObject;

    /// <summary>
    /// Single throws unless exactly one of the three lanes holds a door, so every call also checks
    /// the one-door rule.
    /// </summary>
    static int DoorLane(LaserBeamManager _row) => Enumerable.Range(0, 3).Single(i => Piece(_row, i).name.EndsWith("Door(Clone)"));

    /// <summary>
    /// Maps each door's clone name to the keypad key that gives the player that shape; Keypad7
    /// giving a sphere is also checked in the swipe test.
    /// </summary>
    static readonly Dictionary<string, string> ShapeKeys = new Dictionary<string, string>
    {
        ["CubeDoor(Clone)"] = "key Keypad4", ["RectangleDoor(Clone)"] = "key Keypad6",
        ["SphereDoor(Clone)"] = "key Keypad7", ["TriangleDoor(Clone)"] = "key Keypad9",
    };

    static GameObject Player() => UnityEngine.Object.FindObjectOfType<PlayerMovement>().gameObject;

    // Lifts the player over the rows, so that the run goes on.
    internal static void OutOfTheWay() => Player().transform.position = new Vector3(0, 10, 0);

    [Fact]
    public void RowsHoldOneDoorNeverLikeTheRowBeforeAndComeOnInTurn()
    {
        StartGame();
        OutOfTheWay();
        LaserBeamManager[] _rows = Rows();
        // Seven rows exist at the start; the loop checks only the first six because the seventh,
        // at z 190, has no pieces yet.
        Assert.Equal(7, _rows.Length);
        for (int i = 0; i < 6; i++)
        {
            int _door = DoorLane(_rows[i]);
            Assert.Equal(new[] { "Wall(Clone)", "Wall(Clone)" }, Enumerable.Range(0, 3).Where(l => l != _door).Select(l => Piece(_rows[i], l).name));
            // Assert.Same requires one shared material object, so the door and both walls of a row
            // look alike.
            Assert.All(Enumerable.Range(0, 3), l => Assert.Same(Piece(_rows[i], _door).GetComponent<Renderer>().material, Piece(_rows[i], l).GetComponent<Renderer>().material));
            if (i > 0)
            {
                Assert.NotEqual(DoorLane(_rows[i - 1]), _door);
                Assert.NotEqual(Piece(_rows[i - 1], DoorLane(_rows[i - 1])).name, Piece(_rows[i], _door).name);
                // Row 0 starts below z 50 and each later row stands 35 further on, compared to
                // three decimals.
                Assert.Equal(35f, _rows[i].transform.position.z - _rows[i - 1].transform.position.z, 3);
            }
        }
        Assert.True(_rows[0].transform.position.z < 50);
        Assert.Equal(190f, _rows[6].transform.position.z);
        Assert.Equal(0, _rows[6].transform.childCount);

        // After five seconds the first row is gone, the row that was at 190 has its three pieces
        // and has moved towards the player, and a new empty row has taken its place at 190.
        Play.Do("wait 5");
        Assert.True(_rows[0] == null);
        Assert.Equal(3, _rows[6].transform.childCount);
        Assert.True(_rows[6].transform.position.z < 190);
        Assert.Equal(190f, Rows().Last().transform.position.z);
    }

    [Fact]
    public void SwipesTapsAndKeypadKeysMoveReshapeAndDashThePlayer()
    {
        StartGame();
        (string command, string name, float x)[] _steps =
        {
            ("swipe 540 900 300 900", "Cube", -2), ("swipe 540 900 300 900", "Cube", -2),
            ("swipe 540 900 900 900", "Cube", 0), ("swipe 100 900 100 1200", "Sphere(Clone)", 0),
            ("swipe 100 1200 100 900", "Cube(Clone)", 0), ("swipe 900 900 900 1200", "Triangle(Clone)", 0),
            ("swipe 900 1200 900 900", "Rectangle(Clone)", 0), ("key Keypad3", "Rectangle(Clone)", 2),
            ("key Keypad3", "Rectangle(Clone)", 2), ("key Keypad7", "Sphere(Clone)", 2),
        };
        // From x 0, two left swipes stop at -2 and one right swipe returns to 0. Vertical swipes
        // in the left third give Sphere or Cube and in the right third Triangle or Rectangle.
        // Keypad3 moves right twice but stops at 2, and each new shape is a clone, so the name
        // changes from Cube to Cube(Clone).
        foreach ((string _command, string _name, float _x) in _steps)
        {
            Play.Do(_command);
            Assert.Equal((_name, _x), (Player().name, Player().transform.position.x));
        }
        // Two taps dash: the speed goes from 0.3 to 0.8 and falls back to 0.3 after half a second.
        Play.Do("tap 540 900", "tap 540 900");
        Assert.Equal(0.8f, GameManager.Instance.currentLaserBeamSpeed, 4);
        Play.Do("wait 0.5");
        Assert.Equal(0.3f, GameManager.Instance.currentLaserBeamSpeed, 4);
    }

    /// <summary>
    /// A 99-pixel vertical swipe gives no shape. A swipe starting at x 360 up to 540 leaves the
    /// Cube, x 359 counts as the left third and x 720 as the right third.
    /// </summary>
    [Theory]
    [InlineData(100, 900, 100, 999, "Cube")]
    [InlineData(540, 900, 540, 1200, "Cube")]
    [InlineData(360, 900, 360, 1200, "Cube")]
    [InlineData(359, 900, 359, 1200, "Sphere(Clone)")]
    [InlineData(720, 900, 720, 1200, "Triangle(Clone)")]
    public void ShapesComeFromTheOuterThirdsPastTheDeadZone(int _x1, int _y1, int _x2, int _y2, string _shape)
    {
        StartGame();
        Play.Do($"swipe {_x1} {_y1} {_x2} {_y2}");
        Assert.Equal(_shape, Player().name);
    }

    [Fact]
    public void PassingADoorOfTheOwnShapeScoresAndTheClockRuns()
    {
        StartGame();
        LaserBeamManager _row = Rows()[0];
        string _door = Piece(_row, DoorLane(_row)).name;
        // The player starts in lane 1 at x 0, so a door in lane 2 needs one step right before the
        // shape key.
        if (DoorLane(_row) == 2)
        {
            Play.Do("key Keypad3");
        }
        Play.Do(ShapeKeys[_door]);
        string _shown = Play.Do("wait 4", "show");
        Assert.Contains("PointScoreTxt: 1", _shown);
        // Four seconds bring the first row to the player, giving one point and a clock of 0:04.
        Assert.Contains("TimeScoreTxt: 0:04", _shown);
        Assert.False(GameManager.Instance.gameOver);
    }

    [Fact]
    public void HittingAWallEndsTheRunOnceAndItsButtonsReplayOrLeave()
    {
        StartGame();
        // The first row never has its door in lane 0.
        Play.Do("key Keypad1", "wait 4", "wait 3");
        Assert.Equal(4, Play.Saved.life.life);
        Assert.Single(Play.Saved.life.lifesRespawn);
        Assert.True(Play.Saved.bestScoreTime.time > 3);
        string _shown = Play.Do("show");
        Assert.Contains("GameOver_GameOver: Game Over !", _shown);
        Assert.Contains("currentScorePoint: 0", _shown);
        Assert.False(UnityEngine.Object.FindObjectOfType<LevelGenerator>().enabled);
        // Exactly one row remains at 190, so no new row is made once the generator is disabled.
        Assert.Equal(1, Rows().Count(r => r.transform.position.z == 190f));

        // Replay reloads Game with a fresh run, and MenuBtn after a second wall hit leads to the
        // Menu scene.
        Play.Do("click ReplayBtn", "wait 0.1");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.False(GameManager.Instance.gameOver);
        Play.Do("key Keypad1", "wait 4", "click MenuBtn");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ReplayWithNoLifeLeftGoesToTheMenu()
    {
        // One life and four queued respawns; losing that life leaves none, so Replay falls back to
        // the Menu.
        StartGame(Play.Lives(1, 5, 15, 25, 35));
        Play.Do("key Keypad1", "wait 4", "click ReplayBtn");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }
}

public class GameRules
{
    /// <summary>
    /// The saved best is 2 points in 5 s, a rate of 0.4 a second. A run of 3 in 10 beats it on
    /// points only (rate 0.3); 2 in 4 wins both (equal points, less time, rate 0.5); 2 in 6 wins
    /// neither (rate about 0.33); 1 in 2 wins on rate only (0.5).
    /// </summary>
    [Theory]
    [InlineData(2, 5f, 3, 10f, true, false)]
    [InlineData(2, 5f, 2, 4f, true, true)]
    [InlineData(2, 5f, 2, 6f, false, false)]
    [InlineData(2, 5f, 1, 2f, false, true)]
    [InlineData(0, 0f, 0, 3f, false, true)]
    public void BestScoresGoByPointsThenTimeAndByPointsPerSecond(int _savedPoint, float _savedTime, int _point, float _time, bool _bestPoint, bool _bestTime)
    {
        SaveState _save = new SaveState();
        _save.bestScorePoint = new Score(_savedPoint, _savedTime, DateTime.Now);
        _save.bestScoreTime = new Score(_savedPoint, _savedTime, DateTime.Now);
        GameTests.StartGame(_save);
        GameManager.Instance.currentScore.point = _point;
        UnityEngine.Object.FindObjectOfType<Timer>().gameTimer = _time;
        GameManager.Instance.EndGame();
        // A best score counts as replaced when its stored time equals this run's time.
        Assert.Equal(_bestPoint, Play.Saved.bestScorePoint.time == _time);
        Assert.Equal(_bestTime, Play.Saved.bestScoreTime.time == _time);
    }

    [Fact]
    public void TheSpeedRisesTenPercentEveryTenGatesAndByHalfDuringADash()
    {
        GameTests.StartGame();
        GameTests.OutOfTheWay();
        Play.Do("wait 12");
        // Each speed step multiplies by 1.1: 0.3 becomes 0.33 after 12 s and 0.363 after 34 s,
        // enabled rows take it as their forwardForce, and a dash adds 0.5 to give 0.863.
        Assert.Equal(0.33f, GameManager.Instance.currentLaserBeamSpeed, 4);
        Play.Do("wait 22");
        Assert.Equal(0.363f, GameManager.Instance.currentLaserBeamSpeed, 4);
        Assert.All(UnityEngine.Object.FindObjectsOfType<LaserBeamMovement>().Where(m => m.enabled), m => Assert.Equal(0.363f, m.forwardForce, 4));
        Play.Do("tap 540 900", "tap 540 900");
        Assert.Equal(0.863f, GameManager.Instance.currentLaserBeamSpeed, 4);
    }

    [Theory]
    [InlineData(125.7f, "2:05")]
    [InlineData(59.99f, "0:59")]
    public void TimesShowAsWholeMinutesAndSeconds(float _time, string _shown)
    {
        // Seconds are cut, not rounded: 125.7 gives 2 minutes and 5 seconds, 59.99 gives 0:59.
        Assert.Equal(_shown, new GameScene().ConvertFloatToTimeString(_time));
    }
}
