/*
 * Holds the shared run settings and state that the level generator, laser beams and score screens
 * read through the static Instance, and ends a run. EndGame acts once per run because of the
 * gameOver flag: it costs a life, stamps the run time, updates and saves the best scores, shows
 * the game over panel and stops generation. Reset then gives the next run the default speed and a
 * fresh Score object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can read it from their Start onward.
    /// </summary>
    public static GameManager Instance;
    public List<GameObject> playersGO;
    public List<GameObject> laserBeamsGO;
    public Score currentScore;
    private Timer timerScript;
    public GameObject laserBeamParent;
    public List<Transform> objectPositions;
    public float currentLaserBeamSpeed;
    public bool gameOver;
    public float dashTime = .4f;
    public float dashSpeed = .5f;

    public float defaultLaserBeamSpeed = .3f;
    public float increaseLaserBeamSpeed = 1.1f;
    public int nbDoorForIncreaseSpeed = 10;
    public int espaceBetweenLaserBeamSpawn = 35;
    public int positionToSpawn = 50;

    void Awake()
    {
        Instance = this;
        Reset();
    }

    void Start()
    {
        timerScript = FindObjectOfType<Timer>();
        timerScript.gameTimer = 0;
    }

    void Reset()
    {
        currentLaserBeamSpeed = defaultLaserBeamSpeed;
        currentScore = new Score();
    }

    public void EndGame()
    {
        if(gameOver == false)
        {
            gameOver = true;
            Debug.Log("Game Over");
            LifeManager.Instance.RemoveLife();
            // The time must be copied before VerifyBestScore, which compares it, and before the
            // panel displays it.
            currentScore.time = timerScript.gameTimer;
            VerifyBestScore();
            FindObjectOfType<GameScene>().GetComponent<GameScene>().GameOverPanel();
            FindObjectOfType<LevelGenerator>().enabled = false;
            // Reset runs last and replaces currentScore, so a best score stored above keeps the
            // finished run's object, and the panel has already read it.
            Reset();
        }
    }

    void VerifyBestScore()
    {
        currentScore.dateTime = DateTime.Now;
        //score point
        //if le score est egal et le temps est plus petit
        if(currentScore.point == SaveManager.Instance.state.bestScorePoint.point && currentScore.time < SaveManager.Instance.state.bestScorePoint.time)
        {
            SaveManager.Instance.state.bestScorePoint = currentScore;
            Debug.Log("New Best Point Score !");
        }
        //else if player a un meilleur point
        else if (currentScore.point > SaveManager.Instance.state.bestScorePoint.point)
        {
            SaveManager.Instance.state.bestScorePoint = currentScore;
            Debug.Log("New Best Point Score !");
        }

        //score time
        if (SaveManager.Instance.state.bestScoreTime.point != 0)
        {
            // Compares points per second: 20 points in 40 s (0.5) replaces a saved 30 points in 90
            // s (about 0.33).
            if (currentScore.point / currentScore.time > SaveManager.Instance.state.bestScoreTime.point / SaveManager.Instance.state.bestScoreTime.time)
            {
                SaveManager.Instance.state.bestScoreTime = currentScore;
                Debug.Log("New Best Time Score !");
            }
        }
        else
        {
            // A saved best with zero points counts as no record yet, so any run replaces it.
            SaveManager.Instance.state.bestScoreTime = currentScore;
            Debug.Log("New Best Time Score !");
        }

        SaveManager.Instance.Save();
    }
}
