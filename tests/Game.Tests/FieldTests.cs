/*
 * Drives the match field through menu commands and the engine clock to check chip refilling,
 * special chip scheduling and background scaling. Each test starts from the preloader and then
 * reads state directly from scene objects and from singletons such as SessionAssistant.main and
 * SpecialChipGenerator.main. The assertions therefore depend on exactly how many frames or seconds
 * run between steps.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class FieldTests : Play
{
    /// <summary>
    /// Looks up a slot by its object name, such as "Slot_2_5". First throws if no slot has that
    /// name, which fails the test.
    /// </summary>
    static SlotForChip Slot(string name) { return UnityEngine.Object.FindObjectsOfType<SlotForChip>().First(s => s.name == name); }

    [Fact]
    public void GeneratorSlotsRefillEvery015sWhileGravityAllowsAndTutorialChipsFollowTheLayout()
    {
        Start();
        Do("click PlayButton");
        Do("click Level1");
        // The level file lists rows from the top down, so a slot at y = 5 reads rows[0]. For
        // example, a slot at x 2, y 5 expects rows[0][2] - '0' as its chip id.
        string[] rows = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources/Levels/Level1.txt"));
        foreach (SlotForChip s in UnityEngine.Object.FindObjectsOfType<SlotForChip>())
            Assert.Equal(rows[5 - s.GetComponent<Slot>().y][s.GetComponent<Slot>().x] - '0', s.chip.id);
        SlotForChip top = Slot("Slot_2_5"), bottom = Slot("Slot_2_0");
        // Both slots are emptied, and one frame later only the top slot has a chip, so refilling
        // starts from the top slot and not from the bottom one.
        top.chip = bottom.chip = null;
        Engine.Frame();
        Assert.True(top.chip && bottom.chip == null);
        // Emptying the top slot again is not refilled in the next frame. Only after 0.15 s does a
        // chip appear, which is the spacing between refills.
        top.chip = null;
        Engine.Frame();
        Assert.True(top.chip == null);
        Engine.Run(0.15f);
        Assert.True(top.chip);
        // With gravity set to 1, the top slot stays empty for half a second. Setting it back to 0
        // refills the slot within one frame.
        SessionAssistant.main.gravity = 1;
        top.chip = null;
        Engine.Run(0.5f);
        Assert.True(top.chip == null);
        SessionAssistant.main.gravity = 0;
        Engine.Frame();
        Assert.True(top.chip);
    }

    [Fact]
    public void SpecialChipsComeExactlyAtTheirRisingPointsInColoursWithStock()
    {
        Start();
        // Level 6 is started directly without going through the menus.
        SessionAssistant.main.StartLevel(6);
        SpecialChipGenerator g = SpecialChipGenerator.main;
        var points = g.specialChipGenerationValue;
        Assert.Equal(3, points.Count);
        // The generator plans three rising points. The first is at least 10, and each later point
        // is strictly higher than the one before.
        Assert.True(points[0] >= 10 && points[0] < points[1] && points[1] < points[2]);
        Func<string[]> specials = () => UnityEngine.Object.FindObjectsOfType<Chip>().Where(c => c.special != "").Select(c => c.special).ToArray();
        Assert.Equal(points.Count(p => p <= 34), specials().Length);
        SlotForChip top = Slot("Slot_1_5");
        // Each pass empties the top slot and runs 0.2 s until three chips after the last point.
        // Every pass checks that the number of specials matches the points passed so far. It also
        // checks that the new top chip is special exactly when the running total equals a point.
        while (g.totalChipCreated < points[2] + 3)
        {
            top.chip = null;
            Engine.Run(0.2f);
            Assert.Equal(points.Count(p => p <= g.totalChipCreated), specials().Length);
            Assert.Equal(top.chip.special != "", points.Contains(g.totalChipCreated));
        }
        // After all three points, the board holds exactly one special chip of each colour.
        Assert.Equal(new[] { "Blue", "Green", "Yellow" }, specials().OrderBy(c => c));
        Assert.False(g.canGenerateSpecialChip(FieldTarget.Special));
        // With chipCreationInterval set to 1 and six chips remaining, each of 50 random draws must
        // return six strictly increasing points that start at 10.
        g.chipCreationInterval = 1;
        for (int i = 0; i < 50; i++)
        {
            SessionAssistant.main.specialChipRemaining = 6;
            var p = g.GetSpecialChipGenerationPoint();
            Assert.True(p.Count == 6 && p[0] == 10 && p.Zip(p.Skip(1)).All(q => q.First < q.Second));
        }
        // Once the total sits on the last point and one chip remains, generation is still refused
        // for the Score target.
        SessionAssistant.main.specialChipRemaining = 1;
        g.totalChipCreated = g.specialChipGenerationValue[2];
        Assert.False(g.canGenerateSpecialChip(FieldTarget.Score));
        // With a green stock of 2, two draws return "Green" and the third returns "Null".
        g.specialGreenChip = 2;
        Assert.Equal(new[] { "Green", "Green", "Null" }, new[] { g.GetRandomSpecialChip(), g.GetRandomSpecialChip(), g.GetRandomSpecialChip() });
    }

    [Fact]
    public void TheBackgroundFollowsTheCameraSizeAndChangesEveryEightLevels()
    {
        Start();
        BackgroundScaler bg = BackgroundScaler.main;
        // An orthographic size of 10 gives a scale of 2 after one frame, and a size of 2 gives a
        // scale of 1.
        bg.targetCamera.orthographicSize = 10;
        Engine.Frame();
        Assert.Equal(Vector3.one * 2, bg.transform.localScale);
        bg.targetCamera.orthographicSize = 2;
        Engine.Frame();
        Assert.Equal(Vector3.one, bg.transform.localScale);
        // Level 9 selects Background2 and level 8 selects Background1, so the picture changes
        // between levels 8 and 9.
        bg.ChangeBG(9);
        Assert.Equal("Background2", bg.GetComponent<SpriteRenderer>().sprite.name);
        bg.ChangeBG(8);
        Assert.Equal("Background1", bg.GetComponent<SpriteRenderer>().sprite.name);
    }
}
