// What every test starts from: a fresh start of the game through the host, with its own PlayerPrefs
// folder and the Config state the tests rely on; a test fails if the player loop caught an exception.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly string data = Path.Combine(Path.GetTempPath(), "basketball-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Host.Boot(data);
        Config.Language = "en";
        Config.CurScreenMode = ScreenMode.HomePage;
        Config.CurGameStatusMode = GameStatusMode.None;
        Config.curPlayerName = "Player";
        Config.toulanjiList.Clear();
        Config.threePointDic.Clear();
        Config.threePointRoundTwoDic.Clear();
    }

    public void Dispose()
    {
        Application.platform = RuntimePlatform.Android;
        Screen.height = 800;
        if (Directory.Exists(data)) Directory.Delete(data, true);
        Assert.Empty(Engine.errors);
    }

    /// <summary>
    /// A run of the program itself, as the README starts it, on this test's PlayerPrefs folder: the
    /// commands go to its standard input; what it printed comes back. It must print no exception.
    /// </summary>
    protected string Run(string lang, params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
        };
        start.Environment["BASKETBALL_DATA"] = data;
        start.Environment["LANG"] = lang;
        using var host = Process.Start(start);
        host.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
        host.StandardInput.Close();
        var errors = host.StandardError.ReadToEndAsync();
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        Assert.Equal("", errors.Result);
        return output;
    }

    protected static void Do(params string[] commands)
    {
        foreach (string c in commands) Host.Execute(c);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string Text(string name) => Find(name).GetComponent<UILabel>().text;

    /// <summary>The text of the label named name under the active object parent.</summary>
    protected static string Cell(string parent, string name) => Find(parent).transform.FindChild(name).GetComponent<UILabel>().text;

    protected static bool Logged(string line) => Engine.log.Contains(line);

    /// <summary>Steps frames until the condition holds, at most the given seconds.</summary>
    protected static void Until(Func<bool> condition, float seconds)
    {
        for (int n = 0; n < seconds * 60 && !condition(); n++) Engine.Step();
        Assert.True(condition(), "timed out");
    }
}
