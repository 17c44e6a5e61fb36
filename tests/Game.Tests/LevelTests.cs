/*
 * Opens levels from the level list and checks the field layout each target type builds. This
 * covers target marks, move or time icons, score bar notches, bins and counters. It also checks
 * the timed objective popup and the tutorial that follows it, and the objective sentence for each
 * target type.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void ALevelOpensTheFieldWithItsTargetMarksScoreBarBinsAndCounters()
    {
        Start();
        Do("click PlayButton");
        string s = Do("click Level6");
        // Level 6 is a bin target played with moves, and each of the three colour bins needs one
        // chip.
        foreach (string part in new[] { "TargetBin:", "MovesIcon", "BlueBinCount: \"0/1\"", "GreenBinCount: \"0/1\"", "YellowBinCount: \"0/1\"", "NewGemText: \"New GamePlay\"", "GemImage: <SpecialGem>" })
            Assert.Contains(part, s);
        Assert.DoesNotContain("TimeIcon", s);
        Assert.DoesNotContain("JellyCounter", s);
        // The score bar notches sit at x 150, 270 and 390.
        Assert.Equal(new[] { 150f, 270f, 390f }, Object.FindObjectsOfType<ScoreBarNotch>().Select(n => ((RectTransform)n.transform).anchoredPosition.x));
        SpecialBinUIController bins = SpecialBinUIController.main;
        Assert.Equal(new[] { -387f, -164f, 63f }, new[] { bins.blueBin, bins.greenBin, bins.yellowBin }.Select(b => ((RectTransform)b.transform).anchoredPosition.x));
        Assert.Equal("Background1", BackgroundScaler.main.GetComponent<SpriteRenderer>().sprite.name);
        // Opening Level6 sets the highest level counter to 7.
        Assert.Equal(7, GPrefs.GetInt("HighestLevelCounter"));
        // Pausing stops time, and leaving through the pause menu restores the time scale to 1.
        Do("click PauseButton");
        Assert.Equal(0f, Time.timeScale);
        Do("click PauseMenuButton");
        Assert.Equal(1f, Time.timeScale);
        Do("click PlayButton");
        s = Do("click Level5");
        foreach (string part in new[] { "TargetJelly:", "JellyCount: \"0/8\"", "JellyCounter: \"8\"", "TimeIcon", "GemImage: <JellyGem>" })
            Assert.Contains(part, s);
        Assert.DoesNotContain("MovesIcon", s);
        Assert.DoesNotContain("BlueBin", s);
        // The frame lets the destroy take effect before JellyCounter runs. Within 0.5 s, the
        // display shows 1 of 8 removed and 7 left.
        Object.Destroy(Object.FindObjectsOfType<Jelly>()[0].gameObject);
        Engine.Frame();
        TargetJelly.Instance.JellyCounter();
        Assert.Contains("JellyCount: \"1/8\"", s = Do("wait 0.5"));
        Assert.Contains("JellyCounter: \"7\"", s);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheObjectiveShowsThenHidesAfterItsClipsAndTheTutorialFollows()
    {
        Start();
        Do("click PlayButton");
        Assert.Contains("ObjectiveText: \"Reach 3000 in 25 moves\"", Do("click Level3"));
        // The objective is still shown at 0.5 s and has gone by 1 s.
        Assert.Contains("ObjectiveText", Do("wait 0.5"));
        string s = Do("wait 0.5");
        Assert.DoesNotContain("ObjectiveText", s);
        Assert.False(ObjectiveController.main.isActivated);
        // After the objective hides, the first tutorial page of info[2] is active and a hand is
        // shown.
        Assert.True(TutorialPage.main.info[2].turorialPages[0].activeSelf);
        Assert.Contains("Hand:", s);
    }

    [Fact]
    public void TheObjectiveSentenceFitsEachTarget()
    {
        Start();
        var sentences = new[] { (1, "Reach 2000 in 20 moves"), (4, "Remove 4 blocks in 25 moves"), (5, "Remove 8 jewel cases in 30 moves"), (6, "Collect all Crown and Treasure Box and Goblet in 30 moves") };
        // Each level is started directly and its objective is read at once. The two-second wait
        // lets the objective clear before the next level starts.
        foreach (var (level, sentence) in sentences)
        {
            SessionAssistant.main.StartLevel(level);
            Assert.Contains("ObjectiveText: \"" + sentence + "\"", Program.Show());
            Do("wait 2");
        }
    }
}
