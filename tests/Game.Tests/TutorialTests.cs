/*
 * Checks the level 1 tutorial: which slot and swap direction it accepts before and after skipping,
 * how visited pages move it on, and that a half-done tutorial restarts while a finished one stays
 * off.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : Play
{
    /// <summary>
    /// Finds the chip whose parent slot has the given name, and First throws if none matches.
    /// </summary>
    static Chip ChipIn(string slot) { return Object.FindObjectsOfType<Chip>().First(c => c.transform.parent.name == slot); }

    /// <summary>
    /// Starts the game and opens level 1, returning the screen shown after the intro.
    /// </summary>
    static string FirstTutorialPage()
    {
        Start();
        Do("click PlayButton");
        Do("click Level1");
        Do("wait 1");
        return Do("click IntroNextButton");
    }

    [Fact]
    public void TheTutorialAcceptsOnlyItsSlotAndDirectionUntilSkipped()
    {
        string s = FirstTutorialPage();
        Assert.Contains("Hint: \"Swap the highlighted jewel to the left to make a line of three.\"", s);
        Assert.Contains("SkipText: \"Skip\"", s);
        TutorialPage t = TutorialPage.main;
        Assert.True(t.IsInteractableSlot(ChipIn("Slot_3_3")));
        Assert.False(t.IsInteractableSlot(ChipIn("Slot_2_3")));
        // Only a left move from Slot_3_3 is accepted until the tutorial is skipped.
        Assert.True(t.IsMovingRightDirection(Side.Left, "Slot_3_3"));
        Assert.False(t.IsMovingRightDirection(Side.Right, "Slot_3_3"));
        string skipped = Do("click SkipButton");
        Assert.DoesNotContain("SkipText", skipped);
        Assert.Contains("Hint", skipped);
        Assert.True(ControlAssistant.main.isSkipTutorial);
        // Skipping frees the direction but still limits which slot can be used.
        Assert.True(t.IsMovingRightDirection(Side.Right, "Slot_3_3"));
        Assert.False(t.IsInteractableSlot(ChipIn("Slot_2_3")));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void VisitedPagesMoveTheTutorialOnAndAHalfDoneTutorialRestarts()
    {
        FirstTutorialPage();
        TutorialPage t = TutorialPage.main;
        GameObject[] pages = t.info[0].turorialPages;
        // Hiding a page records it as visited.
        t.HideAllPage();
        Assert.Equal(new[] { "Level1Page1" }, t.GetAlreadyVisitedPage());
        t.ShowTutorialPage();
        Assert.True(pages[1].activeSelf && !pages[0].activeSelf);
        Assert.Equal(1, t.tutorialPageNumber);
        Assert.Contains("Hint: \"Well done!", Program.Show());
        t.HideAllPage();
        SessionAssistant.main.StartLevel(1);
        // Restarting after only one page clears the level's visited record, so page one shows
        // again.
        Assert.False(GPrefs.HasKey("VisitedLevel_1"));
        Do("wait 2");
        Assert.True(pages[0].activeSelf && t.TutorialPages.activeSelf);
        // Three hide-and-show rounds pass all three pages, after which the tutorial container
        // closes.
        for (int i = 0; i < 3; i++) { t.HideAllPage(); t.ShowTutorialPage(); }
        Assert.False(t.TutorialPages.activeSelf);
        SessionAssistant.main.StartLevel(1);
        // With all three pages visited, restarting the level keeps the tutorial off.
        Assert.Equal(3, t.GetAlreadyVisitedPage().Count);
        Assert.False(t.IsTutorialActive());
    }
}
