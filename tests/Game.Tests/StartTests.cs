/*
 * Checks the preloader: its logo, its progress text and the hand-off to the main menu. With a
 * Korean locale, the preloader first requires acceptance of the terms, which needs both toggles.
 * That acceptance is stored, so the next start goes straight to the main menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void PreloaderShowsLogoAndProgressThenTheMainMenu()
    {
        Engine.LoadScene("Preloader");
        Assert.Contains("Logo: <Logo>", Program.Show());
        var progress = new List<string>();
        // The progress text changes frame by frame, so it is sampled over 60 frames. "Loading 0%"
        // must be among the samples, and the main menu must be showing by the end.
        for (int frame = 0; frame < 60; frame++)
        {
            Engine.Frame();
            progress.AddRange(GameObject.FindObjectsOfType<Text>().Where(t => t.name == "ProgressText").Select(t => t.text));
        }
        Assert.Contains("Loading 0%", progress);
        Assert.Equal("MainMenu", UIServer.main.currentVisiblePage);
        Assert.Contains("[PlayButton]", Program.Show());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void KoreanTermsNeedBothTogglesAndAcceptingIsRememberedNextStart()
    {
        // A Korean LANG keeps the start on the preloader, showing the terms.
        Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
        string screen = Start();
        Assert.Contains("== Preloader ==", screen);
        Assert.Contains("[AcceptButton] (off)", screen);
        // Accept is enabled only while both toggles are on. Turning the terms toggle off disables
        // it again.
        Assert.Contains("[AcceptButton] (off)", Do("click AgreeTerms"));
        Assert.Contains("[AcceptButton]\n", Do("click AgreePrivacy"));
        Assert.Contains("[AcceptButton] (off)", Do("click AgreeTerms"));
        Do("click AgreeTerms");
        Do("click AcceptButton");
        Engine.Run(2f);
        Assert.Contains("[PlayButton]", Program.Show());
        Assert.Equal("ko", Localization.languageCode);
        // Acceptance is stored in PlayerPrefs. The next start after a reset opens the main menu
        // without the terms and keeps Korean.
        Assert.Equal(1, PlayerPrefs.GetInt("TermsCondition"));
        Engine.Reset();
        screen = Start();
        Assert.Contains("== MainMenu ==", screen);
        Assert.DoesNotContain("AgreeTerms", screen);
        Assert.Empty(Engine.exceptions);
    }
}
