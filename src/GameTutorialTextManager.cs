/*
 * Fills the tutorial panel's heading and its seven gesture hints from the active language
 * dictionary using keys 16 to 23, once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTutorialTextManager : MonoBehaviour
{
    public Text TutorialTxt;
    public Text SphereTxt;
    public Text CubeTxt;
    public Text TriangleTxt;
    public Text RectangleTxt;
    public Text LeftTxt;
    public Text RightTxt;
    public Text DashTxt;

    void Start()
    {
        UpdateText();
    }

    public void UpdateText()
    {
        TutorialTxt.text = LanguageManager.Instance.currentLanguage[16];
        // Keys 17 to 23 follow the step order sphere, cube, triangle, rectangle, left, right, dash
        // used by GameTutorialScene.
        SphereTxt.text = LanguageManager.Instance.currentLanguage[17];
        CubeTxt.text = LanguageManager.Instance.currentLanguage[18];
        TriangleTxt.text = LanguageManager.Instance.currentLanguage[19];
        RectangleTxt.text = LanguageManager.Instance.currentLanguage[20];
        LeftTxt.text = LanguageManager.Instance.currentLanguage[21];
        RightTxt.text = LanguageManager.Instance.currentLanguage[22];
        DashTxt.text = LanguageManager.Instance.currentLanguage[23];
    }
}
