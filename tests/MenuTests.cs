/*
 * Starts the menu on fresh or prepared saves and checks its labels, panels, language choice, the
 * life count and respawn timer, the ad reward and the Play and Tutorial buttons, while LifeRules
 * tests Life and the save round trip directly. Saves are built by Play.Lives with respawn times in
 * minutes from now, and results are read either from the live SaveManager state or from the file
 * written on disk. Play.Restart runs the program again on the same folder, so anything saved
 * carries over to the second start.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// GameObject.Find sees only active objects, so this lists the panels now shown, in a fixed
    /// order and joined by commas.
    /// </summary>
    static string Panels() => string.Join(",", new[] { "MainMenu", "OptionMenu", "AdvertissementMenu" }.Where(p => GameObject.Find(p) != null));

    static string Scene() => SceneManager.GetActiveScene().name;

    [Fact]
    public void StartOnEmptyPrefsShowsTheEnglishMenuAtFullLivesAndWritesTheSave()
    {
        // With no save at all, the menu is English, shows five lives with the timer at Full, and
        // writes a save file.
        Play.Start();
        string _shown = Play.Do("show");
        Assert.StartsWith("scene Menu", _shown);
        Assert.Contains("PlayBtn_Main: Play", _shown);
        Assert.Contains("TutorialBtn_Main: Tutorial", _shown);
        Assert.Contains("LifeTxt_Main: 5", _shown);
        Assert.Contains("NextLifeTimer_Main: Full", _shown);
        Assert.True(File.Exists(Play.SavePath));
    }

    [Fact]
    public void EachPanelButtonShowsItsPanelAlone()
    {
        // Four lives are needed here, because AddBtn is hidden at full lives.
        Play.Start(Play.Lives(4, 5));
        Play.Do("click OptionsBtn");
        Assert.Equal("OptionMenu", Panels());
        Play.Do("click MainMenuBtn", "click AddBtn");
        Assert.Equal("AdvertissementMenu", Panels());
        Play.Do("click MainMenuBtn");
        Assert.Equal("MainMenu", Panels());
    }

    [Fact]
    public void ChoosingALanguageRelabelsTheMenuSavesItAndHoldsForTheNextStartAndTheGame()
    {
        Play.Start();
        Play.Do("click OptionsBtn");
        // English is option 1 at first; choosing option 0 relabels the menu in French and saves
        // FR.
        Assert.Contains("LanguagesDropdown: Français, English; value 1", Play.Do("show"));
        Assert.Contains("Language_Options: Langue :", Play.Do("select LanguagesDropdown 0", "show"));
        Assert.Equal("FR", Play.Saved.language);

        // The second start reads FR back from the save, and the Game scene opened after it uses
        // the French labels too.
        Play.Restart();
        Assert.Contains("NextLifeTimer_Main: Complet", Play.Do("show"));
        Play.Do("click PlayBtn", "wait 0.1");
        Assert.Equal("Rejouer", UnityEngine.Object.FindObjectOfType<GameTextManager>().ReplayBtn_GameOver.text);
    }

    [Fact]
    public void ASavedLanguageTheTablesDoNotHoldShowsEnglish()
    {
        // DE has no table, so the menu falls back to English.
        SaveState _save = new SaveState { language = "DE" };
        Play.Start(_save);
        Assert.Contains("PlayBtn_Main: Play", Play.Do("show"));
    }

    [Fact]
    public void BelowFullTheTimerCountsDownToTheFirstRespawnAndTheAdIsOffered()
    {
        // With three lives and the first respawn 4.1 minutes away, the timer shows 4 minutes and a
        // few seconds.
        Play.Start(Play.Lives(3, 4.1, 14.1));
        string _shown = Play.Do("show");
        Assert.Contains("LifeTxt_Main: 3", _shown);
        Assert.Matches(@"NextLifeTimer_Main: 4:0\d", _shown);
        Assert.Contains("addlife_Main:", _shown);
        Assert.DoesNotContain("ShowAdBtn (disabled)", Play.Do("click AddBtn", "show"));
    }

    [Fact]
    public void AtFullLivesTheAdButtonIsDisabledAndAddBtnHidden()
    {
        Play.Start();
        Assert.False(MenuScene.Instance.ShowAdBtn.interactable);
        Assert.Null(GameObject.Find("AddBtn"));
    }

    [Fact]
    public void EveryDueRespawnGivesItsLifeBackAndIsSaved()
    {
        // The respawns 30 and 20 minutes back are both due, giving 2 plus 2 lives and leaving one
        // timer queued.
        Play.Start(Play.Lives(2, -30, -20, 5));
        Play.Do("wait 1");
        Assert.Equal(4, Play.Saved.life.life);
        Assert.Single(Play.Saved.life.lifesRespawn);
        Assert.Contains("LifeTxt_Main: 4", Play.Do("show"));
    }

    [Fact]
    public void AFinishedAdStopsTimeGivesALifeAndRestartsTheTimersLeft()
    {
        Play.Start(Play.Lives(3, 5, 15));
        Play.Do("click AddBtn");
        // The handler is invoked directly; during the ad the time scale is 0, the life rises to 4
        // and the one timer left restarts ten minutes from now, and 0.02 s later the time scale is
        // back to 1.
        MenuScene.Instance.ShowAdBtn.onClick.Invoke();
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(4, Play.State.life.life);
        Assert.InRange(Play.State.life.lifesRespawn.Single(), DateTime.Now.AddMinutes(9.9), DateTime.Now.AddMinutes(10));
        Play.Do("wait 0.02");
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void ASkippedOrFailedAdGivesNothing(ShowResult _result)
    {
        Play.Start(Play.Lives(3, 5, 15));
        // The ad result has to be set before the click for the reward handler to see it.
        Host.adResult = _result;
        Play.Do("click AddBtn", "click ShowAdBtn");
        Assert.Equal(3, Play.State.life.life);
    }

    [Fact]
    public void PlayLoadsTheGameWithLivesAndTutorialLoadsTheTutorial()
    {
        Play.Start();
        Play.Do("click PlayBtn");
        Assert.Equal("Game", Scene());
        Play.Restart();
        Play.Do("click TutorialBtn");
        Assert.Equal("GameTutorial", Scene());
    }

    [Fact]
    public void PlayWithNoLivesOpensTheAdPanel()
    {
        // With no lives, PlayBtn stays in the Menu and opens the ad panel instead of loading Game.
        Play.Start(Play.Lives(0, 5, 15, 25, 35, 45));
        Play.Do("click PlayBtn");
        Assert.Equal("Menu", Scene());
        Assert.Equal("AdvertissementMenu", Panels());
    }

    [Fact]
    public void ALifeGivenBackByTheTimerLetsPlayLoadTheGame()
    {
        Play.Start(Play.Lives(0, 5, 15, 25, 35, 45));
        // The first respawn falls due while the menu shows.
        Play.State.life.lifesRespawn[0] = DateTime.Now;
        // The wait of 1.1 s gives the menu time to apply the due respawn before PlayBtn is
        // clicked.
        Play.Do("wait 1.1");
        Assert.Contains("LifeTxt_Main: 1", Play.Do("show"));
        Play.Do("click PlayBtn");
        Assert.Equal("Game", Scene());
    }
}

public class LifeRules
{
    [Fact]
    public void RemoveLifeStartsTheFirstTimerFromNowAndQueuesTheNextAfterTheLatest()
    {
        // The first RemoveLife sets a timer ten minutes from now, and the second queues ten
        // minutes after that; the file then holds 3 lives.
        Play.Start();
        Life _life = Play.State.life;
        _life.RemoveLife();
        Assert.InRange(_life.lifesRespawn[0], DateTime.Now.AddMinutes(9.9), DateTime.Now.AddMinutes(10));
        _life.RemoveLife();
        Assert.Equal(_life.lifesRespawn[0].AddMinutes(10), _life.lifesRespawn[1]);
        Assert.Equal(3, Play.Saved.life.life);
    }

    [Fact]
    public void AddLifeAtFullGivesNothing()
    {
        Play.Start();
        // AddLife at five lives leaves the count at five.
        Play.State.life.AddLife(1, true);
        Assert.Equal(5, Play.State.life.life);
    }

    [Fact]
    public void TheSaveRoundTripsThroughHelper()
    {
        SaveState _state = Play.Lives(3, 5, 15);
        _state.bestScorePoint = new Score(7, 12.5f, new DateTime(2026, 1, 2, 3, 4, 5));
        _state.language = "FR";
        // Serializing the copy must give the same text as the original, and the points and respawn
        // times must come back unchanged.
        SaveState _back = Helper.Deserialize<SaveState>(Helper.Serialize(_state));
        Assert.Equal(Helper.Serialize(_state), Helper.Serialize(_back));
        Assert.Equal(7, _back.bestScorePoint.point);
        Assert.Equal(_state.life.lifesRespawn, _back.life.lifesRespawn);
    }
}
