/*
 * Exercises the level list screen. It covers the coin display, the glow material shared by the
 * title and the reward button, and rewarded videos that pay 200 coins once per showing. It also
 * covers the cheat button, and a page strip that moves in 800-unit steps between its limits and
 * keeps its position when the list is reopened.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelListTests : Play
{
    [Fact]
    public void LevelListShowsCoinsGlowsAndPaysOneRewardPerShowing()
    {
        Start();
        string screen = Do("click PlayButton");
        Assert.Contains("Coins: \"0\"", screen);
        // The title and the reward button must share this exact material instance while the list
        // shows, and the title lets go of it after leaving.
        Material glow = SessionAssistant.main.chipMaterials[2];
        LevelList list = GameObject.FindObjectsOfType<LevelList>()[0];
        Image title = list.titleImage.GetComponent<Image>();
        Assert.Same(glow, title.material);
        Assert.Same(glow, list.rewardBttn.GetComponent<Image>().material);
        float pulse = glow.GetFloat("_Glow");
        // Within 0.2 s the _Glow value has changed, so the material is animated while the list is
        // on screen.
        Engine.Run(0.2f);
        Assert.NotEqual(pulse, glow.GetFloat("_Glow"));
        Do("click BackButton");
        Assert.NotSame(glow, title.material);
        // An ad shown while the list is closed pays nothing.
        Admob.Instance.ShowRewardedVideoAds();
        Assert.Contains("Coins: \"0\"", Do("click PlayButton"));
        // A reward pays 200 coins and hides the reward button for the rest of this showing.
        screen = Do("click RewardButton");
        Assert.Contains("Coins: \"200\"", screen);
        Assert.DoesNotContain("[RewardButton]", screen);
        // A second ad in the same showing pays nothing, and the database value stays at "200".
        Admob.Instance.ShowRewardedVideoAds();
        Assert.Equal("200", Database.Instance.GetString(Database.Key.COIN));
        Do("click BackButton");
        // Reopening the list brings the button back, and a second reward raises the coins to 400.
        Assert.Contains("[RewardButton]", Do("click PlayButton"));
        Assert.Contains("Coins: \"400\"", Do("click RewardButton"));
        // The cheat goes back to the main menu and sets completion flags that include both
        // Complete_1 and Complete_1000.
        Do("click CheatButton");
        Assert.Equal("MainMenu", UIServer.main.currentVisiblePage);
        Assert.Equal(1, GPrefs.GetInt("Complete_1"));
        Assert.Equal(1, GPrefs.GetInt("Complete_1000"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void PagesMove800WithinTheLimitsAndReopenWhereLeft()
    {
        Start();
        string screen = Do("click PlayButton");
        Transform strip = ChangeLevelSelectionPage.Instance.transform;
        // A button name followed by "\n" is enabled, while "(off)" marks a disabled one. At
        // position 0, only the right button is enabled.
        Assert.Contains("[LeftButton] (off)", screen);
        Assert.Contains("[RightButton]\n", screen);
        // The left arrow key does nothing at the left limit.
        Do("key LeftArrow");
        Assert.Equal(0f, strip.localPosition.x);
        screen = Do("click RightButton");
        Assert.Equal(-800f, strip.localPosition.x);
        Assert.Contains("[LeftButton]\n", screen);
        Assert.Contains("[RightButton] (off)", screen);
        // A leftward swipe at the right limit does not move the strip.
        Do("swipe 600 300 100 300");
        Assert.Equal(-800f, strip.localPosition.x);
        // A swipe that is mostly vertical is ignored.
        Do("swipe 100 300 300 700");
        Assert.Equal(-800f, strip.localPosition.x);
        // A rightward swipe moves the strip back by one page.
        Do("swipe 100 300 600 300");
        Assert.Equal(0f, strip.localPosition.x);
        Do("key RightArrow");
        Assert.Equal(-800f, strip.localPosition.x);
        Do("click BackButton");
        Assert.Equal("MainMenu", UIServer.main.currentVisiblePage);
        // Reopening the list keeps the strip at -800 and the right button disabled.
        screen = Do("click PlayButton");
        Assert.Equal(-800f, strip.localPosition.x);
        Assert.Contains("[RightButton] (off)", screen);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ReopenedListEnablesTheButtonsOfItsPage()
    {
        Start();
        Do("click PlayButton");
        // A right limit of -1600 allows the positions 0, -800 and -1600.
        ChangeLevelSelectionPage.Instance.rightLimit = -1600;
        Do("click RightButton");
        Do("click BackButton");
        string screen = Do("click PlayButton");
        // At -800, both arrows are enabled when the list reopens.
        Assert.Contains("[LeftButton]\n", screen);
        Assert.Contains("[RightButton]\n", screen);
        Do("click RightButton");
        Do("click BackButton");
        screen = Do("click PlayButton");
        Assert.Contains("[LeftButton]\n", screen);
        Assert.Contains("[RightButton] (off)", screen);
        Do("click LeftButton");
        Do("click LeftButton");
        Do("click BackButton");
        screen = Do("click PlayButton");
        // After two left clicks, the strip reopens at 0 with only the right arrow enabled.
        Assert.Contains("[LeftButton] (off)", screen);
        Assert.Contains("[RightButton]\n", screen);
        // With the right limit at 0, both arrows are disabled when the list reopens at 0.
        ChangeLevelSelectionPage.Instance.rightLimit = 0;
        Do("click BackButton");
        screen = Do("click PlayButton");
        Assert.Contains("[LeftButton] (off)", screen);
        Assert.Contains("[RightButton] (off)", screen);
    }
}
