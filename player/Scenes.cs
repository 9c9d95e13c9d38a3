// The host's part of the stand-in player: it builds in code the objects, components and Inspector
// values of each scene that the scripts look up or bind. No Unity scene or prefab is written; the
// prefabs are placeholder boxes.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Host.Load while its loading flag is set, so Awaken does nothing until
/// the builder returns; fields assigned after AddComponent are therefore in place before any Awake.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.Register("Preloader", Preloader);
        Host.Register("Menu", Menu);
        Host.Register("Game", Game);
        Host.Register("GameTutorial", GameTutorial);
    }

    /// <summary>
    /// A null parent leaves the object at the root, and the position is local to the parent:
    /// Obj("Lane0", null, -2) is a root object at x -2.
    /// </summary>
    static GameObject Obj(string _name, GameObject _parent = null, float _x = 0, float _y = 0, float _z = 0)
    {
        GameObject _gameObject = new GameObject(_name);
        _gameObject.transform.SetParent(_parent?.transform);
        _gameObject.transform.localPosition = new Vector3(_x, _y, _z);
        return _gameObject;
    }

    static Text Label(string _name, GameObject _parent) => Obj(_name, _parent).AddComponent<Text>();

    // A Button wired with AddListener, as the Inspector would; null leaves it to the code.
    static Button Btn(string _name, GameObject _parent, UnityAction _onClick)
    {
        Button _button = Obj(_name, _parent).AddComponent<Button>();
        if (_onClick != null)
        {
            _button.onClick.AddListener(_onClick);
        }
        return _button;
    }

    static void Box(GameObject _gameObject, float _width, float _height, string _tag, bool _trigger = false)
    {
        // The collider is a box one unit deep, centred on the object's world position; overlap
        // uses strict inequalities, so boxes that only touch never collide.
        Collider _collider = _gameObject.AddComponent<Collider>();
        _collider.size = new Vector3(_width, _height, 1);
        _collider.isTrigger = _trigger;
        _gameObject.tag = _tag;
    }

    static void Preloader()
    {
        Obj("Preloader").AddComponent<Preloader>();
        Obj("SaveManager").AddComponent<SaveManager>();
        // Timer updates before LifeManager, so a life given back shows in the same frame.
        Obj("Timer").AddComponent<Timer>();
        Obj("LifeManager").AddComponent<LifeManager>();
        // Both behaviours share one object and LanguageData is added first, so in Host's component
        // order it gets each message before LanguageManager.
        GameObject _language = Obj("LanguageManager");
        _language.AddComponent<LanguageData>();
        _language.AddComponent<LanguageManager>();
        Obj("Manager").AddComponent<Manager>();
    }

    static void Menu()
    {
        GameObject _canvas = Obj("Canvas");
        MenuScene _menu = _canvas.AddComponent<MenuScene>();
        MenuTextManager _texts = _canvas.AddComponent<MenuTextManager>();
        _menu.AdManagerScript = _canvas.AddComponent<AdManager>();
        GameObject _main = Obj("MainMenu", _canvas), _options = Obj("OptionMenu", _canvas), _ad = Obj("AdvertissementMenu", _canvas);
        _menu.menuPanels = new List<GameObject> { _main, _options, _ad };

        // Built with no listener; PlayBtn is only stored on MenuScene, unlike the buttons wired
        // here.
        _menu.PlayBtn = Btn("PlayBtn", _main, null);
        _texts.PlayBtn_Main = Label("PlayBtn_Main", _menu.PlayBtn.gameObject);
        _texts.TutorialBtn_Main = Label("TutorialBtn_Main", Btn("TutorialBtn", _main, _menu.OnTutorialClick).gameObject);
        Btn("OptionsBtn", _main, _menu.OnOptionMenuClick);
        _menu.AddBtn = Btn("AddBtn", _main, _menu.OnAdvertissementMenuClick).gameObject;
        _texts.addlife_Main = Label("addlife_Main", _menu.AddBtn);
        _texts.life_Advertissement = Label("life_Advertissement", _main);
        // These two texts are not given to MenuTextManager; they go into MenuScene's arrays
        // further down.
        Text _lifeMain = Label("LifeTxt_Main", _main), _timerMain = Label("NextLifeTimer_Main", _main);

        _texts.title_Options = Label("title_Options", _options);
        _texts.Language_Options = Label("Language_Options", _options);
        // No field holds the dropdown; the "select LanguagesDropdown n" command reaches it by
        // name.
        Obj("LanguagesDropdown", _options).AddComponent<Dropdown>();
        _texts.MainMenuBtn_Options = Label("MainMenuBtn_Options", Btn("MainMenuBtn", _options, _menu.OnMainMenuClick).gameObject);

        _texts.title_Advertissement = Label("title_Advertissement", _ad);
        _texts.NbLife_Advertissement = Label("NbLife_Advertissement", _ad);
        Text _lifeAd = Label("LifeTxt_Advertissement", _ad);
        // One Text serves as both MenuScene's adMenuNextLifeTitle and MenuTextManager's
        // NextLife_Advertissement.
        _menu.adMenuNextLifeTitle = _texts.NextLife_Advertissement = Label("NextLife_Advertissement", _ad);
        Text _timerAd = Label("NextLifeTimer_Advertissement", _ad);
        _texts.GetLife_Advertissement = Label("GetLife_Advertissement", _ad);
        _menu.ShowAdBtn = Btn("ShowAdBtn", _ad, _menu.OnShowAdClick);
        _texts.ShowAdBtn_Advertissement = Label("ShowAdBtn_Advertissement", _menu.ShowAdBtn.gameObject);
        // The options and advertisement panels each hold a MainMenuBtn calling OnMainMenuClick;
        // which one "click MainMenuBtn" finds depends on which panel is active.
        _texts.MainMenuBtn_Advertissement = Label("MainMenuBtn_Advertissement", Btn("MainMenuBtn", _ad, _menu.OnMainMenuClick).gameObject);

        // Index 0 is the main menu's copy and index 1 the advertisement panel's, in both arrays.
        _menu.lifeTxts = new[] { _lifeMain, _lifeAd };
        _menu.nextLifeTimers = new[] { _timerMain, _timerAd };
        // Only MainMenu stays active; Awaken skips objects not active in the hierarchy, so nothing
        // under the two hidden panels wakes at load.
        _options.SetActive(false);
        _ad.SetActive(false);
    }

    /// <summary>
    /// GameManager with its lanes at x −2, 0, 2 and the four player shapes in playersGO slots 0, 2, 4
    /// and 6, each a box 0.2 narrower and lower than its door's hole; the player stands in the middle
    /// lane as a cube.
    /// </summary>
    static GameManager Stage<TMovement, TCollision>(GameObject _managers) where TMovement : MonoBehaviour, new() where TCollision : MonoBehaviour, new()
    {
        GameManager _gameManager = _managers.AddComponent<GameManager>();
        _gameManager.objectPositions = new List<Transform> { Obj("Lane0", null, -2).transform, Obj("Lane1").transform, Obj("Lane2", null, 2).transform };
        // Seven null entries so that indexes 0 to 6 exist; slots 1, 3 and 5 stay null.
        _gameManager.playersGO = new List<GameObject>(new GameObject[7]);
        for (int i = 0; i < 4; i++)
        {
            GameObject _shape = Shape<TMovement, TCollision>(i);
            // As prefabs, the shapes leave the scene's objects, so they receive no messages and
            // take part in no physics.
            Host.Prefab(_shape);
            _gameManager.playersGO[Slots[i]] = _shape;
        }
        // One more Cube, not made a prefab: this one stays in the scene, at the origin, which is
        // the middle lane.
        Shape<TMovement, TCollision>(0);
        return _gameManager;
    }

    // Holes (width × height) rise in width as they fall in height, so each shape passes only its own door.
    static readonly string[] Shapes = { "Cube", "Rectangle", "Sphere", "Triangle" };
    static readonly int[] Slots = { 0, 2, 4, 6 };
    /// <summary>
    /// Widths differ pairwise by at least 0.4. A shape of hole width w is a box (w − 0.2) × (2.2 −
    /// w), which fits a hole of width v only if w − 0.2 &lt; v and 2.2 − w &lt; 2.4 − v, that is, v
    /// strictly between w − 0.2 and w + 0.2, leaving only its own.
    /// </summary>
    static readonly float[] HoleWidths = { 1.4f, 0.6f, 1.0f, 1.8f };

    /// <summary>
    /// Width and height add up to 2.4: Cube 1.4 × 1.0, Rectangle 0.6 × 1.8, Sphere 1.0 × 1.4,
    /// Triangle 1.8 × 0.6.
    /// </summary>
    static float HoleHeight(int _shape) => 2.4f - HoleWidths[_shape];

    static GameObject Shape<TMovement, TCollision>(int _shape) where TMovement : MonoBehaviour, new() where TCollision : MonoBehaviour, new()
    {
        GameObject _player = Obj(Shapes[_shape]);
        _player.AddComponent<TMovement>();
        _player.AddComponent<TCollision>();
        _player.AddComponent<Rigidbody>();
        // The 0.2 margin leaves 0.1 on every side, so a shape centred in its own hole does not
        // overlap the frame.
        Box(_player, HoleWidths[_shape] - 0.2f, HoleHeight(_shape) - 0.2f, "Player");
        return _player;
    }

    // A 2 × 4 lane face with a hole of the shape: a "Point" trigger fills the hole, "LaserBeam" boxes the rest.
    static GameObject Door(int _shape)
    {
        float _width = HoleWidths[_shape], _height = HoleHeight(_shape);
        GameObject _door = Obj(Shapes[_shape] + "Door");
        _door.AddComponent<Renderer>().material = new Material { name = Shapes[_shape] };
        // The door spans x −1 to 1 and y −2 to 2. For the Cube hole (1.4 × 1.0), each side piece
        // is 0.3 wide, with Left centred at −0.85 covering −1 to −0.7; the top piece is 1.5 high,
        // centred at y 1.25 covering 0.5 to 2, so the pieces meet the hole's edges exactly.
        float _side = (2 - _width) / 2, _top = 2 - _height / 2;
        Box(Obj("Left", _door, -(1 - _side / 2)), _side, 4, "LaserBeam");
        Box(Obj("Right", _door, 1 - _side / 2), _side, 4, "LaserBeam");
        Box(Obj("Top", _door, 0, 2 - _top / 2), _width, _top, "LaserBeam");
        Box(Obj("Bottom", _door, 0, -(2 - _top / 2)), _width, _top, "LaserBeam");
        // The Point trigger is exactly the hole, so the matching shape overlaps only it and gets
        // OnTriggerEnter, while any other shape also overlaps a LaserBeam piece.
        Box(Obj("Point", _door), _width, _height, "Point", true);
        Host.Prefab(_door);
        return _door;
    }

    static void Game()
    {
        GameObject _managers = Obj("GameManager");
        GameManager _gameManager = Stage<PlayerMovement, PlayerCollision>(_managers);
        GameScene _scene = _managers.AddComponent<GameScene>();
        GameTextManager _texts = _managers.AddComponent<GameTextManager>();
        _managers.AddComponent<LevelGenerator>();

        GameObject _row = Obj("LaserBeams");
        // Three null entries; Host.Clone copies lists, so each copy of this row gets its own list
        // instead of sharing this one.
        _row.AddComponent<LaserBeamManager>().laserBeams = new List<GameObject> { null, null, null };
        // Clone copies the enabled flag, so copies of this row also start with LaserBeamMovement
        // disabled.
        _row.AddComponent<LaserBeamMovement>().enabled = false;
        Host.Prefab(_row);
        _gameManager.laserBeamParent = _row;
        GameObject _wall = Obj("Wall");
        _wall.AddComponent<Renderer>().material = new Material { name = "Wall" };
        // A full 2 × 4 lane face with no hole and no Point, so no shape passes it.
        Box(_wall, 2, 4, "LaserBeam");
        Host.Prefab(_wall);
        // Index 0 is the wall, and 1 to 4 are the doors in Shapes order: Cube, Rectangle, Sphere,
        // Triangle.
        _gameManager.laserBeamsGO = new List<GameObject> { _wall, Door(0), Door(1), Door(2), Door(3) };

        GameObject _hud = Obj("HUD");
        _scene.pointScoreTxt = Label("PointScoreTxt", _hud);
        _scene.timeScoreTxt = Label("TimeScoreTxt", _hud);
        _scene.controlInterface = Obj("ControlInterface", _hud);

        GameObject _panel = _scene.gameOverPanel = Obj("GameOverPanel");
        _texts.GameOver_GameOver = Label("GameOver_GameOver", _panel);
        _texts.CurrentScore_GameOver = Label("CurrentScore_GameOver", _panel);
        _scene.currentScorePoint = Label("currentScorePoint", _panel);
        _scene.currentScoreTime = Label("currentScoreTime", _panel);
        _texts.BestScorePoint_GameOver = Label("BestScorePoint_GameOver", _panel);
        _scene.bestPointScorePoint = Label("bestPointScorePoint", _panel);
        _scene.bestPointScoreTime = Label("bestPointScoreTime", _panel);
        _texts.BestScoreTime_GameOver = Label("BestScoreTime_GameOver", _panel);
        _scene.bestTimeScorePoint = Label("bestTimeScorePoint", _panel);
        _scene.bestTimeScoreTime = Label("bestTimeScoreTime", _panel);
        _scene.bestTimeScorePbs = Label("bestTimeScorePbs", _panel);
        // No listener here: ReplayBtn is handed to GameScene, while MenuBtn is wired to
        // GameScene.Menu at once.
        _scene.ReplayBtn = Btn("ReplayBtn", _panel, null);
        _texts.ReplayBtn_GameOver = Label("ReplayBtn_GameOver", _scene.ReplayBtn.gameObject);
        _texts.MenuBtn_GameOver = Label("MenuBtn_GameOver", Btn("MenuBtn", _panel, _scene.Menu).gameObject);
        _panel.SetActive(false);
    }

    // The lane of each tutorial step's Point: where the player stands after that step's action.
    static readonly float[] TutorialPoints = { 0, 0, 0, 0, -2, 0, 0 };

    static void GameTutorial()
    {
        GameObject _managers = Obj("GameManager");
        // The tutorial keeps Stage's GameManager and adds GameManagerTutorial beside it; the
        // returned reference is not needed.
        Stage<PlayerMovementTutorial, PlayerCollisionTutorial>(_managers);
        _managers.AddComponent<GameManagerTutorial>();
        _managers.AddComponent<LevelGeneratorTutorial>();
        GameTutorialScene _scene = _managers.AddComponent<GameTutorialScene>();
        GameTutorialTextManager _texts = _managers.AddComponent<GameTutorialTextManager>();

        GameObject _hints = Obj("Hints");
        _texts.TutorialTxt = Label("TutorialTxt", _hints);
        // Each hint Text is set on GameTutorialTextManager, and its object on GameTutorialScene,
        // in one statement.
        _scene.SphereText = (_texts.SphereTxt = Label("SphereText", _hints)).gameObject;
        _scene.CubeText = (_texts.CubeTxt = Label("CubeText", _hints)).gameObject;
        _scene.TriangleText = (_texts.TriangleTxt = Label("TriangleText", _hints)).gameObject;
        _scene.RectangleText = (_texts.RectangleTxt = Label("RectangleText", _hints)).gameObject;
        _scene.LeftText = (_texts.LeftTxt = Label("LeftText", _hints)).gameObject;
        _scene.RightText = (_texts.RightTxt = Label("RightText", _hints)).gameObject;
        _scene.DashText = (_texts.DashTxt = Label("DashText", _hints)).gameObject;
        _scene.SphereTouch = Obj("SphereTouch", _hints);
        _scene.CubeTouch = Obj("CubeTouch", _hints);
        _scene.TriangleTouch = Obj("TriangleTouch", _hints);
        _scene.RectangleTouch = Obj("RectangleTouch", _hints);
        _scene.LeftTouch = Obj("LeftTouch", _hints);
        _scene.RightTouch = Obj("RightTouch", _hints);
        _scene.DashTouch = Obj("DashTouch", _hints);

        for (int i = 0; i < TutorialPoints.Length; i++)
        {
            // Seven rows, 35 apart along z from 50: row 0 is at z 50 and row 6 at z 260. Unlike
            // the Game scene's template, these are live objects with LaserBeamMovement enabled.
            GameObject _row = Obj("LaserBeams", null, 0, 0, 50 + 35 * i);
            _row.AddComponent<LaserBeamMovement>();
            // Each Point is a trigger the size of a whole lane face (2 × 4) with no LaserBeam
            // piece around it; step 4's sits at x −2, the left lane, and the others at 0.
            Box(Obj("Point", _row, TutorialPoints[i]), 2, 4, "Point", true);
        }
    }
}
