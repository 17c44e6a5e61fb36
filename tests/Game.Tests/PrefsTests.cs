/*
 * Checks the stores that persist game data. Lives are capped at five, and booster balances add up.
 * Prefs and database values survive an engine reset under a German culture. It also covers the
 * file helper object and the debug log's switches between the console and a file.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class PrefsTests : Play
{
    [Fact]
    public void LivesAreCappedAtFiveAndBoosterBalancesAdd()
    {
        Start();
        // Adding lives with no amount is expected to leave 5.
        BoosterStore.AddLives("Lives");
        Assert.Equal(5, GPrefs.GetInt("Lives"));
        // Starting from 1, adding 2 gives 3, and adding 3 more is capped at 5.
        BoosterStore.SetLivesBalance("Lives", 1);
        BoosterStore.AddLives("Lives", 2);
        Assert.Equal(3, BoosterStore.GetLivesBalance("Lives"));
        BoosterStore.AddLives("Lives", 3);
        Assert.Equal(5, BoosterStore.GetLivesBalance("Lives"));
        // SetItemBalance adds to the existing balance, so 2 plus 3 gives 5, and a call without an
        // amount leaves 5.
        BoosterStore.SetItemBalance("Free Moves", 2);
        BoosterStore.SetItemBalance("Free Moves", 3);
        BoosterStore.SetItemBalance("Free Moves");
        Assert.Equal(5, BoosterStore.GetItemBalance("Free Moves"));
        BoosterStore.TakeItem("Free Moves", 1);
        Assert.Equal(4, BoosterStore.GetItemBalance("Free Moves"));
    }

    [Fact]
    public void PrefsAndDatabaseValuesSurviveARestartInAnyCulture()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // The German culture uses a comma as the decimal separator, so the float 0.25 must still
        // read back exactly after the reload.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Start();
            Do("click PlayButton");
            Do("click RewardButton");
            GPrefs.SetFloat("Volume", 0.25f);
            // The string contains angle brackets and an ampersand, which must survive storage
            // unchanged.
            GPrefs.SetString("Name", "<Kim & Lee>");
            Engine.Reset();
            GPrefs.Load();
            Start();
            Assert.Contains("Coins: \"200\"", Do("click PlayButton"));
            Assert.Equal("200", Database.Instance.GetString(Database.Key.COIN));
            Assert.Equal(0.25f, GPrefs.GetFloat("Volume"));
            Assert.Equal("<Kim & Lee>", GPrefs.GetString("Name"));
            // A reward alone does not create the AD_SHOW key.
            Assert.False(Database.Instance.HasKey(Database.Key.AD_SHOW));
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void TheFileHelperWritesAppendsCopiesAndDeletes()
    {
        // The file lives in this test's own data folder.
        string dir = Application.persistentDataPath, file = dir + "/f.txt";
        IO io = IO.Create();
        io.Write("a", file);
        io.Append("b", file);
        Assert.Equal("ab", io.Read(file));
        bool copied = false;
        // The completion callback has run by the time CopyDir returns.
        io.OnCopyComplete = () => copied = true;
        io.CopyDir(dir, dir + "/copy");
        Assert.True(copied);
        Assert.Equal("ab"u8.ToArray(), io.ReadByte(dir + "/copy/f.txt"));
        io.Delete(file);
        Assert.False(io.Exists(file));
        // Closing the helper removes its object once a frame has passed.
        io.Close();
        Engine.Frame();
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<IO>());
    }

    [Fact]
    public void TheDebugLogGoesToTheConsoleOrAppendsToItsFileOnlyWhenOn()
    {
        try
        {
            // Nothing is written while debug is off.
            GLog.Log("off");
            GLog.debug = true;
            GLog.Log("on console");
            // With console off, messages are appended to the log file in the data folder in order,
            // and console messages never reach it.
            GLog.console = false;
            GLog.Log("first");
            GLog.Log("second");
        }
        finally { GLog.debug = false; GLog.console = true; }
        Assert.DoesNotContain("off", log.ToString());
        Assert.Contains("on console", log.ToString());
        string file = File.ReadAllText(Application.persistentDataPath + "/HuntingAotearoaGLog.log");
        Assert.True(file.IndexOf("first") >= 0 && file.IndexOf("first") < file.IndexOf("second"));
        Assert.DoesNotContain("on console", file);
    }
}
