using System;
using System.IO;
using System.Linq;
using Xunit;

// The engine stand-in is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the player as its Main does, on a fresh PlayerPrefs folder, and types its commands.
/// </summary>
static class Play
{
    static string folder;

    public static string SavePath => Path.Combine(folder, "save");
    public static SaveState State => SaveManager.Instance.state;
    public static SaveState Saved => Helper.Deserialize<SaveState>(File.ReadAllText(SavePath));

    // A save with these lives and respawn times (minutes from now), written before the start.
    public static SaveState Lives(int _life, params double[] _respawnMinutes)
    {
        SaveState _state = new SaveState();
        _state.life.life = _life;
        _state.life.lifesRespawn = _respawnMinutes.Select(m => DateTime.Now.AddMinutes(m)).ToList();
        return _state;
    }

    public static void Start(SaveState _save = null)
    {
        if (Directory.Exists(folder ?? ""))
        {
            Directory.Delete(folder, true);
        }
        folder = Path.Combine(Path.GetTempPath(), "playerprefs-" + Guid.NewGuid());
        Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", folder);
        if (_save != null)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(SavePath, Helper.Serialize(_save));
        }
        Program.Start();
    }

    // Starts again on the same folder, as a second run of the game would.
    public static void Restart() => Program.Start();

    public static string Do(params string[] _commands)
    {
        StringWriter _output = new StringWriter();
        foreach (string _command in _commands)
        {
            Program.Execute(_command, _output);
        }
        return _output.ToString();
    }
}
