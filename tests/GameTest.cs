using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene at a time, so tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game at the main menu, with saves in a folder of the test's own.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string saveFolder = Directory.CreateTempSubdirectory().FullName;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", saveFolder);
        Program.Start();
    }

    public void Dispose() => Directory.Delete(saveFolder, true);

    protected static string Run(params string[] _commands) => string.Concat(_commands.Select(Program.Execute));

    protected static T Get<T>(string _path) => Program.Find(_path).GetComponent<T>();

    protected static string Text(string _path) => Get<TMP_Text>(_path).text;

    protected static Color TextColor(string _path) => Get<TMP_Text>(_path).color;

    protected static bool Active(string _path) => Program.Find(_path).activeInHierarchy;

    protected static bool Playing(string _path) => Get<AudioSource>(_path).isPlaying;

    /// <summary>
    /// A new game from slot 1, run until its loading screen is over.
    /// </summary>
    protected static void NewGame() => Run("click Main Menu/Slot 1", "frames 600");

    protected static void Buy(int _goods, int _times = 1) => Run(new[] { "click Shopper/Shop Button", $"click Canvas/Shop/Goods List/Goods {_goods}" }
        .Concat(Enumerable.Repeat("click Canvas/Shop/Goods Window/Buy Button", _times)).Append("click Canvas/Shop/Exit Button").ToArray());

    /// <summary>
    /// Runs frames until the condition holds; fails when it does not within the limit.
    /// </summary>
    protected static void RunUntil(Func<bool> _condition, int _maxFrames = 600)
    {
        for (int i = 0; !_condition(); i++)
        {
            Assert.True(i < _maxFrames, "condition not met in time");
            Run("frames 1");
        }
    }

    protected GameData SaveFile(int _slot) => new FileDataHandler(saveFolder, $"slot{_slot}.save", true).Load();
}
