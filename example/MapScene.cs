// The scene `map` (also loaded as `Map`, and as `tutorialScene`, whose scene is the map's) and the
// prefabs its scripts load, built as the scene files would: the map (world, items, player, map
// camera), the UI canvas with its panels and windows, the scene controllers, and the custom and AR
// game views under CameraSceneController. Empty fields are filled by the engine stand-in.
using System.Collections.Generic;
using Game;
using Map;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

/// <summary>
/// Builds the map scene and its prefabs from code. Build creates every object fresh on each call
/// and links scripts through Scenes.Set, which looks a field up by name with reflection. A field
/// name that no longer exists on the target type makes GetField return null, and SetValue then
/// throws a NullReferenceException while the scene loads.
/// </summary>
public static class MapScene
{
    public static void Register()
    {
        // All three scene names run the same Build, so each load of any of them creates a complete
        // new copy of the map.
        Host.RegisterScene("map", Build);
        Host.RegisterScene("Map", Build);
        Host.RegisterScene("tutorialScene", Build);
        // Each factory builds a new object on every call. Only the cat gets the tag, picture and
        // paw; the ball and money items get just the collider and Catchable, and the lure is a
        // bare object.
        Host.RegisterPrefab("Prefab/CatPrefab", () => Item("CatPrefab", true));
        Host.RegisterPrefab("Prefab/BallPrefab", () => Item("BallPrefab", false));
        Host.RegisterPrefab("Prefab/MoneyPrefab", () => Item("MoneyPrefab", false));
        Host.RegisterPrefab("Prefab/LurePrefab", () => new GameObject("LurePrefab"));
        Host.RegisterPrefab("Prefab/BallWool", () => Ball("BallWool"));
        Host.RegisterPrefab("Prefab/BallSilver", () => Ball("BallSilver"));
        Host.RegisterPrefab("Prefab/BallGolden", () => Ball("BallGolden"));
        Host.RegisterPrefab("Prefab/CatCollectionPrefab", CollectionElement);
    }

    // A cell of the cat collection: the cat's picture first, then its count and step badge.
    static GameObject CollectionElement()
    {
        var cell = Ui(null, "CatCollectionPrefab", typeof(Image), typeof(Button));
        Ui(cell, "picture", typeof(Image));
        // The cell gets its own badge array, one sprite per upgrade step.
        Set(cell.AddComponent<CatCollectionElement>(), "levelTopSprites", StepSprites());
        return cell;
    }

    // The badge of each step of StaticData.CatUpgradeParams.
    static Sprite[] StepSprites()
    {
        // Names are 1-based: with three steps the array holds level_top_1, level_top_2 and
        // level_top_3. With a count of zero the array is empty.
        var sprites = new Sprite[StaticData.CatUpgradeParams.Count];
        for (int i = 0; i < sprites.Length; i++)
            sprites[i] = new Sprite { name = "level_top_" + (i + 1) };
        return sprites;
    }

    // A map item: its collider and Catchable on the root; a cat also has its picture and, second,
    // the paw that MapController.UpdateCatPaws turns on when the picture is hidden.
    static GameObject Item(string name, bool cat)
    {
        var item = new GameObject(name);
        // A 10-unit cube centred on the item, much smaller than the player's 150-unit detect area.
        item.AddComponent<BoxCollider>().size = new Vector3(10f, 10f, 10f);
        item.AddComponent<Catchable>();
        if (cat)
        {
            item.tag = _define.catTag;
            Child(item, "Picture").AddComponent<SpriteRenderer>();
            var paw = Child(item, "Paw");
            paw.AddComponent<SkeletonAnimation>();
            // The paw is built inactive, so a cat shows only its picture until the paw is switched
            // on.
            paw.SetActive(false);
        }
        return item;
    }

    // A ball rests (kinematic) until it is thrown.
    static GameObject Ball(string name)
    {
        var ball = new GameObject(name, typeof(Rigidbody), typeof(SphereCollider), typeof(Animator), typeof(FakeShadow), typeof(AnimatedBall));
        // Kinematic, the rigidbody ignores gravity and forces until the flag is cleared.
        ball.GetComponent<Rigidbody>().isKinematic = true;
        return ball;
    }

