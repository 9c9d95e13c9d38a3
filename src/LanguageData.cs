/*
 * Supplies the supported languages and, for each, a table of every interface string keyed by a
 * number that UI scripts look up through LanguageManager. Keys 1 to 9 and 24 to 26 belong to the
 * start scene, 10 to 15 to the game over panel, and 16 to 23 to the tutorial. Each call builds a
 * fresh dictionary, so changes made to one result do not reach later calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class LanguageData : MonoBehaviour
{
    /// <summary>
    /// The list order becomes the dropdown order in LanguageManager, whose selected index reads
    /// back the id, and each id also needs a case in its SetCurrentLanguage.
    /// </summary>
    public List<Language> GetLanguages()
    {
        List<Language> languages = new List<Language>();
        languages.Add(new Language("FR", "Français"));
        languages.Add(new Language("EN", "English"));
        return languages;
    }

    public Dictionary<int, string> FR()
    {
        // Dictionary.Add throws on a repeated key, so each number may appear only once per
        // language.
        Dictionary<int, string> _dicFR = new Dictionary<int, string>();
        //Start Scene
        //Buttons
        _dicFR.Add(1, "Jouer");
        _dicFR.Add(2, "Regarder une pub");
        _dicFR.Add(3, "Options");
        _dicFR.Add(4, "Menu");

        //texts
        _dicFR.Add(5, "Langue :");
        _dicFR.Add(6, "Obtenez une vie :");
        _dicFR.Add(7, "Prochaine vie dans :");
        _dicFR.Add(8, "Obtenez des vies");
        _dicFR.Add(9, "Vie(s) :");
        // Keys 24 to 26 sit among the start scene texts; lookups are by key, so their placement
        // here has no effect.
        _dicFR.Add(24, "Tutoriel");
        _dicFR.Add(25, "Complet");

        _dicFR.Add(26, "Regarder une Pub (+1 vie)");
        
        //GameScene
        _dicFR.Add(10, "Perdu !");
        _dicFR.Add(11, "Rejouer");
        _dicFR.Add(12, "Score actuel :");
        _dicFR.Add(13, "Meilleur score (point) :");
        _dicFR.Add(14, "Meilleur score (temps) :");
        _dicFR.Add(15, "Menu");

        //GameTutorialScene
        _dicFR.Add(16, "Tutoriel");
        // The \n breaks put each part of the hint on its own line in the Text component.
        _dicFR.Add(17, "L'écran est divisé en 3.\nPour transformer votre joueur en Sphère:\nGlissez votre doigt sur le coté Gauche de l'écran de Bas en Haut.");
        _dicFR.Add(18, "Pour transformer votre joueur en Cube:\nGlissez votre doigt sur le coté Gauche de l'écran de Haut en Bas.");
        _dicFR.Add(19, "Pour transformer votre joueur en Triangle :\nGlissez votre doigt sur le coté Droit de l'écran de Bas en Haut.");
        _dicFR.Add(20, "Pour transformer votre joueur en Rectangle :\nGlissez votre doigt sur le coté Droit de l'écran de Haut en Bas.");
        _dicFR.Add(21, "Pour déplacer votre joueur à Gauche :\nGlissez votre doigt de Droite à Gauche.");
        _dicFR.Add(22, "Pour déplacer votre joueur à Droite :\nGlissez votre doigt de Gauche à Droite.");
        _dicFR.Add(23, "Pour Dash avec votre joueur :\nAppuyez deux fois sur le centre de l'écran.");


        return _dicFR;
    }

    /// <summary>
    /// Must hold the same keys as FR, because every screen reads the same numbers whichever
    /// language is active.
    /// </summary>
    public Dictionary<int, string> EN()
    {
        Dictionary<int, string> _dicEN = new Dictionary<int, string>();
        //Start Scene
        //Buttons
        _dicEN.Add(1, "Play");
        _dicEN.Add(2, "Watch an Ad");
        _dicEN.Add(3, "Options");
        _dicEN.Add(4, "Menu");

        //texts
        _dicEN.Add(5, "Language :");
        _dicEN.Add(6, "Get one life :");
        _dicEN.Add(7, "Next life in :");
        _dicEN.Add(8, "Get Lifes");
        _dicEN.Add(9, "Life(s) :");
        _dicEN.Add(24, "Tutorial");
        _dicEN.Add(25, "Full");

        _dicEN.Add(26, "Show an Ad (+1 life)");

        //GameScene
        _dicEN.Add(10, "Game Over !");
        _dicEN.Add(11, "Replay");
        _dicEN.Add(12, "Current score :");
        _dicEN.Add(13, "Best score (point) :");
        _dicEN.Add(14, "Best score (time) :");
        _dicEN.Add(15, "Menu");
        // Keys 16 to 23 here serve the tutorial panel, in the same order as in FR.
        _dicEN.Add(16, "Tutorial");
        _dicEN.Add(17, "The Screen is split in 3.\nFor transform your player to Sphere:\nSwipe your finger on the Left side of the screen from Bottom to Top.");
        _dicEN.Add(18, "For transform your player to Cube :\nSwipe your finger on the Left side of the screen from Top to Bottom.");
        _dicEN.Add(19, "For transform your player to Triangle :\nSwipe your finger on the Right side of the screen from Bottom to Top.");
        _dicEN.Add(20, "For transform your player to Rectangle :\nSwipe your finger on the Right side of the screen from Top to Bottom.");
        _dicEN.Add(21, "For move your player to the left :\nSwipe your finger from Right to Left.");
        _dicEN.Add(22, "For move your player to the Right :\nSwipe your finger from Left to Right.");
        _dicEN.Add(23, "For Dash with your player :\nDouble tap the center of the screen.");

        return _dicEN;
    }
}
