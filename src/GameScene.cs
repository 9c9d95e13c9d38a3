/*
 * Drives the in-game score display and the game over panel. Update rewrites the elapsed time every
 * frame from Timer, while the point text changes only when UpdatePointScore is called.
 * GameOverPanel is called by GameManager.EndGame after the best scores are updated and saved, so
 * it shows the new records, and it wires the replay button according to the remaining lives.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class GameScene : MonoBehaviour
{
    public GameObject gameOverPanel;
    public GameObject controlInterface;

    public Text pointScoreTxt;
    public Text timeScoreTxt;

    //game over panel
    public Text currentScorePoint;
    public Text currentScoreTime;
    public Text bestPointScorePoint;
    public Text bestPointScoreTime;
    public Text bestTimeScorePoint;
    public Text bestTimeScoreTime;
    public Text bestTimeScorePbs;

    public Button ReplayBtn;

    Timer timerScript;

    void Start()
    {
        UpdatePointScore();
        timerScript = FindObjectOfType<Timer>();
    }

    void Update()
    {
        UpdateTimeScore();
    }

    public void UpdatePointScore()
    {
        pointScoreTxt.text = GameManager.Instance.currentScore.point.ToString();
    }

    void UpdateTimeScore()
    {
        float _currentGameTimer = timerScript.GameTimer();
        timeScoreTxt.text = ConvertFloatToTimeString(_currentGameTimer);
    }

    public void GameOverPanel()
    {
        //current score
        currentScorePoint.text = GameManager.Instance.currentScore.point.ToString();
        currentScoreTime.text = ConvertFloatToTimeString(GameManager.Instance.currentScore.time);
        //best score
        bestPointScorePoint.text = SaveManager.Instance.state.bestScorePoint.point.ToString();
        bestPointScoreTime.text = ConvertFloatToTimeString(SaveManager.Instance.state.bestScorePoint.time);
        bestTimeScorePoint.text = SaveManager.Instance.state.bestScoreTime.point.ToString();
        bestTimeScoreTime.text = ConvertFloatToTimeString(SaveManager.Instance.state.bestScoreTime.time);
        // Points per second of the best time score with three decimals; the double cast keeps the
        // fraction even if the point count is an integer.
        bestTimeScorePbs.text = ((double)SaveManager.Instance.state.bestScoreTime.point / SaveManager.Instance.state.bestScoreTime.time).ToString("0.000");

        // With no lives left the replay button leads to the menu instead of restarting the current
        // scene.
        if (SaveManager.Instance.state.life.life == 0)
        {
            ReplayBtn.onClick.AddListener(() => { SceneManager.LoadScene("Menu"); });
        }
        else
        {
            ReplayBtn.onClick.AddListener(() => { SceneManager.LoadScene(SceneManager.GetActiveScene().name); });
        }
        

        controlInterface.SetActive(false);
        gameOverPanel.SetActive(true);
    }

    public void Menu()
    {
        SceneManager.LoadScene("Menu");
    }

    //// Convert float to timer
    public string ConvertFloatToTimeString(float _floatTime)
    {
        // 125.7 seconds gives 2 minutes and floor(5.7) = 5 seconds, shown as "2:05"; minutes are
        // not capped at 59.
        int _minutes = Mathf.FloorToInt(_floatTime / 60);
        int _seconds = Mathf.FloorToInt(_floatTime - _minutes * 60);
        return _minutes.ToString() + ":" + _seconds.ToString("00");
    }
}
