/*
 * Fills the fixed menu labels from LanguageManager's current language table by index when the menu
 * starts; UpdateText is public and can be run again to relabel everything.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuTextManager : MonoBehaviour {

    // MainMenu
    public Text PlayBtn_Main;

    // Options
    public Text MainMenuBtn_Options;
    public Text title_Options;
    public Text Language_Options;

    // Advertissement
    public Text GetLife_Advertissement;
    public Text NextLife_Advertissement;
    public Text title_Advertissement;
    public Text NbLife_Advertissement;
    public Text MainMenuBtn_Advertissement;
    public Text ShowAdBtn_Advertissement;

    // Main Text
    public Text TutorialBtn_Main;
    public Text life_Advertissement;
    public Text addlife_Main;

    // Start is called before the first frame update
    void Start() {
        UpdateText();
    }

    public void UpdateText() {
        // Indices are positions in the current language table; entry 4 feeds both back-to-menu
        // buttons and entry 9 feeds two life labels, so editing those entries changes both.
        PlayBtn_Main.text = LanguageManager.Instance.currentLanguage[1];

        ShowAdBtn_Advertissement.text = LanguageManager.Instance.currentLanguage[2];

        MainMenuBtn_Options.text = LanguageManager.Instance.currentLanguage[4];
        title_Options.text = LanguageManager.Instance.currentLanguage[3];
        Language_Options.text= LanguageManager.Instance.currentLanguage[5];

        GetLife_Advertissement.text = LanguageManager.Instance.currentLanguage[6];
        NextLife_Advertissement.text = LanguageManager.Instance.currentLanguage[7];
        title_Advertissement.text = LanguageManager.Instance.currentLanguage[8];
        NbLife_Advertissement.text = LanguageManager.Instance.currentLanguage[9];
        MainMenuBtn_Advertissement.text = LanguageManager.Instance.currentLanguage[4];

        TutorialBtn_Main.text = LanguageManager.Instance.currentLanguage[24];
        life_Advertissement.text = LanguageManager.Instance.currentLanguage[9];
        addlife_Main.text = LanguageManager.Instance.currentLanguage[26];

        // Ends by redrawing the life counters and countdown through MenuScene, so
        // MenuScene.Instance must already be set, which its Awake does before any Start in the
        // scene runs.
        MenuScene.Instance.UpdateLifeText();
    }
}
