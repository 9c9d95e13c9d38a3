/*
 * Survives scene loads, so the currentLevel set from the menu is still readable after the Game
 * scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Manager : MonoBehaviour {

    #region Instance
    public static Manager Instance { get; set; }
    #endregion

    public int currentLevel;

    void Awake() {
        DontDestroyOnLoad(this.gameObject);
        Instance = this;
    }

    public void LoadMenuWithLifePanel() {
        SceneManager.LoadScene("Menu");
    }
}
