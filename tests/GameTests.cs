/*
 * Runs the program's entry point with a level and a language, captures what it writes to the
 * console, and checks the loading screen's lines, the loaded scene and the level copy. The tests
 * share static state: Application's scene and object lists, Screen, Time and the redirected
 * Console.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    static string Run(string level, string language)
    {
        System.IO.StringWriter output = new();
        System.Console.SetOut(output);
        // Program.cs's top-level statements form the assembly's static entry point, so a null
        // target and one string array run them with these two arguments.
        typeof(DataManager).Assembly.EntryPoint.Invoke(null, new object[] { new[] { level, language } });
        return output.ToString();
    }

    [Fact]
    public void BootLoadsTheLevelThroughTheLoadingScreen()
    {
        Screen.sleepTimeout = 0;
        Time.timeScale = 0f;
        string output = Run("2", "1");
        Assert.Matches(@"labelInfo: (Touche pour sauter|Cherche la sortie)\.", output);
        // The pattern requires a two-digit progress reading from 10 to 79 before the final 100 %.
        Assert.Matches(@"labelLoading: Chargement\.\.\. [1-7]\d %", output);
        Assert.Contains("labelLoading: Chargement... 100 %\nGameScene Level 2\n", output);
        Assert.Contains("Level 2(Clone)", output);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LanguageWithOtherTipCountKeepsTheInspectorTips()
    {
        string output = Run("1", "2");
        Assert.Contains("labelLoading: Cargando...", output);
        Assert.Matches(@"labelInfo: (Tap to jump|Find the stars)\.", output);
    }

    [Fact]
    public void LoadGameUsesTheDataManagerTaggedInTheScene()
    {
        DataManager tagged = new GameObject("Tagged").AddComponent<DataManager>();
        tagged.gameObject.tag = "DataManager";
        tagged.currentlevel = 2;
        LoadGame game = new GameObject("LoadGame").AddComponent<LoadGame>();
        game.DataManagerPrefab = new GameObject("Made").AddComponent<DataManager>().gameObject;
        game.LevelPrefab = new[] { new GameObject("Level 1"), new GameObject("Level 2") };
        Application.levels["Test"] = () => new[] { tagged.gameObject, game.gameObject };
        Application.LoadLevel("Test");
        // The builder returns two objects, so the instantiated level is appended third. Its name
        // shows that the tagged manager's currentlevel of 2 was used, not the 0 of "Made".
        Assert.Equal("Level 2(Clone)", Application.objects[2].name);
    }
}
