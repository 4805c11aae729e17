// The scenes of the game as plain layouts built in code: only the objects that each script's fields
// point at. Engine scenes are not written; the example and the tests share these builders.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder creates objects at the root or under a given parent and fills the script fields
/// that point at them. Wiring is done by assigning fields or adding listeners, so the name strings
/// and tags chosen here are what later lookups match: GameObject.Find, ChangeCameraTo and tag
/// checks.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Pairs each scene name with its builder. Shop gets only a root Coins bar, built by Coins with
    /// a null parent. The two resources are made once, here, so OilAddCanvas is built at
    /// registration rather than when a scene loads. OilWarning is the same string that OilPanel
    /// puts in warningSoundName.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("Cover", Cover);
        Host.AddScene("Loading", Loading);
        Host.AddScene("Garage", Garage);
        Host.AddScene("ingameDay", IngameDay);
        Host.AddScene("Shop", () => Coins(null));
        Host.AddResource("OilAddCanvas", OilAddCanvas());
        Host.AddResource("OilWarning", new AudioClip());
    }

    /// <summary>
    /// SetParent with worldPositionStays false keeps the new object's local position, rotation and
    /// scale at their defaults under parent; a null parent leaves it at the root. With active false
    /// the object starts hidden, as the oil warning flags and the RecieveGoods camera do.
    /// </summary>
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each call makes a new object, so components from two calls never share one. Callers that
    /// need several components on one object add them to its gameObject directly, as Counter does.
    /// </summary>
    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// The object name and tweenName are the same string: Panel("Setting", ui) gives an object
    /// Setting with tweenName Setting. Panels that no field keeps, such as Cover, Setting and
    /// FreeModePanel, exist only as objects in the scene.
    /// </summary>
    public static UITween Panel(string tweenName, Transform parent = null)
    {
        UITween tween = Add<UITween>(tweenName, parent);
        tween.tweenName = tweenName;
        return tween;
    }

    /// <summary>
    /// position is set as a world position after parenting. Callers that need an offset from the
    /// parent pass zero here and set localPosition afterwards, as ParkArea does.
    /// </summary>
    public static T Box<T>(string name, Vector3 position, Vector3 size, bool trigger, Transform parent = null) where T : Collider
    {
        T box = Add<T>(name, parent);
        box.transform.position = position;
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// DoAnimatonNum.StartAnimation finds its Text with GetComponent, so the counter has to sit on
    /// the same object as the Text. That is why it is added to text.gameObject rather than through
    /// Add.
    /// </summary>
    static Text Counter(string name, Transform parent)
    {
        Text text = Add<Text>(name, parent);
        text.gameObject.AddComponent<DoAnimatonNum>();
        return text;
    }

    /// <summary>
    /// The root must be named Cover, because Program finds it with GameObject.Find and sends each
    /// tapped handler to it with SendMessage. Each of the three modes gets a locked image, a normal
    /// image and an unlock tween.
    /// </summary>
    public static void Cover()
    {
        Cover cover = Add<Cover>("Cover");
        Transform ui = cover.transform;
        cover.music = Add<Toggle>("Music", ui);
        cover.sound = Add<Toggle>("Sound", ui);
        // Both toggles and, further down, the FreeModePopPanel's UnlockMode event are wired
        // straight to Cover's handlers. Changing a toggle or raising UnlockMode therefore calls
        // into cover.
        cover.music.onValueChanged.AddListener(cover.OnMusic);
        cover.sound.onValueChanged.AddListener(cover.OnSound);
        cover.LockFreemodeImage = Obj("LockFreemode", ui);
        cover.nomalFreemodeImage = Obj("Freemode", ui);
        cover.LockHelicopterFreemodeImage = Obj("LockHelicopterFreemode", ui);
        cover.nomalHelicopterFreemodeImage = Obj("HelicopterFreemode", ui);
        cover.LockHelicopterLevelImage = Obj("LockHelicopterLevel", ui);
        cover.nomalHelicopterLevelImage = Obj("HelicopterLevel", ui);
        cover.carFreeModeTween = Panel("CarFreeModeUnlock", ui);
        cover.helicopterFreeModeTween = Panel("HelicopterFreeModeUnlock", ui);
        cover.helicopterLevelModeTween = Panel("HelicopterLevelUnlock", ui);
        Panel("Cover", ui);
        Panel("Setting", ui);
        Panel("FreeModePanel", ui);
        // This coin bar is a child of the Cover UI, unlike the Shop one, which sits at the root.
        Coins(ui);
        FreeModePopPanel pop = Add<FreeModePopPanel>("FreeModePopPanel", ui);
        pop.UnlockMode.AddListener(cover.UnlockFreeMode);
    }

    public static Coins Coins(Transform parent)
    {
        Coins coins = Add<Coins>("Coins", parent);
        coins.text = Add<Text>("CoinsText", coins.transform);
        coins.addButton = Add<Button>("AddCoins", coins.transform);
        // addButtonImage is an Image on the AddCoins button's own object, not a separate child.
        // Both sprites are new, empty Sprite instances.
        coins.addButtonImage = coins.addButton.gameObject.AddComponent<Image>();
        coins.bg = Add<Image>("CoinsBg", coins.transform);
        coins.normalSprite = new Sprite();
        coins.disableAddButtonSprite = new Sprite();
        return coins;
    }

    public static void Loading()
    {
        Loading loading = Add<Loading>("Loading");
        loading.loading = Add<Image>("Bar", loading.transform);
        loading.loading.fillAmount = 0;
        // NormalTips is a bare object named Spinner with no components.
        loading.NormalTips = Obj("Spinner", loading.transform);
        loading.freeTips = Add<Text>("FreeTips", loading.transform);
        loading.freeTipsList = new string[]
        {
            "Stop inside a bus stop to pick up passengers.",
            "Watch your fuel: an empty tank stops the bus.",
            "Catch the thief to earn a cash reward.",
            "Free mode: drive anywhere, take passengers, earn money."
        };
    }

    public static void Garage()
    {
        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 3, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraTouchCtrl>().angle = new Vector3(20, 0, 0);
        GameObject people = Obj("GaragePeople");
        people.AddComponent<Animator>();
        people.AddComponent<GaragePeopleAI>();

        // Garage.Start picks its eight vehicle keys from the user's saved vehicle, so this object
        // needs no fields set. The unlock check is pointed at it through targetGarage, and the
        // check's four badge objects are its children.
        Garage garage = Add<Garage>("Garage");
        GarageUnlockCheck check = Add<GarageUnlockCheck>("UnlockCheck", garage.transform);
        check.targetGarage = garage;
        check.paintUnlockAvailable = Obj("PaintBadge", check.transform);
        check.tyreUnlockAvailable = Obj("TyreBadge", check.transform);
        check.upgradeAvailable = Obj("UpgradeBadge", check.transform);
        check.buyCarAvailable = Obj("BuyBadge", check.transform);
        // Canvas is a bare object without a Canvas component; it only groups the coin bar and the
        // oil panel.
        Transform ui = Obj("Canvas").transform;
        Coins(ui);
        OilPanel(ui);
    }

    public static OiShowlPanel OilPanel(Transform parent)
    {
        OiShowlPanel panel = Add<OiShowlPanel>("OilPanel", parent);
        Transform t = panel.transform;
        panel.pesentText = Add<Text>("Percent", t);
        panel.pesentImage = Add<Image>("Gauge", t);
        panel.remainText = Add<Text>("RefillTime", t);
        panel.realMoneyBuy_OilFlag = Add<Image>("PaidFlag", t);
        panel.button = Obj("AddOil", t);
        // Both warning flags start inactive. Each vehicle kind gets a one-element icon array.
        panel.warningFlag = Obj("CarWarning", t, false);
        panel.warningFlag2 = Obj("HelicopterWarning", t, false);
        panel.warningSoundName = "OilWarning";
        panel.oilCar = new GameObject[] { Obj("CarIcon", t) };
        panel.oilHelicopter = new GameObject[] { Obj("HelicopterIcon", t) };
        return panel;
    }

    // The refill popup that OiShowlPanel makes from Resources when the fuel runs out.
    public static GameObject OilAddCanvas()
    {
        // Register hands the result to Host.AddResource under the name OilAddCanvas, so this runs
        // once at registration. Every child is created under root before root is returned.
        GameObject root = Obj("OilAddCanvas");
        Host.AsPrefab(root);
        Transform t = root.transform;
        OilAddCanvas canvas = root.AddComponent<OilAddCanvas>();
        canvas.WatchReward = Add<RewardWatchAdButton>("WatchAd", t);
        canvas.watchADsMask = Obj("WatchAdMask", t);
        canvas.buyButtonMask = Obj("BuyMask", t);
        canvas.buyButton = Obj("Buy", t);
        canvas.waitBuyButton = Obj("WaitBuy", t);
        canvas.remainTime_24Hour = Add<Text>("Remain24Hour", t);
        canvas.remainTime_OneLife = Add<Text>("RemainOne", t);
        canvas.watchAdAwardPesentText = Add<Text>("WatchAdPercent", t);
        canvas.garageButton = Obj("Garage", t);
        canvas.coinPrice = 200;
        canvas.coinPriceText = Add<Text>("CoinPrice", t);
        canvas.coinAddPesentText = Add<Text>("CoinPercent", t);
        canvas.realMoneyText = Add<Text>("Price", t);
        return root;
    }

    public static void IngameDay()
    {
        CarParkGameRule rule = Add<CarParkGameRule>("GameRule");
        // time 120 is the countdown that CarParkGameRule.Update lowers each frame, opening fail at
        // 0 outside free mode.
        rule.time = 120;
        rule.carTotal = 10;
        rule.normalCamera = Obj("Main Camera");
        rule.normalCamera.tag = "MainCamera";
        rule.normalCamera.AddComponent<Camera>();
        // ChangeCameraTo picks cameras by object name, so RecieveGoods is the name it must be
        // called with. This object starts inactive and has no Camera component.
        rule.cameras = new GameObject[] { Obj("RecieveGoods", null, false) };
        rule.userCar = Car();
        rule.uiCtrl = Hud(rule);
        // A single bay at world (0, 0, 60), placed at the root with no parent.
        ParkArea(Vector3.zero, new Vector3(0, 0, 60));

        // Everything from the oil check to the thief is parented under FreeMode, which FreeModeUI
        // holds as its only free-mode entry. LevelMode is an empty object for the other mode.
        FreeModeUI modeUI = Add<FreeModeUI>("FreeModeUI");
        GameObject free = Obj("FreeMode");
        modeUI.freeModeUI = new GameObject[] { free };
        modeUI.nomalModeUI = new GameObject[] { Obj("LevelMode") };
        modeUI.carVehicle = new GameObject[] { rule.userCar.gameObject };
        modeUI.helicopterVehicle = new GameObject[] { Helicopter() };
        // The passenger marker is a child of the bus, so it moves with it.
        modeUI.passager = Obj("Passenger", rule.userCar.transform);
        Add<OilUseCheck>("OilUseCheck", free.transform);
        OilPanel(free.transform);
        CheckPoints(free.transform);
        Thief(free.transform);
    }

    // The player's bus: the root carries the Rigidbody; its collider child carries the door route.
    static RCCCarControllerV2 Car()
    {
        GameObject car = Obj("Car");
        // The Player tag sits on the root because FreeModeThief checks the tag of
        // other.transform.root, and the collider that touches the thief is the Body child.
        car.tag = "Player";
        car.AddComponent<Rigidbody>();
        car.AddComponent<ControlCarSpeed>();
        BoxCollider body = Box<BoxCollider>("Body", Vector3.zero, new Vector3(2, 2, 4), false, car.transform);
        BusRoadInfo info = body.gameObject.AddComponent<BusRoadInfo>();
        // BusRoadInfo treats the second-to-last point as the door, so the order Step, Door, Seat
        // puts Door at list[1]. Step sits at local (2, 0, 1), Door at (1, 0, 1), and Seat stays at
        // the Body's origin.
        info.list = new Transform[]
        {
            Obj("Step", body.transform).transform,
            Obj("Door", body.transform).transform,
            Obj("Seat", body.transform).transform
        };
        info.list[0].localPosition = new Vector3(2, 0, 1);
        info.list[1].localPosition = new Vector3(1, 0, 1);
        // The controller is added last and returned, so rule.userCar points at the root Car
        // object.
        return car.AddComponent<RCCCarControllerV2>();
    }

    static CarParkUICtrl Hud(CarParkGameRule rule)
    {
        CarParkUICtrl ui = Add<CarParkUICtrl>("HUD");
        Transform t = ui.transform;
        ui.gameRule = rule;
        ui.gameTimeText = Add<Text>("Time", t);
        ui.goodText = Add<Text>("Good", t);
        ui.infoText = Add<Text>("Info", t);
        ui.pause = Panel("Pause", t).gameObject;
        ui.win = Panel("win", t).gameObject;
        ui.fail = Panel("Fail", t).gameObject;
        // The pause, win and fail panels start hidden.
        ui.pause.SetActive(false);
        ui.win.SetActive(false);
        ui.fail.SetActive(false);
        // The three bonus counters and three info texts are children of the win panel.
        ui.starBonue = Counter("StarBonus", ui.win.transform);
        ui.timeBonus = Counter("TimeBonus", ui.win.transform);
        ui.totalBonus = Counter("TotalBonus", ui.win.transform);
        ui.starInfo = Add<Text>("StarInfo", ui.win.transform);
        ui.timeInfo = Add<Text>("TimeInfo", ui.win.transform);
        ui.missinfo = Add<Text>("MissInfo", ui.win.transform);
        ui.blackmask = Obj("BlackMask", t);
        ui.ctrls = new GameObject[] { Obj("SteeringWheel", t), Obj("Arrows", t), Obj("HelicopterStick", t) };
        ui.lightButton = Add<LightButton>("Light", t);
        ui.bestTime = Add<Text>("BestTime", t);
        ui.cashReward = Add<FlyingMoney>("CashReward", t);
        // The +400 text starts hidden. It is a child of CashReward and is the FlyingMoney's
        // targetText.
        Text cash = Add<Text>("Cash", ui.cashReward.transform);
        cash.text = "+400";
        cash.gameObject.SetActive(false);
        ui.cashReward.targetText = cash.transform;
        Add<FinalPosition>("MoneyIcon", t).transform.position = new Vector3(-600, 300, 0);
        ui.ThiefCamera = Obj("ThiefCamera", t);
        ui.startBlack = Add<CanvasGroup>("StartBlack", t);
        // A second panel with tweenName win is renamed Result, so the two win panels differ only
        // by object name. The free-mode result texts and counters are its children.
        ui.result = Panel("win", t).gameObject;
        ui.result.name = "Result";
        ui.result.SetActive(false);
        ui.FreeModeInfo = Add<Text>("FreeModeInfo", ui.result.transform);
        ui.FreeModeReward = Counter("FreeModeReward", ui.result.transform);
        ui.FreeModeGuideInfo = Add<Text>("GuideInfo", ui.result.transform);
        ui.FreeModeGuideReward = Counter("GuideReward", ui.result.transform);
        ui.FreeModeTotal = Counter("FreeModeTotal", ui.result.transform);
        ui.nowMoneyText = Add<Text>("Money", t);
        ui.nowNumText = Add<Text>("Passengers", t);
        ui.totalNum = Add<Text>("PassengerTotal", t);
        ui.helicopterControl = Obj("HelicopterControl", t);
        // The MobileControl, OpenBusDoor and ShowInfo panels are built without being stored in any
        // field.
        Panel("MobileControl", t);
        Panel("OpenBusDoor", t);
        Panel("ShowInfo", t);
        return ui;
    }

    // A parking bay: a centre trigger and four side triggers around it.
    public static ParkArea2 ParkArea(Vector3 local, Vector3 world, Transform parent = null)
    {
        // localPosition is set first. With no parent, the world argument then replaces it; with a
        // parent, world is ignored. IngameDay passes (0, 0, 60) at the root, while Stop passes
        // zeros under the stop.
        ParkArea2 area = Add<ParkArea2>("ParkArea", parent);
        area.transform.localPosition = local;
        if (parent == null) area.transform.position = world;
        Transform t = area.transform;
        area.center = Box<BoxCollider>("Center", Vector3.zero, new Vector3(1, 2, 1), true, t).gameObject.AddComponent<ParkTriger>();
        area.center.transform.localPosition = Vector3.zero;
        // Box places each trigger at world zero before it is moved to its local offset. Sides[0]
        // ends at (3, 0, 0), Sides[1] at (-3, 0, 0), Sides[2] at (0, 0, 4) and Sides[3] at (0, 0,
        // -4), around the centre at the area's origin.
        Vector3[] sides = { new Vector3(3, 0, 0), new Vector3(-3, 0, 0), new Vector3(0, 0, 4), new Vector3(0, 0, -4) };
        area.Sides = new ParkTriger[4];
        for (int i = 0; i < 4; i++)
        {
            area.Sides[i] = Box<BoxCollider>("Side" + i, Vector3.zero, new Vector3(1, 2, 1), true, t).gameObject.AddComponent<ParkTriger>();
            area.Sides[i].transform.localPosition = sides[i];
        }
        area.bar = Add<ParkInfo>("Bar", t);
        return area;
    }

    static GameObject Helicopter()
    {
        GameObject heli = Obj("Helicopter");
        // Tagged Player like the bus, so FreeModeThief's root tag check accepts the helicopter
        // too.
        heli.tag = "Player";
        heli.AddComponent<Helicopter>();
        ReachLand land = heli.AddComponent<ReachLand>();
        land.ray = Obj("Ray", heli.transform).transform;
        // Setting forward to -Vector3.up points the Ray child straight down.
        land.ray.forward = -Vector3.up;
        // << binds tighter than |, so groundLayer is 1 | 16 = 17 (layers 0 and 4) and waterLayer
        // is 16 (layer 4 alone). Layer 4 is therefore in both masks.
        land.groundLayer = 1 | 1 << 4;
        land.waterLayer = 1 << 4;
        land.groundParticleSystemRoot = Obj("Dust", heli.transform).transform;
        land.particleSystem = Add<ParticleSystem>("DustParticles", land.groundParticleSystemRoot);
        land.waterParticle = Obj("Spray", heli.transform);
        land.seaSource = heli.AddComponent<AudioSource>();
        return heli;
    }

    // Free-mode stops: boarding and alighting stop prefabs and where they may appear.
    static void CheckPoints(Transform parent)
    {
        FreeModeCheckPoint points = Add<FreeModeCheckPoint>("CheckPoints", parent);
        points.maxNum = 10;
        points.onPointPrefab = Stop(true);
        points.offPointPrefab = Stop(false);
        points.onPointPositionParent = Obj("OnPoints", points.transform).transform;
        points.offPointPositionParent = Obj("OffPoints", points.transform).transform;
        // Eight markers go on each side. On-points sit at x = 100 + 40i, from 100 up to 380 for i
        // = 7; off-points mirror them from -100 to -380.
        for (int i = 0; i < 8; i++)
        {
            Obj("On" + i, points.onPointPositionParent).transform.position = new Vector3(100 + 40 * i, 0, 0);
            Obj("Off" + i, points.offPointPositionParent).transform.position = new Vector3(-100 - 40 * i, 0, 0);
        }
        // Called only after all sixteen markers are placed under their parents, so every marker
        // exists when it runs.
        points.GetAllPointPosition();
    }

    static GameObject Stop(bool boarding)
    {
        // Each call builds its own prefab roots: the stop, plus a separate Passenger prefab at the
        // root. The boarding and alighting stops therefore never share a passenger.
        GameObject stop = Obj(boarding ? "OnPoint" : "OffPoint");
        Host.AsPrefab(stop);
        ParkArea2 area = ParkArea(Vector3.zero, Vector3.zero, stop.transform);
        Transform bay = Obj("Bay", stop.transform).transform;
        Transform walk = Obj(boarding ? "Queue" : "Sidewalk", stop.transform).transform;
        // The walk point sits 4 along x from the stop's origin, while the bay and the park area
        // stay at zero.
        walk.localPosition = new Vector3(4, 0, 0);
        GameObject passenger = Host.AsPrefab(Obj("Passenger"));
        passenger.AddComponent<Animator>();
        // A boarding stop gets FreeModeOn with the walk point (Queue) as firstPoint. An alighting
        // stop gets FreeModeOff with it (Sidewalk) as lastPoint. Both get the bay, the park area
        // and a one-passenger array.
        if (boarding)
        {
            FreeModeOn on = stop.AddComponent<FreeModeOn>();
            on.parkArea = area;
            on.endPoint1 = bay;
            on.firstPoint = walk;
            on.guardPrefab = new GameObject[] { passenger };
        }
        else
        {
            FreeModeOff off = stop.AddComponent<FreeModeOff>();
            off.parkArea = area;
            off.endPoint1 = bay;
            off.lastPoint = walk;
            off.guardPrefab = new GameObject[] { passenger };
        }
        return stop;
    }

    // The thief runs along its road points; the player's bus catches it.
    static void Thief(Transform parent)
    {
        Add<ThiefRoadContorller>("ThiefRoad", parent);
        GameObject thief = Obj("Thief", parent);
        thief.tag = "Thief";
        // The thief starts at z 200, beyond the bay at z 60.
        thief.transform.position = new Vector3(0, 0, 200);
        // The CharacterController is a trigger, so the bus entering it raises
        // FreeModeThief.OnTriggerEnter. That handler calls OnCrash on the normalRobberMove added
        // to this same object.
        thief.AddComponent<CharacterController>().isTrigger = true;
        thief.AddComponent<Animator>();
        normalRobberMove robber = thief.AddComponent<normalRobberMove>();
        thief.AddComponent<FreeModeThief>();
        robber.isReadyToWalk = true;
        robber.moveSpeed = 6;
        robber.targetPosition = Obj("FlyTarget", thief.transform).transform;
        robber.targetPosition.localPosition = new Vector3(0, 3, 5);
        robber.effect = Obj("Boost", thief.transform);
        // Four road points, at z 240, 280, 320 and 360 with index 0 to 3, share the thief's parent
        // and are appended to RoadPoints in index order.
        for (int i = 0; i < 4; i++)
        {
            ThiefRoadPoint point = Box<BoxCollider>("ThiefPoint" + i, new Vector3(0, 0, 240 + 40 * i), new Vector3(2, 2, 2), true, parent).gameObject.AddComponent<ThiefRoadPoint>();
            point.index = i;
            robber.RoadPoints.Add(point.transform);
        }
    }
}
