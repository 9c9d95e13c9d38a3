/*
 * Keeps one scene-persistent object through which lives change: each call updates the saved Life
 * state, then refreshes the menu's life text or Play button.
 */
using UnityEngine;

public class LifeManager : MonoBehaviour {

    #region Instance
    public static LifeManager Instance { get; set; }
    #endregion

    public bool updateTimer;

    void Awake() {
        DontDestroyOnLoad(this.gameObject);
        Instance = this;
    }

    private void Update() {

        // EveryOneSecond
        if (updateTimer) {
            // Timer raises updateTimer about once per second while lives are below max; clearing
            // it here turns each raise into exactly one UpdateLife call.
            UpdateLife();
            updateTimer = false;
        }
    }

    // Add Life
    public void AddLife(int _nbLife, bool _fromAd = false) {
        SaveManager.Instance.state.life.AddLife(_nbLife, _fromAd);
        MenuScene.Instance.UpdateLifeText();
        MenuScene.Instance.UpdatePlayBtnListener();
    }

    // Remove Life
    public void RemoveLife() {
        SaveManager.Instance.state.life.RemoveLife();
    }

    // Update Life
    public void UpdateLife() {
        SaveManager.Instance.state.life.UpdateLife();
        // A life given back by the timer changes what Play does too.
        if (MenuScene.Instance != null) {
            MenuScene.Instance.UpdatePlayBtnListener();
        }
    }
}
