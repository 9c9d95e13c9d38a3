// The stand-in player: does the host's part for the game's scripts. It registers the scenes, loads
// "Preloader", runs two frames (the Menu loads and starts), then takes one command a line from
// standard input until its end.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start must run before Execute, since Execute finds objects and runs frames through Host, which
/// holds the loaded scene. Execute writes its replies to whatever TextWriter it is given.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string _line;
        while ((_line = Console.ReadLine()) != null)
        {
            Execute(_line, Console.Out);
        }
    }

    public static void Start()
    {
        // Reset also empties the scene table, so Register has to follow it, and Load has to follow
        // Register.
        Host.Reset();
        Scenes.Register();
        Host.Load("Preloader");
        // Load wakes the scene's behaviours but sends no Start, which comes only inside a Frame. A
        // scene requested during a frame loads at that frame's end, so its behaviours start in the
        // following frame.
        Host.Frame();
        Host.Frame();
    }

    public static void Execute(string _line, TextWriter _output)
    {
        // Runs of spaces give no empty words, so "tap  10 20" reads like "tap 10 20"; a blank line
        // leaves no words and does nothing.
        string[] _words = _line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (_words.Length == 0)
        {
            return;
        }
        // A missing argument raises IndexOutOfRangeException and a bad number FormatException, and
        // both become a "cannot read" line; any other exception is not caught here.
        try
        {
            switch (_words[0])
            {
                case "wait":
                    // Game time runs 50 frames a second, so the argument is in seconds: "wait 2"
                    // runs 100 frames and "wait 0.1" runs 5.
                    Frames((int)Math.Round(Number(_words[1]) * 50));
                    break;
                case "click":
                    Button _button = Find<Button>(_words[1], _output);
                    if (_button != null)
                    {
                        // A button that is not interactable gets no onClick call, but the frame
                        // still runs.
                        if (_button.interactable)
                        {
                            _button.onClick.Invoke();
                        }
                        Frames(1);
                    }
                    break;
                case "select":
                    Dropdown _dropdown = Find<Dropdown>(_words[1], _output);
                    if (_dropdown != null)
                    {
                        _dropdown.value = int.Parse(_words[2]);
                        Frames(1);
                    }
                    break;
                case "swipe":
                    // Three frames: on the first, touch 0 is Began and mouse button 0 is down at
                    // the start point; on the second it is Moved at the end point; on the third,
                    // Release makes it Ended and mouse-up.
                    Host.Press(Number(_words[1]), Number(_words[2]));
                    Frames(1);
                    Host.Hold(Number(_words[3]), Number(_words[4]));
                    Frames(1);
                    Host.Release();
                    Frames(1);
                    break;
                case "tap":
                    // Two frames at one point: touch 0 is Began on the first and Ended on the
                    // second, with no Moved frame between them.
                    Host.Press(Number(_words[1]), Number(_words[2]));
                    Frames(1);
                    Host.Release();
                    Frames(1);
                    break;
                case "key":
                    if (!Enum.TryParse(_words[1], out KeyCode _key))
                    {
                        _output.WriteLine("unknown key: " + _words[1]);
                        break;
                    }
                    // The key counts as pressed for one frame only, because Input.EndFrame clears
                    // it.
                    Host.Key(_key);
                    Frames(1);
                    break;
                case "show":
                    Show(_output);
                    break;
                default:
                    _output.WriteLine("unknown command: " + _words[0] + " (wait, click, select, swipe, tap, key, show)");
                    break;
            }
        }
        catch (Exception _exception) when (_exception is FormatException || _exception is IndexOutOfRangeException)
        {
            _output.WriteLine("cannot read: " + _line);
        }
    }

    /// <summary>
    /// Invariant culture makes "0.5" read with a dot whatever the machine's locale.
    /// </summary>
    static float Number(string _word) => float.Parse(_word, CultureInfo.InvariantCulture);

    // A scene that these frames load gets one more, to start: a person sees it only then.
    static void Frames(int _count)
    {
        // For example, "wait 0.04" runs 2 frames; if a scene loads at the end of either, loads has
        // grown and a third frame runs. Several loads still add just one frame.
        int _loads = Host.loads;
        for (int i = 0; i < _count; i++)
        {
            Host.Frame();
        }
        if (Host.loads != _loads)
        {
            Host.Frame();
        }
    }

    // The component on the active object of that name.
    static T Find<T>(string _name, TextWriter _output) where T : Component
    {
        // The first component whose object's name matches; if two share a name, whichever
        // FindObjectsOfType returns first is used.
        T _found = UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.gameObject.name == _name);
        if (_found == null)
        {
            _output.WriteLine("no active " + typeof(T).Name + " named " + _name);
        }
        return _found;
    }

    static string Position(Transform _transform) =>
        string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", _transform.position.x, _transform.position.y, _transform.position.z);

    // The active scene, its active texts, disabled buttons and dropdowns, then the player and each gate row.
    static void Show(TextWriter _output)
    {
        _output.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (Text _text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled))
        {
            _output.WriteLine(_text.gameObject.name + ": " + _text.text);
        }
        foreach (Button _button in UnityEngine.Object.FindObjectsOfType<Button>().Where(b => !b.interactable))
        {
            _output.WriteLine(_button.gameObject.name + " (disabled)");
        }
        foreach (Dropdown _dropdown in UnityEngine.Object.FindObjectsOfType<Dropdown>())
        {
            _output.WriteLine(_dropdown.gameObject.name + ": " + string.Join(", ", _dropdown.options.Select(o => o.text)) + "; value " + _dropdown.value);
        }
        // The cast to Component lets ?? join the two unrelated behaviour types, so one line serves
        // both the Game and the tutorial player.
        Component _player = (Component)UnityEngine.Object.FindObjectOfType<PlayerMovement>() ?? UnityEngine.Object.FindObjectOfType<PlayerMovementTutorial>();
        if (_player != null)
        {
            _output.WriteLine("player " + _player.gameObject.name + " at " + Position(_player.transform));
        }
        foreach (LaserBeamMovement _row in UnityEngine.Object.FindObjectsOfType<LaserBeamMovement>())
        {
            // Each row prints its z, then each child's name and x in child order, separated by " |
            // ".
            _output.WriteLine("row at z " + _row.transform.position.z.ToString("0.##", CultureInfo.InvariantCulture) + ": "
                + string.Join(" | ", Enumerable.Range(0, _row.transform.childCount).Select(i => _row.transform.GetChild(i).gameObject.name + " x " + _row.transform.GetChild(i).position.x)));
        }
    }
}
