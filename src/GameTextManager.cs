/*
 * Fills the game over panel's labels from the active language dictionary using keys 10 to 15, once
 * at Start; UpdateText can be called again after the language changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTextManager : MonoBehaviour
{
    public Text GameOver_GameOver;
    public Text ReplayBtn_GameOver;
    public Text CurrentScore_GameOver;
    public Text BestScorePoint_GameOver;
    public Text BestScoreTime_GameOver;
    public Text MenuBtn_GameOver;

    void Start()
    {
        UpdateText();
    }

    public void UpdateText()
    {
        // Each key must be present in currentLanguage, since the dictionary indexer throws on a
        // missing key.
        GameOver_GameOver.text = LanguageManager.Instance.currentLanguage[10];
        ReplayBtn_GameOver.text = LanguageManager.Instance.currentLanguage[11];
        CurrentScore_GameOver.text = LanguageManager.Instance.currentLanguage[12];
        BestScorePoint_GameOver.text = LanguageManager.Instance.currentLanguage[13];
        BestScoreTime_GameOver.text = LanguageManager.Instance.currentLanguage[14];
        MenuBtn_GameOver.text = LanguageManager.Instance.currentLanguage[15];
    }
}
