/*
 * Keeps the save state in one scene-persistent object: Awake loads it from the PlayerPrefs key
 * save, or creates defaults and writes them at once when the key is absent. Changes to state
 * persist only when Save is called.
 */
using System;
using UnityEngine;

public class SaveManager : MonoBehaviour {

    #region Instance
    public static SaveManager Instance { get; set; }
    #endregion

    public SaveState state;

    void Awake() {
        DontDestroyOnLoad(this.gameObject);
        Instance = this;
        Load();
    }

    public void Save() {
        PlayerPrefs.SetString("save", Helper.Serialize<SaveState>(state));
    }

    public void Load() {
        if (PlayerPrefs.HasKey("save")) {
            state = Helper.Deserialize<SaveState>(PlayerPrefs.GetString("save"));
        } else {
            // Writing the defaults right away means the next Load finds the key.
            state = new SaveState();
            Save();
        }
    }
}

[System.Serializable]
public class SaveState {
    public Life life;
    public Score bestScorePoint, bestScoreTime;
    public string language;

    public SaveState() {
        life = new Life();
        bestScorePoint = bestScoreTime = new Score();
        // A fresh save starts with language EN.
        language = "EN";
    }
}

[System.Serializable]
public class Score {
    public int point;
    public float time;
    public DateTime dateTime;

    public Score() {
        point = 0;
        time = 0;
        dateTime = DateTime.Now;
    }

    public Score(int _point, float _time, DateTime _dateTime) {
        point = _point;
        time = _time;
        dateTime = _dateTime;
    }
}
