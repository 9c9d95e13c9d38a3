/*
 * Keeps the active language table for the whole session and lets a menu dropdown change it. It
 * survives scene loads, builds its table from the saved language id at Start, and each fixed step
 * looks for a dropdown named LanguagesDropdown until one is bound. A change saves the new id,
 * rebuilds the table and refreshes every MenuTextManager in the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LanguageManager : MonoBehaviour
{
    public static LanguageManager Instance { get; set; }
    public Dictionary<int, string> currentLanguage;
    public List<Language> listLanguages;
    LanguageData languageDataScipt;
    public Dropdown dropdownLanguages;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Instance = this;
        languageDataScipt = GetComponent<LanguageData>();
        listLanguages = languageDataScipt.GetLanguages();
    }

    void Start()
    {
        SetCurrentLanguage();
    }

    private void FixedUpdate()
    {
        // When the scene holding the bound dropdown unloads, the destroyed reference compares
        // equal to null, so the next scene's dropdown gets bound again.
        if (dropdownLanguages == null && GameObject.Find("LanguagesDropdown") != null)
        {
            dropdownLanguages = GameObject.Find("LanguagesDropdown").GetComponent<Dropdown>();
            SetDropdownList();
            // The listener is added after SetDropdownList sets the starting value, so that initial
            // selection does not trigger a save.
            dropdownLanguages.onValueChanged.AddListener(delegate {
                OnValueChanged();
            });
        }
    }

    void SetCurrentLanguage()
    {
        switch (SaveManager.Instance.state.language)
        {
            case "FR":
                currentLanguage = languageDataScipt.FR();
                break;
            case "EN":
                currentLanguage = languageDataScipt.EN();
                break;
            // An unknown or unset saved id falls back to English.
            default:
                currentLanguage = languageDataScipt.EN();
                break;
        }
    }

    void SetDropdownList()
    {
        dropdownLanguages.ClearOptions();
        List<Dropdown.OptionData> list = new List<Dropdown.OptionData>();

        int _indexStart = 0;
        for (int i = 0; i < listLanguages.Count; i++)
        {
            Dropdown.OptionData _optionData = new Dropdown.OptionData(listLanguages[i].name, Resources.Load<Sprite>("Images/LanguageFlags/" + listLanguages[i].id));

            list.Add(_optionData);

            if(SaveManager.Instance.state.language == listLanguages[i].id)
            {
                // If the saved id matches no language, the first option stays selected.
                _indexStart = i;
            }
        }

        dropdownLanguages.AddOptions(list);
        dropdownLanguages.value = _indexStart;

    }

    public void OnValueChanged()
    {
        MenuTextManager[] menuTextManagers = FindObjectsOfType<MenuTextManager>();
        SaveManager.Instance.state.language = listLanguages[dropdownLanguages.value].id;
        SaveManager.Instance.Save();
        SetCurrentLanguage();

        foreach (MenuTextManager menuTextManager in menuTextManagers)
        {
            menuTextManager.UpdateText();
        }
    }
}
