using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the main menu as the example does, with the game's remote files read from a folder of
/// the test's own (WWW_ROOT), and fails the test on any error that the engine logged.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string root = Directory.CreateTempSubdirectory("www").FullName;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("WWW_ROOT", root);
        PlayerPrefs.DeleteAll();
        Plan("entry|chartboost^play|admobInt^exit|applovin^rate|leadbolt^moregames|unityWleadbolt^laoding|rewardedUnity^success|unityWadmob^fail|chartboost");
        Game.Start();
    }

    /// <summary>Writes the ad plan that allAds reads: place|network entries between '^'.</summary>
    protected void Plan(string text) => Remote("www.veldalix.com/Ads/" + allAds.PACKAGE_NAME + ".txt", text);

    protected void Remote(string path, string text)
    {
        string file = Path.Combine(root, path);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, text);
    }

    protected static T Find<T>() => (T)(object)UnityEngine.Object.FindObjectOfType(typeof(T));

    protected static void Do(params string[] lines)
    {
        foreach (var line in lines) Game.Do(line);
    }

    /// <summary>Lets the start's ads show, then forgets what was printed.</summary>
    protected static void Fresh()
    {
        Do("wait 0.1");
        Engine.log.Clear();
    }

    protected static int Count(string line) => Engine.log.Count(l => l == line);

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("WWW_ROOT", null);
        Assert.DoesNotContain(Engine.log, l => l.StartsWith("Error: "));
    }
}
