/*
 * The game's five scenes, built in code from the game's own classes with the values that the
 * engine's scene files would hold. Sizes and positions are percents of the 480 x 800 screen (or of
 * the panel a script lays an object out in). Every "...Option_Name" field gets the same
 * PlayerPrefs key in every script: the field's name without that ending.
 */
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Names of the dialog prefabs a scene can hold, in the order Game passes them on. Each name
    /// must match a public field "dialogBox" + name + "Prefab" on DialogBoxManager: Common finds
    /// that field by reflection, and GetField gives null for a missing one, so the SetValue call
    /// would throw.
    /// </summary>
    static readonly string[] allDialogs =
    {
        "AppRate", "LevelBlocked", "OpenLetter", "DeleteLetter", "NothingRemove", "NoMoney", "SkipLevel", "BuyCoins",
        "VideoNotAvailable", "VideoFailed", "Gift", "RewardForClick",
        "PurchaseCompleted", "PurchaseFailed", "PurchaseCanceledByUser", "PurchaseCanceledByGoogle",
    };

    /// <summary>
    /// Each builder runs inside Engine.LoadScene while its building flag is set, so AddComponent
    /// awakens nothing during the build. Every field set in these builders is therefore in place
    /// before Awake and OnEnable, which LoadScene sends afterwards to the objects the builder made.
    /// A scene name with no builder here makes LoadScene's dictionary lookup throw
    /// KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("MainMenuScene", MainMenu);
        Engine.AddScene("LevelsScene", Levels);
        Engine.AddScene("GameScene", Game);
        Engine.AddScene("AboutScene", About);
        // This scene skips Common, so it has no ResourceManager, click listener, dialogs or sound
        // object: only the one UnityAdis component.
        Engine.AddScene("UnityAdsScene", () => Add<UnityAdis>(new GameObject("UnityAdis")));
    }

    static void MainMenu()
    {
        Add<OptionInit>(new GameObject("OptionInit"));
        Common("AppRate", "BuyCoins", "NoMoney", "VideoNotAvailable", "VideoFailed",
            "PurchaseCompleted", "PurchaseFailed", "PurchaseCanceledByUser", "PurchaseCanceledByGoogle");
        Add<GlobalObject>(new GameObject("GlobalObject"));
        // GameAds and AdmobAdListener are both added to this one Ads object.
        var adsObject = new GameObject("Ads");
        GameAds ads = Add<GameAds>(adsObject);
        ads.bundleVersion = "1.0";
        ads.AdcolonyAppId = "app";
        ads.AdcolonyZoneV4VC = "zone_v4vc";
        ads.UnityadsGameId = "game";
        ads.UnityadsZoneV4VC = "rewardedVideo";
        Add<AdmobAdListener>(adsObject);
        Add<Protect>(new GameObject("Protect"));

        // The switch's own texture is left empty; its look comes from the on and off texture names
        // below, with ids 5 and 6 for the two states.
        ButtonSwitch mute = Picture<ButtonSwitch>("ButtonMute", "", 12, 10, 5, 0);
        mute.idStateOn = 5;
        mute.idStateOff = 6;
        mute.texBtnStateOn_Name = "sound_on";
        mute.texBtnStateOff_Name = "sound_off";
        mute.sound_Name = "click";
        // The five menu buttons share x 50 and size 50 and step down 12 percent each, from y 40 to
        // 88. Button gives the normal and pressed states the same texture, so only Play gets a
        // separate pressed one here; ButtonReminder sits on Play's own object.
        ButtonGeneric play = Button("Play", 1, "button_play", 50, 50, 40);
        play.texBtnPressed_Name = "button_play_lit";
        Add<ButtonReminder>(play.gameObject);
        Button("Levels", 2, "button_levels", 50, 50, 52);
        Button("About", 4, "button_about", 50, 50, 64);
        Button("Rate", 7, "button_rate", 50, 50, 76);
        Button("Exit", 3, "button_exit", 50, 50, 88);
        // The ads button is the only one here with dontChangeTexBtn set, and its pressed texture
        // is "button_ads_off".
        ButtonGeneric adsButton = Button("ButtonAds", 25, "button_ads_on", 12, 90, 5);
        adsButton.texBtnPressed_Name = "button_ads_off";
        adsButton.dontChangeTexBtn = true;
        Add<AdsState>(new GameObject("AdsState"));
        // The label starts enabled at depth -1, and GameCompleted shares its object, with a
        // delayBeforeHide of 2.
        DisplayTexture label = Picture<DisplayTexture>("GameCompletedLabel", "game_completed", 80, 50, 25, -1);
        Add<GameCompleted>(label.gameObject).delayBeforeHide = 2;
        Add<Money>(new GameObject("GameMoney")).coinsSound = "coins";
        // The four digit pictures all start at the same centre (50, 5), size 5; Game builds the
        // same counter at (72, 4). Both read the "moneySum" option.
        Counter("DrawWindowMoney", "moneySum", 4, 50, 5);
        // PurchaseCoins and GoogleIABListener must share one object, because the listener calls
        // GetComponent<PurchaseCoins>() on its own object when a purchase succeeds.
        Purchases();
    }

    static void Levels()
    {
        // The level selection can show only the LevelBlocked dialog.
        Common("LevelBlocked");
        Picture<DisplayTexture>("UpPanel", "up_panel", 100, 0, 0, 1);
        Button("Back", 10, "button_back", 15, 12, 5);
        Button("PrevPage", 11, "button_prev", 12, 70, 5);
        Button("NextPage", 12, "button_next", 12, 88, 5);
        var panel = new GameObject("StarsPanel");
        // The panel's size and position fields are left as BackPanel sets them, unlike the panels
        // that Panel builds.
        Add<BackPanel>(panel);
        StarManager stars = Add<StarManager>(new GameObject("StarManager"));
        // StarManager sits on its own object and gets the stars panel only through this field, not
        // through its transform.
        stars.parent = panel;
        stars.starTex_Name = new[] { "star_0", "star_1", "star_2", "star_3", "star_4", "star_5", "star_6" };
        // The star button is built at the screen centre and then made a prefab, so it is never
        // awoken or drawn itself. StarManager gets only the prefab and the seven textures star_0
        // to star_6.
        ButtonGeneric star = Button("Star", 16, "star_0", 14, 50, 50);
        star.dontChangeTexBtn = true;
        stars.starLevelPrefab = Prefab(star);
        // Three digits, size 3, depth -1, made a prefab with manualStartPosition set.
        DrawNumber number = Counter("LevelNumber", "", 3, 50, 50, 3, -1);
        number.manualStartPosition = true;
        stars.numLevelPrefab = Prefab(number);
        SelectLevel select = Add<SelectLevel>(new GameObject("SelectLevel"));
        // This field ends in "OptionName", not "Option_Name", so Add leaves it as "" and it must
        // be set by hand.
        select.curLevelIndexOptionName = "levelNum";
        select.blockLevelSound_Name = "level_blocked";
        select.openLevelSound_Name = "level_open";
        select.loadDelay = 0.5f;
    }

    static void Game()
    {
        // FindAll keeps the order of allDialogs and returns fifteen of the sixteen names.
        string[] dialogs = System.Array.FindAll(allDialogs, d => d != "LevelBlocked");
        Common(dialogs);
        Add<Money>(new GameObject("GameMoney")).coinsSound = "coins";
        Counter("DrawWindowMoney", "moneySum", 4, 72, 4);
        Counter("DrawWindowLevel", "", 3, 20, 4);
        Button("ButtonHome", 22, "button_home", 12, 92, 4);
        Add<Protect>(new GameObject("Protect"));

        // The panel is given 50 percent height at a vertical position of 33 percent. Pics lives on
        // the same object and gets it again as its parent field.
        GameObject picsPanel = Panel("PicsPanel", 50, 33);
        Pics pics = Add<Pics>(picsPanel);
        pics.parent = picsPanel;
        pics.pics = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // A 2 x 2 grid inside the panel, each picture 48 wide. i = 0 gives (25, 25), i = 1
            // gives (75, 25), i = 2 gives (25, 75) and i = 3 gives (75, 75). Each picture starts
            // with an empty texture.
            pics.pics[i] = Picture<DisplayTexture>("Pic" + (i + 1), "", 48, 25 + 50 * (i % 2), 25 + 50 * (i / 2), 0, picsPanel).gameObject;
        }

        GameObject wordPanel = Panel("WordPanel", 8, 63);
        Word word = Add<Word>(wordPanel);
        word.blankLetter = "letter_blank";
        word.wrongWordSnd_Name = "wrong_word";
        // Word, WordFrame and OpenWordLetter all sit on WordPanel. The letter prefab is button id
        // 17, size 10, at the panel centre, with texture "Chars/letter_blank".
        word.wordLetterPrefab = Prefab(Button("WordLetter", 17, "Chars/letter_blank", 10, 50, 50));
        WordFrame frame = Add<WordFrame>(wordPanel);
        frame.redTex = "frame_red";
        frame.grayTex = "frame_gray";
        // The frame picture has no parent and starts disabled. It is made a prefab for WordFrame,
        // which also gets the red and gray texture names.
        DisplayTextureGlow frameTexture = Picture<DisplayTextureGlow>("WordFrame", "frame_red", 10, 50, 50, 1, null, false);
        frameTexture.glowingSpeed = 2;
        frame.wordFramePrefab = Prefab(frameTexture);
        Add<OpenWordLetter>(wordPanel);

        GameObject keysPanel = Panel("KeysPanel", 18, 82);
        Keyboard keyboard = Add<Keyboard>(keysPanel);
        keyboard.openLetterTex_Name = "key_open_letter";
        keyboard.deleteLetterTex_Name = "key_delete_letter";
        // The key prefab is button id 13 with "Keys/A" and dontChangeTexBtn set; Keyboard and
        // DeleteKeyLetter share the KeysPanel object.
        ButtonGeneric key = Button("Key", 13, "Keys/A", 11, 50, 50);
        key.dontChangeTexBtn = true;
        keyboard.keyLetterPrefab = Prefab(key);
        Add<DeleteKeyLetter>(keysPanel);

        Add<LayoutManager>(new GameObject("LayoutManager"));
        Add<LevelLoader2>(new GameObject("LevelLoader")).file_Name = "levels";

        var winner = new GameObject("WinnerScreen");
        WinnerScreen screen = Add<WinnerScreen>(winner);
        Add<Achievements>(winner);
        // The block, the five labels and both buttons are children of the winner object and all
        // start disabled, at depth -5 for the block, -6 for the labels and -7 for the buttons.
        // Achievements shares the object with WinnerScreen.
        screen.blockScreen = Block("WinnerBlock", winner);
        screen.rightLabel = Label("RightLabel", "label_right", 60, 28, winner);
        screen.coinsAmount = Label("CoinsAmount", "label_coins", 40, 38, winner);
        screen.bonusLabel = Label("BonusLabel", "label_bonus", 50, 48, winner);
        screen.bonusCoinsAmount = Label("BonusCoins", "coins_plus5", 30, 56, winner);
        screen.completedLabel = Label("Completed", "medal_gold", 30, 66, winner);
        // ButtonNext (id 21) sits at x 70 and ButtonExit at x 30. ButtonExit uses id 10, the same
        // id as the Back buttons in Levels and About.
        screen.buttonNext = Button("ButtonNext", 21, "button_next_level", 30, 70, 85, -7, winner, false).gameObject;
        screen.buttonExit = Button("ButtonExit", 10, "button_home", 30, 30, 85, -7, winner, false).gameObject;
        screen.applause1_Name = "applause1";
        screen.applause2_Name = "applause2";
        screen.applause3_Name = "applause3";
        screen.applause4_Name = "applause4";

        Bonus bonus = Add<Bonus>(new GameObject("Bonus"));
        bonus.timeThinking = 20;
        bonus.endTimeSnd_Name = "end_time";
        bonus.goldProgress = "progress_gold";
        bonus.bronzeProgress = "progress_bronze";
        bonus.plus5Tex_Name = "award_5";
        bonus.plus3Tex_Name = "award_3";
        bonus.plus0Tex_Name = "award_1";
        bonus.plus5Tex2_Name = "coins_plus5";
        bonus.plus3Tex2_Name = "coins_plus3";
        bonus.plus0Tex2_Name = "coins_plus1";
        bonus.medalGold = "medal_gold";
        bonus.medalSilver = "medal_silver";
        bonus.medalBronze = "medal_bronze";
        bonus.noMedal = "medal_none";
        // These four pictures at y 69 are separate root objects, not children of Bonus, and all
        // start disabled. Bonus itself gets only texture and sound names.
        Picture<DisplayTexture>("BonusAward", "award_5", 12, 10, 69, 0, null, false);
        Picture<ProgressBar>("TimeBar", "progress_gold", 50, 50, 69, 0, null, false);
        Picture<DisplayTexture>("SkipLevel", "label_skip_level", 40, 45, 69, 0, null, false);
        Button("SkipLevelBtn", 24, "button_skip", 14, 88, 69, 0, null, false);

        var over = new GameObject("GameOverScreen");
        GameOver gameOver = Add<GameOver>(over);
        gameOver.blockScreen = Block("GameOverBlock", over);
        gameOver.gameOverLabel = Label("GameOverLabel", "label_game_over", 70, 40, over);
        // GameOverExit uses id 22, the same id as ButtonHome above.
        gameOver.buttonExit = Button("GameOverExit", 22, "button_home", 30, 50, 70, -7, over, false).gameObject;
        Purchases();
    }

    static void About()
    {
        // No names are passed, so About's DialogBoxManager gets no dialog prefab.
        Common();
        Picture<DisplayTexture>("AboutPicture", "about", 90, 50, 45, 1);
        Button("Back", 10, "button_back", 25, 20, 90);
        Button("StoreEng", 27, "button_store_eng", 25, 50, 90);
        Button("StoreEsp", 28, "button_store_esp", 25, 80, 90);
    }

    // What every scene with buttons holds, with the dialogs it can show.
    static void Common(params string[] dialogs)
    {
        // The tags let scripts find these objects with FindGameObjectWithTag; GoogleIABListener
        // finds the "DialogBoxManager" tag that way when a purchase ends.
        var resources = new GameObject("ResourceManager") { tag = "ResourceManager" };
        Add<ResourceManager>(resources);
        Add<OnClickListener>(new GameObject("OnClickListener") { tag = "OnClickListener" });
        DialogBoxManager manager = Add<DialogBoxManager>(new GameObject("DialogBoxManager") { tag = "DialogBoxManager" });
        foreach (string name in dialogs)
        {
            // For example, "NoMoney" sets the field dialogBoxNoMoneyPrefab to the dialog prefab
            // built for it.
            typeof(DialogBoxManager).GetField("dialogBox" + name + "Prefab").SetValue(manager, Dialog(name));
        }
        Add<Sound>(new GameObject("Sound"));
    }

    // A dialog: a full-screen blocker with its picture and its buttons above it.
    static GameObject Dialog(string name)
    {
        (int id, int uid, string texture)[] buttons = name switch
        {
            "AppRate" => new[] { (8, -1, "button_rate_now"), (9, -1, "button_later") },
            "OpenLetter" => new[] { (18, -1, "button_yes"), (9, -1, "button_no") },
            "DeleteLetter" => new[] { (19, -1, "button_yes"), (9, -1, "button_no") },
            "NoMoney" => new[] { (25, -1, "button_buy"), (9, -1, "button_no") },
            "SkipLevel" => new[] { (23, -1, "button_yes"), (9, -1, "button_no") },
            "BuyCoins" => new[]
            {
                (20, 0, "coins_450"), (20, 1, "coins_900"), (20, 2, "coins_2250"),
                (20, 3, "coins_4500"), (20, 4, "coins_9000"), (20, 5, "coins_video"), (9, -1, "button_close"),
            },
            "Gift" => new[] { (26, -1, "button_take") },
            "RewardForClick" => new[] { (29, -1, "button_take") },
            _ => new[] { (9, -1, "button_ok") },
        };
        var root = new GameObject("Dialog" + name);
        Add<DialogBox>(root);
        // The picture is 80 wide at the screen centre with depth -11, and each button is 22 wide
        // with depth -12.
        Picture<DisplayTexture>("Picture", "dialog_" + name, 80, 50, 50, -11, root);
        for (int i = 0; i < buttons.Length; i++)
        {
            // Buttons go three to a row. With BuyCoins' seven buttons, rows 0 and 1 hold 3 each,
            // at x 25, 50 and 75; the seventh has row 2 and inRow 1, so x = 1 * 100 / 2 = 50. Rows
            // sit at y 56, 64 and 72. A two-button dialog gets x 33.3 and 66.7 at y 56.
            int row = i / 3, inRow = System.Math.Min(3, buttons.Length - row * 3);
            float x = (i % 3 + 1) * 100f / (inRow + 1), y = 56 + row * 8;
            // Only Gift's button uses ButtonGenericGlow, but glowingSpeed is set on every button
            // below.
            ButtonGeneric button = name == "Gift"
                ? Picture<ButtonGenericGlow>("Button" + i, "", 22, x, y, -12, root)
                : Picture<ButtonGeneric>("Button" + i, "", 22, x, y, -12, root);
            button.texBtnNormal_Name = button.texBtnPressed_Name = buttons[i].texture;
            button.id = buttons[i].id;
            // BuyCoins' six id-20 buttons get uid 0 to 5; all other buttons get -1.
            button.uid = buttons[i].uid;
            button.sound_Name = "click";
            button.glowingSpeed = 2;
        }
        // Prefab takes the root and, recursively, every child out of the scene's objects, so no
        // part of the dialog is awoken or drawn. Common keeps it in a DialogBoxManager field.
        Engine.Prefab(root);
        return root;
    }

    static void Purchases()
    {
        var purchases = new GameObject("PurchaseCoins");
        Add<PurchaseCoins>(purchases);
        Add<GoogleIABListener>(purchases);
    }

    static GameObject Panel(string name, float sizePercent, float posPercent)
    {
        var panel = new GameObject(name);
        BackPanel back = Add<BackPanel>(panel);
        // The panel's height and vertical position are given in percent; the scripts that lay
        // items out in it are added to the returned object.
        back.panelSizeYInPercent = sizePercent;
        back.panelPosYInPercent = posPercent;
        return panel;
    }

    // A number drawn with one child a digit.
    static DrawNumber Counter(string name, string option, int digits, float x, float y, float size = 5, int depth = 0)
    {
        var counter = new GameObject(name);
        DrawNumber number = Add<DrawNumber>(counter);
        number.option_Name = option;
        // Each digit child starts with the texture "0". An empty option, as for LevelNumber and
        // DrawWindowLevel, leaves option_Name as "".
        for (int i = 0; i < digits; i++) Picture<DisplayTexture>("Digit" + i, "0", size, x, y, depth, counter);
        return number;
    }

    static GameObject Block(string name, GameObject parent)
    {
        // The blocker is a child of the given screen object, uses the "block_screen" texture at
        // depth -5 and starts disabled.
        BlockScreen block = Add<BlockScreen>(Child(name, parent));
        block.texture_Name = "block_screen";
        block.guiDepth = -5;
        block.enabled = false;
        return block.gameObject;
    }

    static GameObject Label(string name, string texture, float size, float y, GameObject parent)
    {
        // Every label is centred at x 50, at depth -6, and starts disabled; startSizePercent is 10
        // and endSizePercent is the given size.
        DisplayTextureAnimated label = Picture<DisplayTextureAnimated>(name, texture, size, 50, y, -6, parent, false);
        label.startSizePercent = 10;
        label.endSizePercent = size;
        label.sound_Name = "label";
        return label.gameObject;
    }

    static ButtonGeneric Button(string name, int id, string texture, float size, float x, float y, int depth = 0, GameObject parent = null, bool enabled = true)
    {
        // Picture is given no texture; both button states then get the one texture name.
        ButtonGeneric button = Picture<ButtonGeneric>(name, "", size, x, y, depth, parent, enabled);
        button.texBtnNormal_Name = button.texBtnPressed_Name = texture;
        button.id = id;
        button.sound_Name = "click";
        return button;
    }

    // A picture sized in percent of the screen's width, its centre at x and y percent.
    static T Picture<T>(string name, string texture, float size, float x, float y, int depth, GameObject parent = null, bool enabled = true) where T : DisplayTexture
    {
        // enabled is set last. A disabled picture is still awoken: Engine sends Awake to it but
        // skips OnEnable.
        T picture = Add<T>(Child(name, parent));
        picture.texture_Name = texture;
        picture.sizePercent = size;
        picture.posPercentX = x;
        picture.posPercentY = y;
        picture.guiDepth = depth;
        picture.enabled = enabled;
        return picture;
    }

    static GameObject Prefab(Component part)
    {
        // The GameObject is returned so that the caller can store it in a script's prefab field.
        Engine.Prefab(part.gameObject);
        return part.gameObject;
    }

    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        // The test uses the Object bool conversion. A null parent leaves the child as a root, and
        // on a scene load Engine destroys non-kept roots together with their children.
        if (parent) child.transform.parent = parent.transform;
        return child;
    }

    static T Add<T>(GameObject target) where T : Component
    {
        // After AddComponent, which already set null strings to "", each public field whose name
        // ends in "Option_Name" gets that name with the ending cut off. For example, a field
        // volumeOption_Name would get "volume". This overwrites any initial value the field had. A
        // field with that ending that is not a string would make SetValue throw ArgumentException.
        T component = target.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (field.Name.EndsWith("Option_Name")) field.SetValue(component, field.Name.Substring(0, field.Name.Length - "Option_Name".Length));
        }
        return component;
    }
}
