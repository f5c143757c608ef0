// The start's scenes, built as Unity's scene loader would: objects, components, and each script's
// fields (private [SerializeField] ones too) set before Awake. A scene not held here loads empty.
using System.Collections.Generic;
using System.Reflection;
using Michsky.MUIP;
using TMPro;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Build runs inside Engine.Load while loading is on, so no Awake runs until every object and
    /// field below is in place.
    /// </summary>
    public static void Build(string scene)
    {
        if (scene == "Main Menu") MainMenu();
        if (scene == "Loading") Loading();
        if (scene == "Tutorial") Tutorial();
    }

    /// <summary>
    /// An inactive object keeps its scripts, and those of its children, from Awake until something
    /// activates it.
    /// </summary>
    private static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>An object that the player can touch.</summary>
    private static GameObject Trigger(string name, string tag = "Untagged")
    {
        // The enter command hands the touched object's Collider2D to the scripts' trigger methods,
        // so the player and each object it can touch get one.
        GameObject go = Obj(name, tag: tag);
        go.AddComponent<Collider2D>();
        return go;
    }

    private static T Add<T>(GameObject go, params (string field, object value)[] fields) where T : Component, new()
    {
        return Set(go.AddComponent<T>(), fields);
    }

    private static T Set<T>(T component, params (string field, object value)[] fields)
    {
        foreach ((string field, object value) in fields)
        {
            // The field is looked up on T, private ones included; a name that T doesn't declare
            // gives a null FieldInfo, and the resulting throw ends the build.
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        }
        return component;
    }

    /// <summary>
    /// A text on a new child object of the given parent.
    /// </summary>
    private static TMP_Text Text(string name, GameObject parent) => Obj(name, parent).AddComponent<TMP_Text>();

    private static void MainMenu()
    {
        SoundSaveHandler ssH = Add<SoundSaveHandler>(Obj("SoundSave"));
        // Both sliders sit on objects of their own, and the menu shares the SoundSaveHandler made
        // above.
        Add<MainMenuHandler>(Obj("MainMenu"),
            ("Musicslider", Obj("MusicSlider").AddComponent<Slider>()), ("SFXslider", Obj("SFXSlider").AddComponent<Slider>()), ("ssH", ssH));
    }

    private static void Loading()
    {
        // The scene it loads is Tutorial, and it gets a level save system of its own.
        Add<SwapScenes>(Obj("SceneSwapper"), ("levelSaveSystem", Obj("LevelSave").AddComponent<LvlSaveSystem>()), ("sceneName", "Tutorial"));
    }

    private static void Tutorial()
    {
        GameObject player = Trigger("Player", "Player");
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        // Health_Script finds this script on its own object to call Die, and this script reads
        // health and XP from its own object, so all three share the player.
        Minotro_Player_Move move = player.AddComponent<Minotro_Player_Move>();
        Health_Script health = player.AddComponent<Health_Script>();
        XP_Script xp = player.AddComponent<XP_Script>();
        // The engine also passes the player's contacts to its active children, so GroundCheck's
        // scripts hear the player touch Ground.
        GameObject feet = Obj("GroundCheck", player);
        feet.AddComponent<Collider2D>();
        feet.AddComponent<GroundCheck>();
        Trigger("Ground", "Ground");

        GameObject mainCamera = Obj("MainCamera", tag: "MainCamera");
        mainCamera.AddComponent<Camera>();
        Add<CameraMove>(mainCamera, ("Target", player.transform), ("Offset", new Vector3(0, 0, -10)), ("Smoothing", 0.5f));
        GameObject zoom = Trigger("ZoomZone");
        // The zone gets itself as its collide object.
        Add<SmoothRD>(zoom, ("sizeChangeSpeed", 5f), ("targetSize", 3f), ("normalSize", 5f), ("collide", zoom));
        Add<Kill_Vol>(Trigger("KillVolume"), ("plr", move));
        Add<Spike_Script>(Trigger("Spikes"), ("health", health));

        // One hidden hint panel and its text serve both the sign and the teleporter, so both write
        // to the same HintText.
        GameObject hintPanel = Obj("HintPanel", active: false);
        TMP_Text hint = Text("HintText", hintPanel);
        GameObject signPanel = Obj("SignPanel", active: false);
        Add<SignScript>(Trigger("Sign"), ("hint_TXT", hint), ("hint_Panel", hintPanel.transform), ("SignObj", signPanel),
            ("Title_Txt", Text("SignTitle", signPanel)), ("Author_Txt", Text("SignAuthor", signPanel)), ("Body_Txt", Text("SignBody", signPanel)),
            ("Title", "Welcome"), ("Author", "The Old Guard"), ("Body", "Jump with Space, read signs with E."));

        // The giver's quest is the one that the manager lists, so that a saved quest is restored into it.
        Quest quest = new Quest
        {
            ID = 1, title = "First Steps", long_description = "Reach the old tower beyond the gate.", short_description = "Reach the tower",
            XP_Reward = 50, QuestGiver = "The Old Guard", OnCompletion = new UnityEngine.Events.UnityEvent(), onFailure = new UnityEngine.Events.UnityEvent()
        };
        QuestManager quests = Add<QuestManager>(Obj("QuestManager"), ("quests", new List<Quest> { quest }));
        GameObject giver = Trigger("QuestGiver");
        GameObject questPanel = Obj("QuestPanel", active: false);
        GameObject smallQuest = Obj("QuestSmall");
        QuestUIManager questUI = Add<QuestUIManager>(Obj("QuestUI"), ("giver", giver), ("qManager", quests), ("questPanel", questPanel),
            ("TitleTxt", Text("QuestTitle", questPanel)), ("AuthorTxt", Text("QuestAuthor", questPanel)), ("MainBodyTxt", Text("QuestBody", questPanel)),
            ("XPReward", Text("QuestXP", questPanel)), ("smallImage", smallQuest.AddComponent<Image>()),
            ("shortTitle", Text("QuestShortTitle", smallQuest)), ("shortDescription", Text("QuestShortDescription", smallQuest)));
        Add<QuestGiver>(giver, ("questToGive", quest), ("quiManager", questUI));
        Add<QuestChecker>(Trigger("QuestGate"), ("questManager", quests));
        Add<QuestCompleter>(Trigger("QuestCompleter"), ("quiManager", questUI));
        GameObject target = Obj("TeleportTarget");
        // The teleport destination is at x 30.
        target.transform.position = new Vector3(30, 0, 0);
        Add<TeleportScript>(Trigger("Teleport"), ("player", player.transform), ("TP_To_Part", target.transform),
            ("hint_TXT", hint), ("hint_Panel", hintPanel.transform), ("HintText", "Press 'E' to teleport!"), ("questHandler", quests));

        GameObject powerUpsObj = Obj("PowerUps");
        List<PU_UI> icons = new List<PU_UI>();
        List<Image> images = new List<Image>();
        // Each power-up pairs a PU_UI icon with an Image at the same list index, as
        // PowerUps_Handler expects; the Image starts at alpha 0, and giving the power-up raises it
        // to 1.
        foreach (string power in new[] { "Dash", "DoubleJump" })
        {
            Image image = Obj(power + "Image").AddComponent<Image>();
            image.color = new Color(1, 1, 1, 0);
            GameObject icon = Obj(power + "Icon", powerUpsObj);
            icon.AddComponent<RawImage>().color = new Color(1, 1, 1, 0);
            icons.Add(Add<PU_UI>(icon, ("PU_Image", image)));
            images.Add(image);
        }
        PowerUps_Handler powerUps = Add<PowerUps_Handler>(powerUpsObj, ("powerUps", icons), ("powerUpImages", images));
        // valueToGetTo is 2, the number of power-ups built above.
        Add<ProgressChecker>(Trigger("PowerUpGate"), ("valueToGetTo", 2), ("powerUps", powerUps));
        TutorialQuestRewards rewards = Add<TutorialQuestRewards>(Obj("QuestRewards"), ("xpScript", xp), ("powerUps", powerUps));
        // Listeners run in the order added: 50 XP, matching the quest's XP_Reward, then a
        // power-up, then the UI closes; failure only closes the UI.
        quest.OnCompletion.AddListener(() => rewards.XPReward(50));
        quest.OnCompletion.AddListener(rewards.powerUpsReward);
        quest.OnCompletion.AddListener(questUI.OnEndQuest);
        quest.onFailure.AddListener(questUI.OnEndQuest);

        // The gate reads the EnemyId on a separate Slimes object, whose count starts at 0.
        Add<EnemyChecker>(Trigger("EnemyGate"), ("valueToGetTo", 3), ("id", Obj("Slimes").AddComponent<EnemyId>()));

        // Chests: a Tilemap with a plain chest at cell (2, 0) and a gold one at (4, 0).
        GameObject puzzle = Obj("Puzzle", active: false);
        GameObject puzzleImage = Obj("PuzzleImage", puzzle);
        PuzzleHandler puzzleHandler = Add<PuzzleHandler>(Obj("PuzzleHandler"), ("puzzleObject", puzzle));
        GameObject chests = Trigger("Chests");
        Tilemap map = chests.AddComponent<Tilemap>();
        // ChestScript compares tiles by reference, so the map has to hold the same instances that
        // its chestTile and goldChestTile fields get.
        TileBase chest = new TileBase { name = "Chest" }, gold = new TileBase { name = "Gold Chest" };
        // Cells are floored positions, so a player at (2.5, 0.3) stands on the plain chest.
        map.SetTile(new Vector3Int(2, 0, 0), chest);
        map.SetTile(new Vector3Int(4, 0, 0), gold);
        // GrantXP includes both ends, so a plain chest gives 10 to 20 XP and a gold one 50 to 100.
        ChestScript chestScript = Add<ChestScript>(chests, ("puzzleHandler", puzzleHandler), ("xpScript", xp), ("chestTile", chest),
            ("goldChestTile", gold), ("openedChestTile", new TileBase { name = "Opened Chest" }),
            ("minXP", 10), ("maxXP", 20), ("goldMinXP", 50), ("goldMaxXP", 100));
        // PuzzleScript lives on the inactive Puzzle object, so its Awake waits until that object
        // is activated.
        PuzzleScript puzzleScript = Add<PuzzleScript>(puzzle, ("playerRB", body), ("player", move), ("_image", puzzleImage.transform),
            ("image", puzzleImage.AddComponent<RawImage>()), ("images", new List<Texture> { new Texture { name = "Owl" }, new Texture { name = "Fox" } }),
            ("chest_Handler", chestScript), ("powerUps_Handler", powerUps));
        // The handler and the puzzle point at each other, so the handler's field is filled once
        // the puzzle exists.
        Set(puzzleHandler, ("puzzleScript", puzzleScript));

        GameObject storePanel = Obj("StorePanel", active: false);
        Store_Handler store = Add<Store_Handler>(Obj("Store"), ("xp_handler", xp), ("health_handler", health), ("GameObj", storePanel));
        // Two items: 25 Health for 20 and 50 Health for 35.
        foreach ((int amount, int price) in new[] { (25, 20), (50, 35) })
        {
            GameObject item = Obj("Item" + amount, storePanel);
            Add<Store_Item>(item, ("itemName", amount + " Health"), ("itemPrice", price), ("store_Handler", store),
                ("itemNameText", Text("Item" + amount + "Name", item)), ("itemPriceText", Text("Item" + amount + "Price", item)));
        }

        SoundSaveHandler ssH = Obj("SoundSave").AddComponent<SoundSaveHandler>();
        NotificationManager notification = Obj("Notification").AddComponent<NotificationManager>();
        List<Music> songs = new List<Music>();
        foreach ((string title, string artist) in new[] { ("Morning Fields", "Ana Reyes"), ("Deep Woods", "The Lanterns"), ("Old Tower", "Ana Reyes") })
        {
            // Each clip is 441000 samples at 44100 Hz, that is 10 seconds, in two channels.
            songs.Add(new Music { songTitle = title, artistTitle = artist, songClip = AudioClip.Create(title, 44100 * 10, 2, 44100, false) });
        }
        Add<MusicHandler>(Obj("Music"), ("ssH", ssH), ("myNotification", notification), ("songs", songs));
        NotificationManager shotNotification = Obj("ScreenshotNotification").AddComponent<NotificationManager>();
        shotNotification.title = "Screenshot";
        Add<Screenshot_Script>(Obj("Screenshot"), ("notificationManager", shotNotification));

        GameObject saves = Obj("SaveSystem");
        LvlSaveSystem levelSave = saves.AddComponent<LvlSaveSystem>();
        // Level and player saves share the SaveSystem object but write separate files,
        // levelData.json and playerData.json.
        Add<TutTeleportScript>(Trigger("TutorialEnd"), ("lvlSaveSystem", levelSave), ("playerSave", saves.AddComponent<PlrSaveSystem>()), ("plr", move));
        Add<L1Teleport>(Trigger("LevelEnd"), ("lvlSaveSystem", levelSave));
        // HiddenBridge starts inactive; Enabler holds it in its list.
        Add<Enabler>(Obj("Enabler"), ("gameObjectsToEnable", new List<GameObject> { Obj("HiddenBridge", active: false) }));

        GameObject character = Obj("Character");
        character.AddComponent<Animator>();
        character.AddComponent<Example>();
    }
}
