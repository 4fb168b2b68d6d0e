using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as a new run of the player would, in a folder of its own.</summary>
static class Game
{
    static readonly TimeServer server = new TimeServer();

    /// <summary>A new folder; a save made of what the test sets, then the start and `wait 2`.</summary>
    public static void Start(Action<GamePlayerDataModel> save = null, DateTime? offtime = null)
    {
        var dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Directory.SetCurrentDirectory(dir);
        Host.Reset();
        if (save != null)
        {
            var model = new GamePlayerDataModel();
            save(model);
            PlayerPrefs.SetString(nameof(GamePlayerDataModel), JsonUtility.ToJson(model));
        }
        if (offtime != null) PlayerPrefs.SetString("OffTimer", $"{{\"offtime\":\"{offtime:yyyy-MM-dd HH:mm:ss}\"}}");
        Restart();
    }

    /// <summary>The player started again on the same folder: no objects, no singletons.</summary>
    public static void Restart()
    {
        Host.Reset();
        typeof(ClassSingle<GameDataManager>).GetField("_ins", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        OffLineTimer.TimeServerUrl = server.Url;
        Scenes.Boot();
        Commands.Run("wait 2");
    }

    public static string Do(params string[] commands) => string.Concat(commands.Select(Commands.Run));

    /// <summary>One lift of a round: the gauge runs 0.3 s, the tap stops it, the walk of its power ends.</summary>
    public static void Lift() => Do("wait 0.3", "click PlayController", "wait 4.2");

    /// <summary>The value that `show` prints for the first object whose path ends with the given one.</summary>
    public static string Shown(string path) =>
        Commands.Show().Split('\n').Where(l => l.Contains(path + ": ")).Select(l => l.Substring(l.IndexOf(path + ": ") + path.Length + 2)).FirstOrDefault();

    public static GamePlayerDataModel Data => ClassSingle<GameDataManager>.Get.GameDataModel;
}
