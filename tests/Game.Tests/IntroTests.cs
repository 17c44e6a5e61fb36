/*
 * Checks that each introduction page shows only once. One page appears before the level and
 * another after a short wait inside it. The pages are keyed by the highest level reached rather
 * than the level being played.
 */
using Xunit;

public class IntroTests : Play
{
    [Fact]
    public void IntroductionsShowBeforeAndInTheLevelOnlyOnce()
    {
        Start();
        Do("click PlayButton");
        Assert.Contains("IntroPage1", Do("click Level1"));
        Assert.DoesNotContain("IntroPage1", Do("click IntroNextButton"));
        // The in-level page appears after a one-second wait, and the hint stays hidden until that
        // page is dismissed.
        string s = Do("wait 1");
        Assert.Contains("IntroPage2", s);
        Assert.DoesNotContain("Hint", s);
        Assert.Contains("Hint", Do("click IntroNextButton"));
        // Level1 was played, yet the recorded keys end in 2.
        Assert.Equal(new[] { "BeforeLevel_2", "InLevel_2" }, Introduction.main.GetAlreadyVisitedPage());
        // Restarting the level shows neither page again, because both keys are already stored.
        SessionAssistant.main.StartLevel(1);
        Assert.DoesNotContain("IntroPage", Do("wait 2"));
        Assert.Empty(UnityEngine.Engine.exceptions);
    }

    [Fact]
    public void IntroductionsAreKeyedByTheHighestLevelReachedNotTheLevelPlayed()
    {
        Start();
        // With the highest level set to 3 before the menus, Level1 shows no before-level page and
        // shows only the in-level page for 3. The counter is not raised.
        GPrefs.SetInt("HighestLevelCounter", 3);
        Do("click PlayButton");
        Assert.DoesNotContain("IntroPage", Do("click Level1"));
        Assert.Contains("IntroPage3", Do("wait 1"));
        Do("click IntroNextButton");
        Assert.Equal(new[] { "InLevel_3" }, Introduction.main.GetAlreadyVisitedPage());
        Assert.Equal(3, GPrefs.GetInt("HighestLevelCounter"));
    }
}
