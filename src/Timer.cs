/*
 * Runs across scenes as the once-per-second clock for lives and as the in-game stopwatch: while
 * lives are below max it flags LifeManager and any live MenuScene to refresh, and it accumulates
 * gameTimer only while isGameTime is set.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

    private float oneSecondTimer;
    private bool oneSecondeReturn;

    public float gameTimer;
    public bool isGameTime;

    void Awake() {
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update() {
        // EveryOneSecond
        if (OneSecondTimer() && SaveManager.Instance.state.life.life < SaveManager.Instance.state.life.maxLife  ) {
            LifeManager.Instance.updateTimer = true;

            // Update MenuText if active
            if (MenuScene.Instance != null) {
                MenuScene.Instance.updateLifeText = true;
            }
        }

        if (isGameTime) {
            gameTimer += Time.deltaTime;
        } else {
            gameTimer = 0;
        }
    }

    public bool OneSecondTimer() {
        // Starting at 0, the first frame returns true; then 1.0 counts down by frame time and
        // fires on the next frame at or below 0.
        if ( oneSecondTimer <= 0) {
            oneSecondTimer = 1.0f;
            oneSecondeReturn = true;
        } else {
            oneSecondTimer -= Time.deltaTime;
            oneSecondeReturn = false;
        }
        return oneSecondeReturn;
    }

    public float GameTimer() {

        if (isGameTime == false) {
            isGameTime = true;
        }

        // Start Timer
        return gameTimer;
    }

}
