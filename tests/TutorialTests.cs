/*
 * Walks the tutorial from the menu's TutorialBtn, checking that each hint text waits for its own
 * swipe or tap and that the last step returns to the Menu scene. A wrong action must leave the
 * player, the step counter, the hint and the beam where they were.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    // The name of the one hint text that shows.
    static string Hint() => UnityEngine.Object.FindObjectsOfType<Text>().Select(t => t.gameObject.name).Single(n => n != "TutorialTxt");

    [Fact]
    public void EachHintWaitsForItsActionAndTheLastPointLeadsBackToTheMenu()
    {
        Play.Start();
        Play.Do("click TutorialBtn", "wait 0.1");
        (string hint, string[] action)[] _steps =
        {
            ("SphereText", new[] { "swipe 100 900 100 1200" }), ("CubeText", new[] { "swipe 100 1200 100 900" }),
            ("TriangleText", new[] { "swipe 900 900 900 1200" }), ("RectangleText", new[] { "swipe 900 1200 900 900" }),
            ("LeftText", new[] { "swipe 540 900 300 900" }), ("RightText", new[] { "swipe 300 900 540 900" }),
            ("DashText", new[] { "tap 540 900", "tap 540 900" }),
        };
        // After each hinted action, four seconds pass before the next hint is read; after DashText
        // the scene is Menu.
        foreach ((string _hint, string[] _action) in _steps)
        {
            Assert.Equal(_hint, Hint());
            Play.Do(_action);
            Play.Do("wait 4");
        }
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AnotherActionThanTheHintedOneLeavesTheStepAsItIs()
    {
        Play.Start();
        Play.Do("click TutorialBtn", "wait 0.1");
        float _z = UnityEngine.Object.FindObjectOfType<LaserBeamMovement>().transform.position.z;
        // With the Sphere hint shown, a left swipe, a right-third swipe and a dash all change
        // nothing: the player stays Cube at x 0, the step stays 1 and the beam keeps its z.
        Play.Do("swipe 540 900 300 900", "swipe 900 1200 900 900", "tap 540 900", "tap 540 900", "wait 2");
        PlayerMovementTutorial _player = UnityEngine.Object.FindObjectOfType<PlayerMovementTutorial>();
        Assert.Equal(("Cube", 0f), (_player.gameObject.name, _player.transform.position.x));
        Assert.Equal(1, UnityEngine.Object.FindObjectOfType<GameManagerTutorial>().playerIndexTutorial);
        Assert.Equal("SphereText", Hint());
        Assert.Equal(_z, UnityEngine.Object.FindObjectOfType<LaserBeamMovement>().transform.position.z);
    }
}