    // A UI object (RectTransform) with the given components.
    static GameObject Ui(GameObject parent, string name, params System.Type[] components)
    {
        // Passing RectTransform to the constructor makes the object's transform a RectTransform
        // from the start. Components are added before parenting.
        var go = new GameObject(name, typeof(RectTransform));
        foreach (var type in components)
            go.AddComponent(type);
        // A null parent leaves the object at the scene root. SetParent with false keeps the local
        // position, rotation and scale rather than the world ones.
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        return go;
    }

    // A panel or window as saved in the scene: hidden until shown.
    static GameObject Hidden(GameObject parent, string name, params System.Type[] components)
    {
        var go = Ui(parent, name, components);
        // Deactivation comes after the components are added, so callers get a complete but hidden
        // object.
        go.SetActive(false);
        return go;
    }

    static void Build()
    {
        // The map: controllers first, so their Start runs first.
        var mapController = new GameObject("MapController").AddComponent<MapController>();
        var world = new GameObject("World").AddComponent<World>();
        var generator = new GameObject("ObjectGenerator").AddComponent<ObjectGenerator>();
        new GameObject("GPSReciever").AddComponent<GPSReciever>();

        var player = new GameObject("Player").AddComponent<AnimatedPlayer>();
        // A flat box 150 wide and deep but only 10 high, centred on the player.
        var detectArea = Child(player.gameObject, "detectArea");
        detectArea.AddComponent<BoxCollider>().size = new Vector3(150f, 10f, 150f);
        var playerIcon = Child(player.gameObject, "playerIcon");
        playerIcon.AddComponent<SpriteRenderer>();
        Set(player, "detectArea", detectArea);
        Set(player, "playerIcon", playerIcon.AddComponent<SwitchableIcon>());

        var mapCamera = new GameObject("MapCamera").AddComponent<Camera>();
        mapCamera.tag = "MainCamera";
        // A 90-degree turn about X points the camera's forward axis from +Z to -Y, so it looks
        // straight down on the map.
        mapCamera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        var tracker = mapCamera.gameObject.AddComponent<TrackerCamera>();
        // With the offset at 250 on Y, the camera sits 250 units above what it tracks.
        tracker.offset = new Vector3(0f, 250f, 0f);
        mapCamera.transform.position = tracker.offset; // over the player, as in the scene file
        var click = mapCamera.gameObject.AddComponent<ClickController>();
        Set(click, "mapCamera", mapCamera);

        // The map controller shares the same player and tracking camera that the tutorial and
        // click controller use.
        Set(mapController, "player", player);
        Set(mapController, "playerCamera", tracker);

        // The scene controllers the scripts reach with GetInstance().
        var controllers = new GameObject("Controllers");
        controllers.AddComponent<GameAnalyticsManager>();
        // Three matches the three quest rows built for the daily quest panel below.
        controllers.AddComponent<DailyQuestManager>().maxDailyQuestCount = 3;
        controllers.AddComponent<ShopController>();
        controllers.AddComponent<FreeCoinsController>();
        controllers.AddComponent<PvPController>();
        controllers.AddComponent<Match3Controller>();
        // Decoy and TutorialManager both hold the same AnimatedPlayer instance.
        var decoy = controllers.AddComponent<Decoy>();
        decoy.player = player;
        var tutorial = new GameObject("TutorialManager").AddComponent<TutorialManager>();
        tutorial.player = player;
        tutorial.mapCamera = mapCamera;
        tutorial.clickController = click;

        // The UI canvas.
        var canvas = Ui(null, "UIController", typeof(Image));
        var ui = canvas.AddComponent<UIController>();
        var mapView = Ui(canvas, "MapViewController").AddComponent<MapViewController>();
        Set(mapView, "loadingDialog", Hidden(canvas, "loadingDialog", typeof(ProgressDialog)).GetComponent<Dialog>());
        // These two timers are also handed to the minigames panel below, so both views show the
        // same instances.
        var pvpTimer = Ui(canvas, "pvpTimer").AddComponent<PvPTimer>();
        var match3Timer = Ui(canvas, "match3Timer").AddComponent<Match3Timer>();
        Set(mapView, "pvpTimer", pvpTimer);
        Set(mapView, "match3Timer", match3Timer);
        Set(mapView, "lureTimer", Ui(canvas, "lureTimer").AddComponent<LureTimer>());
        var lureButton = Ui(canvas, "createLureButton", typeof(Image)).AddComponent<CounterButton>();
        Set(mapView, "createLureButton", lureButton);
        var playerMenuButton = Ui(canvas, "playerMenuButton");
        Set(mapView, "playerMenuButton", playerMenuButton);
        var playerMenuView = Hidden(canvas, "playerMenuView").AddComponent<PlayerMenuView>();
        Set(mapView, "playerMenuView", playerMenuView);
        var notifyText = Ui(canvas, "notifyText").AddComponent<FadeText>();
        notifyText.offset = 5f;
        Set(mapView, "notifyText", notifyText);
        tutorial.createLureButton = lureButton.gameObject;
        // CheckState is added after the map view's handler, so the lure is created before the
        // tutorial checks its state.
        lureButton.onClick.AddListener(mapView.OnCreateLureButtonClick);
        lureButton.onClick.AddListener(tutorial.CheckState); // the tutorial's lure step
        tutorial.playerMenuButton = playerMenuButton;

        var headerBar = Ui(canvas, "headerBar").AddComponent<MainBar>();
        Set(ui, "headerBar", headerBar);
        tutorial.headerBar = headerBar.gameObject;
        // The coins on the header, at the top right of the 1080 x 1920 screen: the coin notification flies there.
        var moneyText = Ui(headerBar.gameObject, "playerMoneyText").AddComponent<Text>();
        moneyText.transform.position = new Vector3(960f, 1850f, 0f);
        Set(mapView, "playerMoneyText", moneyText);

        // The footer: five tab buttons, each with its coloured label.
        var footer = Ui(canvas, "footerBar");
        var tabs = Ui(footer, "buttons");
        // Five tabs named tab0 to tab4, created in order, so tab i is child i of buttons.
        for (int i = 0; i < 5; i++)
        {
            var tab = Ui(tabs, "tab" + i, typeof(Image), typeof(Button)).AddComponent<FooterBarButton>();
            Set(tab, "label", Ui(tab.gameObject, "label", typeof(Text)).AddComponent<ColoredSwitchText>());
        }
        // FooterBar is added only after its five buttons exist under it.
        footer.AddComponent<FooterBar>();
        Set(ui, "footerBar", footer);
        Set(mapView, "footerBar", footer);
        tutorial.footerbar = footer;
        // Tab 1 opens the collection (and, in the tutorial, its next hint).
        var collectionTab = tabs.transform.GetChild(1).GetComponent<Button>().onClick;
        collectionTab.AddListener(ui.ShowCollectionPanel);
        // The lambda fetches FooterBar at click time, so it reads the component on the footer
        // object when the tab is pressed.
        collectionTab.AddListener(() => footer.GetComponent<FooterBar>().SwitchButtonState(1));
        collectionTab.AddListener(tutorial.ShowCollection);
        // The tutorial map's hints (under child 0's child 0) and the fifth NPC dialog's pointer
        // (child 2's child 0), which ShowCollectionTab hides and moves.
        tutorial.tutorialmapgo = Ui(canvas, "tutorialMap");
        Ui(Ui(tutorial.tutorialmapgo, "map"), "hints");
        tutorial.fivenpcdialog = Hidden(canvas, "fivenpcdialog");
        Ui(tutorial.fivenpcdialog, "npc");
        Ui(tutorial.fivenpcdialog, "text");
        Ui(Ui(tutorial.fivenpcdialog, "pointer"), "hand");

        var freeCoins = Ui(canvas, "FreeCoinsPlayerUI").AddComponent<FreeCoinsPlayerUI>();
        Set(freeCoins, "freeMoneyButton", Ui(freeCoins.gameObject, "freeMoneyButton").AddComponent<FreeMoneyButton>());

        // Panels: HideAll hides those listed in totalPanels.
        var mapInfoPanel = Ui(canvas, "mapInfoPanel");
        tutorial.mapinfopanel = mapInfoPanel;
        // List indices are used below: 3 minigames, 4 collection, 5 shop, 6 achievements, 7 daily
        // quests. Reordering the list hands the wrong panel to the code that follows.
        var panels = new List<GameObject>
        {
            mapInfoPanel,
            Hidden(canvas, "gameInfoPanel"),
            Hidden(canvas, "progressMapPanel"),
            Hidden(canvas, "MiniGamesPanel", typeof(MinigamesViewController)),
            Hidden(canvas, "collectionPanel", typeof(CatCollectionPanel)),
            Hidden(canvas, "shopPanel", typeof(ShopPanel)),
            Hidden(canvas, "achievePanel", typeof(AchivePanel)),
            Hidden(canvas, "dailyQuestPanel", typeof(DailyQuestPanel)),
            Hidden(canvas, "wheelOfFortunePanel", typeof(WheelOfFortunePanel)),
            Hidden(canvas, "dailyQestDetailPanel", typeof(DailyQuestDetailPanel)),
        };
        // Each panel's name doubles as the UIController field name, spelling included, so renaming
        // an object here means renaming that field too.
        foreach (var panel in panels)
            Set(ui, panel.name, panel);
        // totalPanels receives this same list object. The tutorial panel below is set apart and is
        // not in it.
        Set(ui, "totalPanels", panels);
        Set(ui, "tutorialPanel", Hidden(canvas, "tutorialPanel"));
        // The shop's item popup: an item's button shows it with ShopDetailItemWindow.Init(slot).
        Hidden(panels[5], "shopDetailItemWindow", typeof(ShopDetailItemWindow));

        var minigames = panels[3].GetComponent<MinigamesViewController>();
        minigames.pvpcooldown = pvpTimer;
        minigames.match3cooldown = match3Timer;
        minigames.pvpPanelAttempts = Ui(panels[3], "pvpPanelAttempts");
        minigames.match3PanelAttempts = Ui(panels[3], "match3PanelAttempts");
        // Each attempts row gets five children, attempt0 to attempt4.
        for (int i = 0; i < 5; i++)
        {
            Ui(minigames.pvpPanelAttempts, "attempt" + i);
            Ui(minigames.match3PanelAttempts, "attempt" + i);
        }
        minigames.cataball = GameButton(panels[3], "cataball");
        minigames.match3 = GameButton(panels[3], "match3");
        minigames.wheelfortune = GameButton(panels[3], "wheelfortune");

        // A tap on an achievement shows it in the detail window.
        var achieveDetail = Hidden(panels[6], "achieveDetailWindow").AddComponent<AchieveDetailWindow>();
        // One element per entry of StaticData.AchieveStore, in its order; an empty store gives no
        // elements.
        var achievements = new AchievementElement[StaticData.AchieveStore.Count];
        for (int i = 0; i < achievements.Length; i++)
        {
            achievements[i] = Ui(panels[6], "achievement" + i, typeof(Button)).AddComponent<AchievementElement>();
            // The chained assignment sets both the element's id and a local copied in this
            // iteration, so each button's closure keeps its own achievement id.
            int id = achievements[i].id = StaticData.AchieveStore[i].id;
            // Show runs before the window is activated, so it is filled while still hidden.
            achievements[i].GetComponent<Button>().onClick.AddListener(() => { achieveDetail.Show(id); achieveDetail.gameObject.SetActive(true); });
        }
        Set(panels[6].GetComponent<AchivePanel>(), "playerAchievs", achievements);

        // The grid layout and its SizeFiitter sit on the same object, and the fitter measures its
        // own transform.
        var grid = Ui(panels[4], "playerCatsContent", typeof(GridLayoutGroup)).AddComponent<SizeFiitter>();
        Set(grid, "container", grid.transform);
        grid.itemsInRowCount = 3;
        // Three 200-unit cells per row make rows 600 units wide before any spacing.
        grid.cellSize = new Vector2(200f, 200f);
        Set(panels[4].GetComponent<CatCollectionPanel>(), "playerCatsContent", grid.GetComponent<GridLayoutGroup>());

        var questItems = new List<DailyQuestUIItem>();
        // Three quest rows, quest0 to quest2, handed to the panel as a list.
        for (int i = 0; i < 3; i++)
            questItems.Add(Ui(panels[7], "quest" + i).AddComponent<DailyQuestUIItem>());
        Set(panels[7].GetComponent<DailyQuestPanel>(), "items", questItems);

        var comics = Hidden(canvas, "MapComicsPanel", typeof(MapComicsController));
        // The comic pages start hidden, page0 to page2.
        for (int i = 0; i < 3; i++)
            Hidden(comics, "page" + i);
        Set(ui, "MapComicsPanel", comics);

        // Windows: the scripts use them as AlertDialogs, some with their own script beside it.
        Window(ui, canvas, "catchedCatWindow", typeof(CatchedCatWindow));
        // The four prize sprites go in this order: gold balls, silver balls, tickets, coins.
        Set(Window(ui, canvas, "levelUpWindow", typeof(LevelUpWindow)).GetComponent<LevelUpWindow>(), "prizes",
            new[] { new Sprite { name = "gold_balls" }, new Sprite { name = "silver_balls" }, new Sprite { name = "tickets" }, new Sprite { name = "coins" } });
        Window(ui, canvas, "getAchieveWindow", typeof(TakeAchieveWindow));
        Window(ui, canvas, "getQuestWindow", typeof(TakeDailyQuestWindow));
        // The completed quest's button takes the reward and closes the window.
        var completeQuest = Window(ui, canvas, "completeQuestWindow", typeof(CompleteDailyQuestWindow));
        // Listeners run in the order added: the reward is taken first, then the dialog's OK
        // handler runs.
        var takeReward = Ui(completeQuest, "takeRewardButton", typeof(Button)).GetComponent<Button>().onClick;
        takeReward.AddListener(completeQuest.GetComponent<CompleteDailyQuestWindow>().TakeReward);
        takeReward.AddListener(completeQuest.GetComponent<AlertDialog>().OnOkClick);
        // The detail window gets its own new badge array, built the same way as each collection
        // cell's.
        Set(Window(ui, canvas, "catDetailWindow", typeof(CatDetailInfoWindow)).GetComponent<CatDetailInfoWindow>(), "levelTopSprites", StepSprites());
        Window(ui, canvas, "getPrizeWindow", typeof(PrizeDetailWindow));
        // These windows carry only AlertDialog and are each stored in the UIController field of
        // the same name.
        foreach (var name in new[] { "tutorialHintWindow", "alertWindow", "messageWindow", "notHaveMoneyWindow",
            "tutorialEndedWindow", "freeMoneyNotAvailableWindow", "lostCatWindow", "AddTimeWindow", "NotConnectionWindow" })
            Window(ui, canvas, name);
        // Unlike the other windows, this one is not stored in any UIController field.
        Hidden(canvas, "stockDialog", typeof(StockDialog)); // StockManager finds it under the canvas
        var choosePlayer = Window(ui, canvas, "choosePlayerWindow", typeof(PlayerLoginWindow), typeof(ButtonHighlightGroup));
        var sexes = choosePlayer.GetComponent<ButtonHighlightGroup>();
        // The male button comes first in the highlight group, the female second.
        sexes.buttons = new[] { SexButton(choosePlayer, PlayerSex.MALE), SexButton(choosePlayer, PlayerSex.FEMALE) };
        tutorial.playerChooseWindow = sexes;

        // The game views: custom and AR, switched by CameraSceneController.
        var gameController = new GameObject("GameController").AddComponent<GameController>();
        var throwController = new GameObject("ThrowController").AddComponent<ThrowController>();
        var catchController = new GameObject("ObjectCatchController").AddComponent<ObjectCatchController>();
        var gameView = Ui(canvas, "GameViewController").AddComponent<GameViewController>();
        var ballSwitch = Ui(canvas, "BallSwitchController").AddComponent<BallSwitchController>();
        var ballButtons = Hidden(ballSwitch.gameObject, "buttons");
        for (int i = 0; i < 3; i++)
        {
            // A for loop shares one variable across iterations, so capturing i directly would make
            // every button pass 3. The copy gives ball0 type 0, ball1 type 1 and ball2 type 2.
            int type = i;
            Ui(ballButtons, "ball" + i, typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(() => ballSwitch.OnTypeButtonClick(type));
        }
        Set(ballSwitch, "buttons", ballButtons);
        // These three are plain UI objects under the game view, given to the tutorial as handles.
        tutorial.backFromGameButton = Ui(gameView.gameObject, "backFromGameButton");
        tutorial.ARButton = Ui(gameView.gameObject, "ARButton");
        tutorial.screenShotButton = Ui(gameView.gameObject, "screenShotButton");

        var custom = new GameObject("CustomGameScene");
        // Each view's camera is the main camera while it shows.
        var gameCamera = Child(custom, "GameCamera").AddComponent<Camera>();
        gameCamera.tag = "MainCamera";
        // The cat stands 10 units ahead of the ball.
        var customCanvas = Ui(custom, "Canvas");
        customCanvas.transform.localPosition = new Vector3(0f, 0f, 10f);
        var simpleCat = Ui(customCanvas, "simpleCatchObject", typeof(Image), typeof(Animator)).AddComponent<AnimatedCat>();
        Set(catchController, "simpleCatchObject", simpleCat);
        // The custom view's detector sits under the view's root, while the AR detector below is a
        // child of the AR cat and moves with it.
        Set(catchController, "catDetector", Detector(custom, "catDetector", simpleCat));
        Set(catchController, "movableCamera", gameCamera.gameObject.AddComponent<Movable>());
        throwController.CustomSceneGround = Ground(custom, "CustomSceneGround");
        throwController.ObjectSpawnPlace = Child(custom, "ObjectSpawnPlace").transform;
        throwController.mainCam = gameCamera.transform;
        Set(throwController, "CustomSceneDetector", Swipe(customCanvas));
        // A throw's force is kept within 5 to 10 in the custom view.
        throwController.MinForce = 5f;
        throwController.MaxForce = 10f;
        var restingBall = Ball("Ball");
        // The local position stays at zero, so the resting ball sits exactly on the spawn place.
        restingBall.transform.SetParent(throwController.ObjectSpawnPlace, false);
        Set(throwController, "currBall", restingBall.GetComponent<AnimatedBall>());

        var ar = new GameObject("ARGameScene");
        var arCamera = Child(ar, "ARCamera");
        arCamera.AddComponent<Camera>();
        arCamera.tag = "MainCamera";
        var vr = arCamera.AddComponent<VRController>();
        vr.sensitivity = 50f;
        // The array holds only the AR camera's transform, so that camera is what the VR controller
        // turns.
        Set(vr, "VRObjectsTrans", new[] { arCamera.transform });
        var arCanvas = Ui(ar, "Canvas");
        arCanvas.transform.localPosition = new Vector3(0f, 0f, 10f);
        var arCat = Ui(arCanvas, "catchObject", typeof(Image), typeof(Animator)).AddComponent<AnimatedCat>();
        Set(catchController, "catchObject", arCat);
        catchController.tutorialPosition = new Vector2(0f, 9.7f); // where a tutorial throw (force 40..50) passes 10 ahead
        Set(catchController, "catchCircle", Ui(arCanvas, "catchCircle", typeof(Image)).AddComponent<AnimatedCircle>());
        // Parented to the cat, the AR detector follows the cat as the rotator moves it.
        Set(catchController, "ARCatDetector", Detector(arCat.gameObject, "ARCatDetector", arCat));
        throwController.ARSceneGround = Ground(ar, "ARSceneGround");
        throwController.ARObjectSpawnPlace = Child(ar, "ARObjectSpawnPlace").transform;
        Set(throwController, "ARSceneDetector", Swipe(arCanvas));
        var rotator = ar.AddComponent<AnimateObjectRotator>();
        Set(rotator, "vrController", vr);
        Set(rotator, "target", arCat);
        // The game controller, the rotator and the AR camera share one VRController.
        Set(gameController, "vrController", vr);
        Set(gameController, "imageCamera", Child(arCamera, "CameraPlane").AddComponent<CameraPlane>());
        Set(gameController, "objectRoatator", rotator);

        // The caught window's button closes it and goes back to the map.
        var caught = canvas.transform.Find("catchedCatWindow").GetComponent<AlertDialog>();
        var backToMap = Ui(caught.gameObject, "okButton", typeof(Button)).GetComponent<Button>().onClick;
        // The dialog's OK handler runs before the game view's back handler.
        backToMap.AddListener(caught.OnOkClick);
        backToMap.AddListener(gameView.OnGameBackButtonClick);

        // The add-time window: OK plays the video for more time, cancel lets the cat go.
        var addTime = canvas.transform.Find("AddTimeWindow").GetComponent<AlertDialog>();
        Ui(addTime.gameObject, "addTimeButton", typeof(Button)).GetComponent<Button>().onClick.AddListener(gameView.ClickAddTimeButton);
        var letGo = Ui(addTime.gameObject, "letGoButton", typeof(Button)).GetComponent<Button>().onClick;
        // Cancelling closes the dialog first, then the catch controller releases the cat.
        letGo.AddListener(addTime.OnCancelClick);
        letGo.AddListener(catchController.ReleaseObject);

        var scenes = new GameObject("CameraSceneController").AddComponent<CameraSceneController>();
        // The five map roots, listed so the controller can tell them apart from the two game
        // views.
        scenes.mapObjects = new List<GameObject> { mapController.gameObject, world.gameObject, generator.gameObject, player.gameObject, mapCamera.gameObject };
        // Starts as an empty list, not null.
        Set(scenes, "gameObjects", new List<GameObject>());
        Set(scenes, "CustomGameScene", custom);
        Set(scenes, "ARGameScene", ar);
        Set(scenes, "mapCamera", mapCamera);
        Set(scenes, "gameCamera", gameCamera);
    }

    /// <summary>
    /// Every window gets AlertDialog first, then the given scripts, and starts hidden. The
    /// UIController field named after the window receives what GetComponent&lt;Dialog&gt;() finds
    /// on it.
    /// </summary>
    static GameObject Window(UIController ui, GameObject canvas, string name, params System.Type[] scripts)
    {
        var window = Hidden(canvas, name, typeof(AlertDialog));
        foreach (var type in scripts)
            window.AddComponent(type);
        Set(ui, name, window.GetComponent<Dialog>());
        return window;
    }

    static HighlightButton SexButton(GameObject window, PlayerSex sex)
    {
        var button = Ui(window, sex.ToString(), typeof(Image), typeof(Button)).AddComponent<HighlightButton>();
        // The button's ID is the enum's integer value.
        button.ID = (int)sex;
        return button;
    }

    // A minigame's button with its three children (picture, name, lock).
    static Button GameButton(GameObject panel, string name)
    {
        var button = Ui(panel, name, typeof(Image), typeof(Button));
        // Children are named after the button with an index, e.g. cataball0 to cataball2.
        for (int i = 0; i < 3; i++)
            Ui(button, name + i);
        return button.GetComponent<Button>();
    }

    // The trigger a thrown ball flies into: at the cat it catches for.
    static Detector Detector(GameObject parent, string name, AnimatedCat cat)
    {
        var go = Child(parent, name);
        // A trigger collider, so a ball passes through it and reports contact instead of bouncing
        // off.
        go.AddComponent<BoxCollider>().isTrigger = true;
        var detector = go.AddComponent<Detector>();
        // Each detector is tied to the one cat it is given.
        Set(detector, "cat", cat);
        return detector;
    }

    // The swipe area: a swipe up of one inch throws the ball onto the cat.
    static ThrowDetector Swipe(GameObject canvas)
    {
        var detector = Ui(canvas, "ThrowDetector").AddComponent<ThrowDetector>();
        // A ratio of 7 for both the custom and the AR swipe areas.
        detector.throwRatio = 7f;
        return detector;
    }

    // The floor a missed ball falls onto (AnimatedBall looks for the tag "Ground").
    static Transform Ground(GameObject parent, string name)
    {
        var ground = Child(parent, name);
        ground.tag = "Ground";
        // With its centre 5 below the parent and a height of 1, the ground's top face is at -4.5
        // and spans 100 by 100 units.
        ground.transform.localPosition = new Vector3(0f, -5f, 0f);
        ground.AddComponent<BoxCollider>().size = new Vector3(100f, 1f, 100f);
        return ground.transform;
    }
}
