/*
 * Drives the menu scene: it shows one named panel at a time, points Play either at the Game scene
 * or at the ad panel depending on remaining lives, and redraws the life counters and next-life
 * countdown. Timer sets updateLifeText about once per second and Update consumes it, while
 * LifeManager calls UpdatePlayBtnListener whenever lives change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuScene : MonoBehaviour {

    #region Instance
    public static MenuScene Instance { get; set; }
    #endregion

    public AdManager AdManagerScript;

    // Canvas Panel
    public List<GameObject> menuPanels;

    public Button PlayBtn;
    public Button ShowAdBtn;
    public GameObject AddBtn;

    // life
    public Text[] lifeTxts;
    public Text[] nextLifeTimers;
    public Text adMenuNextLifeTitle;

    public bool updateLifeText = true;

    private TimeSpan calculateDatetime;

    void Awake(){
        Instance = this;
    }

    // Start is called before the first frame update
    void Start() {
        UpdateVisiblePanel("MainMenu");
        UpdatePlayBtnListener();
    }

    public void UpdatePlayBtnListener() {
        // Clearing first keeps repeated calls from stacking listeners, so one click never both
        // loads the game and opens the ad panel.
        PlayBtn.onClick.RemoveAllListeners();

        // With zero lives, Play opens the ad panel instead of starting a game.
        if (SaveManager.Instance.state.life.life == 0) {
            PlayBtn.onClick.AddListener(delegate {
                UpdateVisiblePanel("AdvertissementMenu");
            });
        } else {
            PlayBtn.onClick.AddListener(delegate {
                OnPlayClick();
            });
        }

    }

    // Update is called once per frame
    void Update() {

        // EveryOneSecond
        if (updateLifeText) {
            UpdateLifeText();
            updateLifeText = false;
        }
    }


    public void UpdateVisiblePanel(string _panelName) {
        // Matches the GameObject name exactly; a name that no panel has hides every panel.
        foreach (GameObject obj in menuPanels) {
            if (obj.name == _panelName) {
                obj.SetActive(true);
            } else {
                obj.SetActive(false);
            }
        }
    }

    public void OnPlayClick() {
        // Every Play from the menu starts again at level 0.
        Manager.Instance.currentLevel = 0;
        SceneManager.LoadScene("Game");
    }

    public void OnShowAdClick() {
        AdManagerScript.ShowAd();
    }

    public void OnOptionMenuClick() {
        UpdateVisiblePanel("OptionMenu");
    }

    public void OnMainMenuClick() {
        UpdateVisiblePanel("MainMenu");
    }

    public void OnAdvertissementMenuClick() {
        UpdateVisiblePanel("AdvertissementMenu");
    }

    public void OnTutorialClick() {
        SceneManager.LoadScene("GameTutorial");
    }

    public void UpdateLifeText() {
        Life life = SaveManager.Instance.state.life;

        foreach (Text txt in lifeTxts) {
            txt.text = life.life.ToString();
        }

        // At full lives there is no countdown: the timer texts show language entry 25, and the ad
        // and add buttons are turned off.
        if (life.life == life.maxLife) {
            foreach (Text txt in nextLifeTimers) {
              txt.text = LanguageManager.Instance.currentLanguage[25];
            }

            ShowAdBtn.interactable = false;
            AddBtn.SetActive(false);

        } else {
            foreach (Text txt in nextLifeTimers) {
                txt.enabled = true;
                // Only the Minutes and Seconds components are printed, so a remaining 4 min 7 s
                // shows as 4:07.
                calculateDatetime = life.lifesRespawn[0] - System.DateTime.Now;
                txt.text = calculateDatetime.Minutes.ToString() + ":" + calculateDatetime.Seconds.ToString("00");
            }

            foreach (Text txt in lifeTxts) {
                txt.text = SaveManager.Instance.state.life.life.ToString();
            }

            ShowAdBtn.interactable = true;
            AddBtn.SetActive(true);
        }
    }
}
