// The engine's part: builds the two scenes in code, as the scene files would, with blank placeholder art.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Both the main menu's and the quit pop-up's more-games handlers receive this value.
    /// </summary>
    public const string MoreGamesUrl = "https://example.com/more-games";

    /// <summary>
    /// Program calls this before loading any scene, since Engine.LoadScene finds the builder by the
    /// name registered here.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Preloader", BuildPreloader);
        Engine.RegisterScene("Gameplay", BuildGameplay);
    }

    /// <summary>
    /// SetParent with false keeps the new object's local transform as-is under its parent; a null
    /// parent leaves it a root object.
    /// </summary>
    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent, false);
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, Transform parent, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// The sprite covers the whole one-by-one texture, with its pivot at the bottom-left corner
    /// (Vector2.zero).
    /// </summary>
    static Sprite Blank(string name)
    {
        var texture = new Texture2D(1, 1) { name = name };
        return Sprite.Create(texture, new Rect(0, 0, 1, 1), Vector2.zero);
    }

    static Text Label(string name, Transform parent) { return Add<Text>(name, parent); }

    static Image Picture(string name, Transform parent, bool active = true)
    {
        Image image = Add<Image>(name, parent, active);
        image.sprite = Blank(name);
        return image;
    }

    /// <summary>
    /// Picture appends a new child to parent, so the last child is that object, and the Button
    /// joins its Image there; callers that need the object use the returned Button's gameObject.
    /// </summary>
    static Button Press(string name, Transform parent, UnityAction onClick)
    {
        Picture(name, parent);
        Button button = parent.GetChild(parent.childCount - 1).gameObject.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// An existing Animation is reused, so adding clips to an object that already has one adds to
    /// the same component.
    /// </summary>
    static Animation Clips(GameObject g, params string[] names)
    {
        Animation animation = g.GetComponent<Animation>() ?? g.AddComponent<Animation>();
        foreach (string name in names) animation.AddClip(name, 0.3f);
        return animation;
    }

    /// <summary>
    /// Only the logo starts visible: the loading background with its progress text, and the terms
    /// panel with both toggles and the accept button, sit under inactive objects, and the accept
    /// button is also set non-interactable.
    /// </summary>
    static void BuildPreloader()
    {
        GameObject root = new GameObject("Preloader");
        Preloader preloader = root.AddComponent<Preloader>();
        root.AddComponent<Localization>();
        preloader.logoBackground = Picture("Logo", root.transform).gameObject;
        preloader.loadingBackground = Picture("LoadingBackground", root.transform, false).gameObject;
        preloader.progressText = Label("ProgressText", preloader.loadingBackground.transform).gameObject;
        preloader.termsCondition = Obj("TermsPanel", root.transform, false);
        preloader.checkBox1 = Add<Toggle>("AgreeTerms", preloader.termsCondition.transform).gameObject;
        preloader.checkBox2 = Add<Toggle>("AgreePrivacy", preloader.termsCondition.transform).gameObject;
        preloader.terms_Condition_Bttn = Press("AcceptButton", preloader.termsCondition.transform, preloader.TermsCondition_BttnClick);
        preloader.terms_Condition_Bttn.interactable = false;
    }

    static void BuildGameplay()
    {
        // A null parent makes the camera a root object of the scene, like the managers and field
        // objects that follow.
        Camera camera = Add<Camera>("Main Camera", null);
        Add<GooglePlayServiceInitialize>("GooglePlayGames", null);

        GameObject managers = new GameObject("Managers");
        managers.AddComponent<Database>();
        SessionAssistant session = managers.AddComponent<SessionAssistant>();
        // Order matters: ChangeSpriteGlow writes _Glow on chipMaterials[2], so the Glow material
        // must stay third.
        session.chipMaterials = new[] { new Material("Default"), new Material("Chip"), new Material("Glow") };
        ControlAssistant control = managers.AddComponent<ControlAssistant>();
        managers.AddComponent<ButtonAudio>();
        managers.AddComponent<ChangeSpriteGlow>();
        ReadWriteGameData saves = managers.AddComponent<ReadWriteGameData>();
        Achievement achievement = managers.AddComponent<Achievement>();
        Leaderboard leaderboard = managers.AddComponent<Leaderboard>();
        // Levels 1 to 3 here match the three tutorial lessons built further down.
        managers.AddComponent<TutorialLevel>().tutorialLevels = new List<int> { 1, 2, 3 };
        managers.AddComponent<SpecialChipGenerator>().specialChipCreationMinLimit = 10;
        ScoreCalculation scoreCalculation = managers.AddComponent<ScoreCalculation>();
        HardwareButton hardware = managers.AddComponent<HardwareButton>();
        // Each name listed across these three arrays matches a page name given to Page below, so
        // renaming a page means renaming it here as well.
        hardware.popUpForQuit = new[] { "MainMenu" };
        hardware.popUpForPrevious = new[] { "Store", "HelpPage", "Quit", "Pause", "BoosterBomb", "BoosterCut", "BoosterSwitch" };
        hardware.popUpForSpecific = new[] { "LevelList", "SettingsPanel", "Field" };
        TutorialPage tutorial = managers.AddComponent<TutorialPage>();
        Introduction introduction = managers.AddComponent<Introduction>();
        // FieldAssistant fills this object with Slot_x_y children when a field is created; the
        // tutorial lessons below refer to those names.
        Add<FieldAssistant>("FieldArea", null);

        BackgroundScaler background = Add<BackgroundScaler>("Background", null);
        background.targetCamera = camera;
        background.backgrounds = new List<Sprite> { Blank("Background1"), Blank("Background2") };

        GameObject canvas = new GameObject("Canvas");
        UIServer server = canvas.AddComponent<UIServer>();
        CanvasScaler scaler = canvas.AddComponent<CanvasScaler>();
        // The same scaler is handed to the level pages' ChangeLevelSelectionPage further down.
        scaler.referenceResolution = new Vector2(720, 1280);
        Transform ui = canvas.transform;

        // Main menu, with the daily bonus over it.
        Transform menu = Page("MainMenu", ui);
        // The button handlers below are method groups bound to this instance, so it is added
        // before the buttons that call it.
        MenuUIPage menuPage = menu.gameObject.AddComponent<MenuUIPage>();
        Press("PlayButton", menu, menuPage.PlayButton);
        Press("SettingsButton", menu, menuPage.SettingsButton);
        menuPage.ringGameobj = Picture("Ring", menu).gameObject;
        // The Animator goes on the MenuButton object itself, which also carries its Image and
        // Button.
        menuPage.menuButtonAnimator = Press("MenuButton", menu, menuPage.MenuButtonClicked).gameObject.AddComponent<Animator>();
        // The four buttons created under this container follow its active state.
        menuPage.buttonGameobj = Obj("MenuButtons", menu);
        Press("ShopButton", menuPage.buttonGameobj.transform, menuPage.ShopButton);
        Press("LeaderboardButton", menuPage.buttonGameobj.transform, menuPage.LeaderBoardButton);
        Press("AchievementButton", menuPage.buttonGameobj.transform, menuPage.AchievementButton);
        // A lambda passes the URL, which a UnityAction cannot carry by itself.
        Press("MoreGamesButton", menuPage.buttonGameobj.transform, () => menuPage.MoreGamesButton(MoreGamesUrl));
        // The bonus pop-up starts inactive under the menu, and the session keeps its object in
        // dailyBonus.
        DailyBounus bonus = Add<DailyBounus>("DailyBounus", menu, false);
        session.dailyBonus = bonus.gameObject;
        bonus.boosters = new[] { Blank("FreeCut"), Blank("FreeSwitch"), Blank("FreeBomb") };
        bonus.boosterImage = Picture("BoosterImage", bonus.transform).gameObject;
        bonus.boosterCount = Label("BoosterCount", bonus.transform);
        bonus.bonusText = Label("BonusText", bonus.transform);
        Press("BonusOkButton", bonus.transform, bonus.OkBttnClick);

        // Level list: the strip of level pages moves 800 a page.
        Transform list = Page("LevelList", ui);
        list.gameObject.AddComponent<Localization>();
        LevelList levelList = list.gameObject.AddComponent<LevelList>();
        levelList.allTextElements = new[] { Label("Title", list) };
        levelList.titleImage = Picture("TitleImage", list).gameObject;
        levelList.coinText = session.levelListCoinText = Label("Coins", list);
        levelList.rewardedButton = Press("RewardButton", list, levelList.OnRewardBttnClick);
        // The same reward button object is stored on both the level list and the session.
        levelList.rewardBttn = session.rewardBttn = levelList.rewardedButton.gameObject;
        Press("CheatButton", list, levelList.CheatButton);
        // This full-screen picture takes a rect of 720 by 1280, the canvas reference resolution.
        Image swipeArea = Picture("Image", list);
        ((RectTransform)swipeArea.transform).rect = new Rect(0, 0, 720, 1280);
        GameObject strip = Obj("LevelPages", list);
        strip.AddComponent<ScrollPanel>();
        ChangeLevelSelectionPage pages = strip.AddComponent<ChangeLevelSelectionPage>();
        pages.canvasScaler = scaler;
        pages.speed = 4000;
        pages.rightLimit = -800;
        // Each button's lambda captures its own level value, so Level3 starts level 3; the buttons
        // sit under the strip, so they move with it.
        levelList.buttons = Enumerable.Range(1, 6).Select(level => Press("Level" + level, strip.transform, () => SessionAssistant.main.StartLevel(level))).ToArray();
        pages.leftBttn = Press("LeftButton", list, pages.OnLeftBttnClick);
        pages.rightBttn = Press("RightButton", list, pages.OnRightBttnClick);
        pages.backBttn = Press("BackButton", list, pages.BackBttnClick);

        // Settings, help with its instruction pages, store.
        Transform settings = Page("SettingsPanel", ui);
        // The lambda reads GooglePlayServiceInitialize.Instance at click time, not while the scene
        // is built.
        Press("SignInButton", settings, () => GooglePlayServiceInitialize.Instance.SignInButtonClick());
        Press("SaveButton", settings, saves.SaveBttnClick);
        Press("LoadButton", settings, saves.LoadBttnClick);
        // Help and back navigate by page name through the UIServer built above.
        Press("HelpButton", settings, () => server.ShowPage("HelpPage"));
        Press("SettingsBackButton", settings, () => server.ShowPage("MainMenu"));
        Transform help = Page("HelpPage", ui);
        help.gameObject.AddComponent<Localization>();
        HelpPage helpPage = help.gameObject.AddComponent<HelpPage>();
        // The ScrollRect sits on the help page object itself.
        helpPage.helpPage = help.gameObject.AddComponent<ScrollRect>();
        // Twenty-two labels, HelpText1 to HelpText22, fill allTextElements in order.
        helpPage.allTextElements = Enumerable.Range(1, 22).Select(i => Label("HelpText" + i, help)).ToArray();
        Press("HelpBackButton", help, helpPage.BackButton);
        Instruction instruction = Add<Instruction>("Instructions", help);
        // The container and its three pages all carry the Instruction tag.
        instruction.tag = "Instruction";
        for (int i = 1; i <= 3; i++) Picture("InstructionPage" + i, instruction.transform).gameObject.tag = "Instruction";
        // Created after the pages, the Next button is the fourth child, so the pages stay children
        // 0 to 2.
        Press("NextInstructionButton", instruction.transform, instruction.ShowNextIntructionPage);
        Transform store = Page("Store", ui);
        // Back from the store returns to whichever page came before, not a fixed one.
        Press("StoreBackButton", store, server.ShowPreviousPage);

        // The field: target, marks, score bar, bins, counters, objective, tutorial and intro.
        Transform field = Page("Field", ui);
        ObjectiveController objectiveController = field.gameObject.AddComponent<ObjectiveController>();
        Add<JellyEffect>("JellyEffect", field);
        Add<CurrentLevelHighlight>("CurrentLevelHighlight", field);
        TargetController target = Add<TargetController>("Target", field);
        target.targetText = Label("TargetText", target.transform);
        target.targetScore = Picture("TargetScore", target.transform).gameObject;
        target.targetBin = Picture("TargetBin", target.transform).gameObject;
        // TargetBlock shares the TargetBlock picture's object, and its count label is that
        // object's child.
        TargetBlock targetBlock = Picture("TargetBlock", target.transform).gameObject.AddComponent<TargetBlock>();
        targetBlock.blockText = Label("BlockCount", targetBlock.transform);
        target.targetBlock = targetBlock.gameObject;
        TargetJelly targetJelly = Picture("TargetJelly", target.transform).gameObject.AddComponent<TargetJelly>();
        targetJelly.jellyText = Label("JellyCount", targetJelly.transform);
        target.targetJelly = targetJelly.gameObject;
        // The mark just added is the field's last child, so GetChild(childCount - 1) makes the
        // icon its child; the same pattern nests the jelly counter, bins and tutorial
        // localization.
        Add<LimitationMask>("MovesMark", field).visibleMask = new[] { Limitation.Moves };
        Picture("MovesIcon", field.GetChild(field.childCount - 1));
        Add<LimitationMask>("TimeMark", field).visibleMask = new[] { Limitation.Time };
        Picture("TimeIcon", field.GetChild(field.childCount - 1));
        Add<ModeMask>("JellyMode", field).visibleMask = new[] { FieldTarget.Jelly };
        Add<JellyCounter>("JellyCounter", field.GetChild(field.childCount - 1));
        GameObject scoreBar = Obj("ScoreBar", field);
        scoreBar.AddComponent<ScoreBar>();
        ((RectTransform)scoreBar.transform).rect = new Rect(0, 0, 400, 20);
        foreach (StarType star in new[] { StarType.First, StarType.Second, StarType.Third })
        {
            // Names come from the enum, giving FirstStarNotch, SecondStarNotch and ThirdStarNotch.
            Image notch = Picture(star + "StarNotch", scoreBar.transform);
            ((RectTransform)notch.transform).rect = new Rect(0, 0, 20, 20);
            notch.gameObject.AddComponent<ScoreBarNotch>().star = star;
        }
        Add<ModeMask>("SpecialMode", field).visibleMask = new[] { FieldTarget.Special };
        SpecialBinUIController bins = Add<SpecialBinUIController>("SpecialBins", field.GetChild(field.childCount - 1));
        bins.blueBin = Picture("BlueBin", bins.transform);
        bins.greenBin = Picture("GreenBin", bins.transform);
        bins.yellowBin = Picture("YellowBin", bins.transform);
        bins.alBins = new List<Image> { bins.blueBin, bins.greenBin, bins.yellowBin };
        // Each count label is named from its bin, such as BlueBinCount, and sits inside it.
        foreach (Image bin in bins.alBins) Label(bin.name + "Count", bin.transform);
        GemsIntroduction gems = Add<GemsIntroduction>("GemsIntroduction", field);
        // The three lists are built in matching order: level 4 with Block and BlockGem, level 5
        // with Jelly and JellyGem, level 6 with SpecialChip and SpecialGem.
        gems.levelNumbers = new List<int> { 4, 5, 6 };
        gems.gemsType = new List<string> { "Block", "Jelly", "SpecialChip" };
        gems.gemsSprite = new List<Sprite> { Blank("BlockGem"), Blank("JellyGem"), Blank("SpecialGem") };
        gems.introductionText = Label("NewGemText", gems.transform);
        gems.gemsImage = Picture("GemImage", gems.transform);
        // These buttons show pages by name when clicked, so the Pause and booster pages can be
        // built later in this method.
        Press("PauseButton", field, () => server.ShowPage("Pause"));
        Press("BombButton", field, () => server.ShowPage("BoosterBomb"));
        Press("CutButton", field, () => server.ShowPage("BoosterCut"));
        Press("SwitchButton", field, () => server.ShowPage("BoosterSwitch"));
        scoreCalculation.tooltip = Picture("SpecialBinTooltip", field, false).gameObject;

        // The objective page is a plain object rather than a Page, so it starts active and carries
        // its own ShowObjective and HideObjective clips instead of Show and Hide.
        GameObject objectivePage = Obj("Objective", field);
        objectiveController.objectivePage = objectivePage;
        Clips(objectivePage, "ShowObjective", "HideObjective");
        objectivePage.AddComponent<Localization>();
        Objective objective = objectivePage.AddComponent<Objective>();
        objective.binList = new List<Sprite> { Blank("Bin1") };
        objective.binImage = Picture("BinImage", objectivePage.transform);
        objective.objectiveText = Label("ObjectiveText", objectivePage.transform);

        // Tutorial pages of levels 1 to 3; each names the slot and direction of its swap.
        tutorial.TutorialPages = Obj("TutorialPages", field);
        var tutorialTexts = new List<Text>();
        // Each lesson is a level, a slot name in FieldAssistant's Slot_x_y form, and a side.
        var lessons = new[] { (1, "Slot_3_3", Side.Left), (2, "Slot_2_2", Side.Top), (3, "Slot_2_2", Side.Right) };
        // tutorialTexts fills as a side effect while ToArray runs this Select, so it is complete
        // before the TutorialLocalization below reads it.
        tutorial.info = lessons.Select(lesson => new TutorialPage.TutorialInfo
        {
            levelNumber = lesson.Item1,
            turorialPages = Enumerable.Range(1, lesson.Item1 < 3 ? 3 : 1).Select(n =>
            {
                GameObject page = Obj("Level" + lesson.Item1 + "Page" + n, tutorial.TutorialPages.transform);
                page.AddComponent<TutorialControllerPage>().enableDisableGameobj = Picture("Hand", page.transform).gameObject;
                // Hint labels exist only on pages of levels 1 and 2, so tutorialTexts ends with
                // six.
                if (lesson.Item1 < 3) tutorialTexts.Add(Label("Hint", page.transform));
                return page;
            }).ToArray(),
            slotProperty = Enumerable.Range(1, 3).Select(n => new TutorialPage.TutorialSlotProperty { interactableSlot = lesson.Item2, MovementSide = lesson.Item3 }).ToArray()
        }).ToArray();
        Add<Localization>("TutorialLocalization", field);
        // Add<Localization> made a new last child, so TutorialLocalization joins the same object.
        field.GetChild(field.childCount - 1).gameObject.AddComponent<TutorialLocalization>().allTextElements = tutorialTexts.ToArray();
        // One object holds Localization, SkipButton, Image and Button; it starts inactive, and
        // ControlAssistant.SkipBttnClick hides it again after a press.
        GameObject skip = Obj("SkipButton", field, false);
        control.skipBttn = skip;
        skip.AddComponent<Localization>();
        skip.AddComponent<SkipButton>().allTextElements = new[] { Label("SkipText", skip.transform) };
        skip.AddComponent<Image>().sprite = Blank("SkipButton");
        skip.AddComponent<Button>().onClick.AddListener(control.SkipBttnClick);

        // Introductions, keyed by HighestLevelCounter, which the field raises to level + 1 on a first play.
        introduction.introductionPage = Obj("IntroductionPage", field, false);
        // Four intro pages, each a picture with its own Next button and ShowIntroduction and
        // HideIntroduction clips, all under the inactive IntroductionPage.
        GameObject[] intro = Enumerable.Range(1, 4).Select(n =>
        {
            GameObject page = Picture("IntroPage" + n, introduction.introductionPage.transform).gameObject;
            Clips(page, "ShowIntroduction", "HideIntroduction");
            page.AddComponent<TutorialAnim>();
            Press("IntroNextButton", page.transform, introduction.ShowNextIntro);
            return page;
        }).ToArray();
        // For highestLevelNumber 2, intro[0] comes before the level and intro[1] in it; 3 has only
        // intro[2] in the level; 4 has only intro[3] before it. Empty arrays, not null, mark no
        // pages.
        introduction.introInfo = new[]
        {
            Intro(2, new[] { intro[0] }, new[] { intro[1] }),
            Intro(3, new GameObject[0], new[] { intro[2] }),
            Intro(4, new[] { intro[3] }, new GameObject[0]),
        };

        // Pop-ups that are pages.
        Transform pause = Page("Pause", ui);
        Press("ResumeButton", pause, () => server.ShowPage("Field"));
        Press("PauseMenuButton", pause, () => server.BackToMainMenu());
        // QuitPopUp lives on a child of the Quit page, so its labels and buttons sit one level
        // below the page.
        QuitPopUp quit = Add<QuitPopUp>("QuitPopUp", Page("Quit", ui));
        quit.gameObject.AddComponent<Localization>();
        quit.allTextElements = new[] { Label("QuitText", quit.transform), Label("MoreGamesText", quit.transform) };
        Press("YesButton", quit.transform, quit.YesBttnClick);
        Press("NoButton", quit.transform, quit.NoBttnClick);
        Press("QuitMoreGamesButton", quit.transform, () => quit.OnMoreGameBttnClick(MoreGamesUrl));
        Transform lose = Page("LosePopUp", ui);
        lose.gameObject.AddComponent<Localization>();
        LosePopUp losePopUp = lose.gameObject.AddComponent<LosePopUp>();
        // Five labels are made in this order and named after these strings.
        losePopUp.allTextElements = new[] { "Failed", "Oops", "Score", "ReplayText", "MenuText" }.Select(n => Label(n, lose)).ToArray();
        Press("ReplayButton", lose, losePopUp.ReplayButton);
        Press("LoseMenuButton", lose, losePopUp.MenuButton);
        // The cancel selector runs after the component is added, because it binds to that
        // instance's CancelButton method.
        Booster<BoosterBomb>("BoosterBomb", ui, b => b.CancelButton, (b, t) => b.allTextElements = t);
        Booster<BoosterCut>("BoosterCut", ui, b => b.CancelButton, (b, t) => b.allTextElements = t);
        Booster<BoosterSwitch>("BoosterSwitch", ui, b => b.CancelButton, (b, t) => b.allTextElements = t);

        // Overlays over every page.
        AlertPopUp alert = Add<AlertPopUp>("AlertPopUp", ui);
        alert.gameObject.AddComponent<Localization>();
        alert.background = Picture("AlertBackground", alert.transform).gameObject;
        alert.alertPopup = Obj("AlertWindow", alert.transform);
        alert.errorText = Label("AlertText", alert.alertPopup.transform);
        alert.closeButton = Press("OkButton", alert.alertPopup.transform, alert.CloseButton).gameObject;
        alert.allTextElements = new[] { Label("OkText", alert.closeButton.transform) };
        LoadingPanel loading = Add<LoadingPanel>("LoadingPanel", ui);
        loading.gameObject.AddComponent<Localization>();
        loading.loadingObject = Obj("Loading", loading.transform, false);
        loading.messageText = Label("LoadingText", loading.loadingObject.transform);
        loading.loadingImage = Picture("Spinner", loading.loadingObject.transform);
    }

    /// <summary>
    /// Every page starts inactive, with Show and Hide clips whose names CPanel's show and hide
    /// fields refer to.
    /// </summary>
    static Transform Page(string name, Transform canvas)
    {
        GameObject page = Obj(name, canvas, false);
        Clips(page, "Show", "Hide");
        CPanel panel = page.AddComponent<CPanel>();
        panel.show = "Show";
        panel.hide = "Hide";
        return page.transform;
    }

    /// <summary>
    /// texts assigns the single Title label to the booster, and cancel picks the handler off the
    /// booster once it exists.
    /// </summary>
    static void Booster<T>(string name, Transform canvas, System.Func<T, UnityAction> cancel, System.Action<T, Text[]> texts) where T : MonoBehaviour
    {
        Transform page = Page(name, canvas);
        page.gameObject.AddComponent<Localization>();
        T booster = page.gameObject.AddComponent<T>();
        texts(booster, new[] { Label("Title", page) });
        Press(name + "CancelButton", page, cancel(booster));
    }

    /// <summary>
    /// Wraps the two page arrays into pageInfo values under one highest-level key.
    /// </summary>
    static Introduction.IntroInfo Intro(int highestLevel, GameObject[] before, GameObject[] inLevel)
    {
        return new Introduction.IntroInfo
        {
            highestLevelNumber = highestLevel,
            beforeLevel = new Introduction.pageInfo { introData = before },
            inLevel = new Introduction.pageInfo { introData = inLevel },
        };
    }
}
