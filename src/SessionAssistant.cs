using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the values of the level being played, starts levels and hands out the daily bonus.
/// </summary>
public class SessionAssistant : MonoBehaviour
{
    public static SessionAssistant main;

    public int score;
    public int targetCount;
    public int jellyTargetCount;
    public int gravity;
    public int specialChipRemaining;
    public bool isMoving;
    public bool isScrolling;
    public bool showQuitPopUp;
    public bool winPageNotShow;
    public bool blockTargetChange;
    public bool jellyTargetChange;

    [Header("Daily Bonus")]
    public GameObject dailyBonus;
    public string dailyBonusType;
    public string bonusText;
    public int differentboosterCount;

    [Header("Level List")]
    public Text levelListCoinText;
    public GameObject rewardBttn;
    public Material[] chipMaterials;

    void Awake()
    {
        main = this;
    }

    /// <summary>
    /// Once a calendar day, one booster of a random type is given 1 to 3 times over.
    /// </summary>
    void Start()
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (GPrefs.GetString("DailyBonusDate") == today)
            return;
        GPrefs.SetString("DailyBonusDate", today);
        string[] types = { "Free Cut", "Free Switch", "Free Bomb" };
        dailyBonusType = types[UnityEngine.Random.Range(0, types.Length)];
        differentboosterCount = UnityEngine.Random.Range(1, 4);
        BoosterStore.SetItemBalance(dailyBonusType, differentboosterCount);
        bonusText = "You got " + differentboosterCount + " " + dailyBonusType + "!";
        dailyBonus.SetActive(true);
    }

    /// <summary>
    /// gravity counts what holds the chips in place; new chips fall only while nothing does.
    /// </summary>
    public bool CanIGravity()
    {
        return gravity <= 0;
    }

    public void SetRewardBttn()
    {
        rewardBttn.SetActive(true);
    }

    public void StartLevel(int level)
    {
        LevelProfile.main = LevelProfile.Load(level);
        score = 0;
        gravity = 0;
        blockTargetChange = false;
        jellyTargetChange = false;
        showQuitPopUp = true;
        winPageNotShow = false;
        ControlAssistant.main.isSkipTutorial = false;

        SpecialChipGenerator generator = SpecialChipGenerator.main;
        specialChipRemaining = LevelProfile.main.blueSpecial + LevelProfile.main.greenSpecial + LevelProfile.main.yellowSpecial;
        generator.specialBlueChip = LevelProfile.main.blueSpecial;
        generator.specialGreenChip = LevelProfile.main.greenSpecial;
        generator.specialYellowChip = LevelProfile.main.yellowSpecial;
        generator.totalSpecialChip = specialChipRemaining;
        generator.totalChipCreated = 0;
        generator.destroyedBlueChip = 0;
        generator.destroyedGreenChip = 0;
        generator.destroyedYellowChip = 0;
        // The special chips are spread over about one field's worth of chips.
        generator.chipCreationInterval = LevelProfile.main.width * LevelProfile.main.height / Math.Max(1, specialChipRemaining);
        generator.specialChipGenerationValue = generator.GetSpecialChipGenerationPoint();

        BackgroundScaler.main.ChangeBG(level);
        TutorialLevel.main.LoadTutorialLevel(level);
        FieldAssistant.main.CreateField();
        // Counted now, so the objective reads them before TargetBlock and TargetJelly first update.
        targetCount = FindObjectsOfType<Block>().Length;
        jellyTargetCount = FindObjectsOfType<Jelly>().Length;

        UIServer.main.ShowPage("Field");
        Introduction.main.introInLevel = false;
        Introduction.main.ShowIntroduction();
        ObjectiveController.main.ShowObjective();
    }

    public void RestartLevel()
    {
        StartLevel(LevelProfile.main.level);
    }
}
