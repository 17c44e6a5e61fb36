/*
 * Runs the game from the Preloader scene under a Korean device locale and walks through the
 * loading, level select, tutorial, booster, lose, quit, help and sign-in pages, checking each
 * shown text in the screen dumps that Do and Program.Show return.
 */
using System;
using UnityEngine;
using Xunit;

public class TextTests : Play
{
    [Fact]
    public void PagesShowTheirTextsInTheDeviceLanguage()
    {
        // The locale is set before the Preloader loads so that the pages pick Korean.
        Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
        PlayerPrefs.SetInt("TermsCondition", 1);
        Engine.LoadScene("Preloader");
        // At 1.1 seconds loading is still under way, and one more second brings up the play
        // button.
        Engine.Run(1.1f);
        Assert.Contains("ProgressText: \"로딩 중 ", Program.Show());
        Engine.Run(1f);
        Assert.Contains("Title: \"레벨 선택\"", Do("click PlayButton"));
        Do("click Level1");
        Do("wait 3");
        string screen = Do("click IntroNextButton");
        Assert.Contains("Hint: \"표시된 보석을 왼쪽으로 바꿔 3개를 한 줄로 맞추세요.\"", screen);
        Assert.Contains("SkipText: \"건너뛰기\"", screen);
        Assert.Contains("Title: \"보석을 눌러 주변 보석과 함께 터뜨리세요\"", Do("click BombButton"));
        Do("click BoosterBombCancelButton");
        // The lose popup is opened directly rather than by failing the level.
        UIServer.main.ShowPage("LosePopUp");
        screen = Do("wait 0.5");
        Assert.Contains("Failed: \"레벨 실패\"", screen);
        Assert.Contains("MenuText: \"메뉴\"", screen);
        Do("click LoseMenuButton");
        screen = Do("key Escape");
        Assert.Contains("QuitText: \"게임을 종료하시겠습니까?\"", screen);
        Assert.Contains("MoreGamesText: \"다른 게임\"", screen);
        Do("click NoButton");
        Do("click SettingsButton");
        Assert.Contains("HelpText1: \"도움말\"", Do("click HelpButton"));
        Do("key Escape");
        Assert.Contains("LoadingText: \"로딩 중...\"", Do("click SignInButton"));
        // Going offline while sign-in is loading makes it fail with an alert.
        Do("offline");
        screen = Do("wait 1");
        Assert.Contains("AlertText: \"로그인에 실패했습니다. 다시 시도하세요.\"", screen);
        Assert.Contains("OkText: \"확인\"", screen);
        Assert.Empty(Engine.exceptions);
    }
}
