/*
 * Drives the tutorial as a state machine polled every fixed step. An odd playerIndexTutorial from
 * 1 to 13 selects a gesture step; when tutoIndex is 1 that step's hint is shown and every laser
 * beam is frozen, which sets tutoIndex to 0 so the step fires once. While the index stays on that
 * step nothing more happens; once it moves to a value not listed here, beam speed is restored and
 * tutoIndex returns to 1, arming the next odd step. Value 15 ends the tutorial by loading the Menu
 * scene. Nothing in this class changes playerIndexTutorial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManagerTutorial : MonoBehaviour
{
    private GameTutorialScene gameTutorialScene;
    private LevelGeneratorTutorial levelGeneratorTutorial;
    public int playerIndexTutorial = 1;
    public int tutoIndex = 1;

    void Start()
    {
        gameTutorialScene = FindObjectOfType<GameTutorialScene>();
        levelGeneratorTutorial = FindObjectOfType<LevelGeneratorTutorial>();
    }

    void FixedUpdate()
    {
        if (playerIndexTutorial == 1)
        {
            if (tutoIndex == 1)
            {
                gameTutorialScene.TutorialToSee("sphere");
                FixeLaserBeams();
            }
        }
        else if (playerIndexTutorial == 3)
        {
            if (tutoIndex == 1)
            {
                gameTutorialScene.TutorialToSee("cube");
                FixeLaserBeams();
            }
        }
        else if (playerIndexTutorial == 5)
        {
            if (tutoIndex == 1)
            {
                gameTutorialScene.TutorialToSee("triangle");
                FixeLaserBeams();
            }
        }
        else if (playerIndexTutorial == 7)
        {
            if (tutoIndex == 1)
            {
                gameTutorialScene.TutorialToSee("rectangle");
                FixeLaserBeams();
            }
        }

        else if (playerIndexTutorial == 9)
        {
            if (tutoIndex == 1)
            {
                gameTutorialScene.TutorialToSee("left");
                FixeLaserBeams();
            }
        }
        else if (playerIndexTutorial == 11)
        {
            if (tutoIndex == 1)
            {
                gameTutorialScene.TutorialToSee("right");
                FixeLaserBeams();
            }
        }
        else if (playerIndexTutorial == 13)
        {
            if (tutoIndex == 1)
            {
                gameTutorialScene.TutorialToSee("dash");
                FixeLaserBeams();
            }
        }

        else if (playerIndexTutorial == 15)
        {
            SceneManager.LoadScene("Menu");
        }

        else if (tutoIndex == 0)
        {
            // Recomputes the speed from GameManager and writes it to every beam, undoing the zero
            // set by FixeLaserBeams.
            levelGeneratorTutorial.UpdateLaserBeamSpeed();
            tutoIndex = 1;
        }
    }

    void FixeLaserBeams()
    {
        LaserBeamMovement[] LaserBeamsList = FindObjectsOfType<LaserBeamMovement>();
        foreach (LaserBeamMovement _laserBeamGo in LaserBeamsList)
        {
            _laserBeamGo.forwardForce = 0f;
        }
        tutoIndex = 0;
    }
}
