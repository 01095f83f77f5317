/*
 * Builds the "Launch" and "UI" scenes in code and drives them a frame at a time. Register hands
 * both builders to SceneManager once, and Boot then points the save path at saveDir, loads one
 * scene and steps a frame. BuildMain creates cameras, canvas and managers, lets BuildUI wire every
 * screen to UIRoot, then fills PlanMgr's fields with positions and with prefab templates made by
 * the small builder helpers. Fill uses reflection to give each still-unset public widget field a
 * blank child. Run, Tap, Drag and Click feed time, mouse and button presses through
 * PlayerLoop.Step, and Show prints the state as text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part of the Unity player: builds the two scenes that the scripts expect, as the
/// editor's scene files would (objects, prefabs, inspector fields and button wiring), runs frames
/// and feeds the mouse. No game logic lives here.
/// </summary>
public static class Host
{
    /// <summary>
    /// One frame lasts 1/60 s; every helper below steps by this.
    /// </summary>
    public const float Frame = 1 / 60f;
    /// <summary>
    /// Guards Register, so a second Boot does not hand SceneManager the builders again.
    /// </summary>
    static bool registered;

    public static void Register()
    {
        if (registered)
        {
            return;
        }
        registered = true;
        SceneManager.Register("Launch", BuildLaunch);
        SceneManager.Register("UI", BuildMain);
    }

    /// <summary>Starts the game with its saves in saveDir: the launch scene, or straight into "UI".</summary>
    public static void Boot(string saveDir, bool launch = false)
    {
        Register();
        Application.persistentDataPath = saveDir;
        // Index 0 is the launch scene and 1 is "UI", matching the order in which Register adds
        // them.
        SceneManager.LoadScene(launch ? 0 : 1);
        // The loaded scene gets its first frame before Boot returns.
        PlayerLoop.Step(Frame);
    }

    public static void Run(float seconds)
    {
        // Steps whole frames while the summed time is below seconds: 1 s gives about 60 frames
        // (float rounding can add one), and 0 or less gives none.
        for (float t = 0; t < seconds; t += Frame)
        {
            PlayerLoop.Step(Frame);
        }
    }

    public static void Tap(float x, float y)
    {
        // Equal end points make Drag hold the mouse for one frame and release it on the next.
        Drag(x, y, x, y);
    }

    /// <summary>
    /// Holds the mouse and moves it in ten equal steps, one frame per position (eleven positions
    /// with both ends), then releases it; from (0, 0) to (100, 50), step 5 is at (50, 25).
    /// </summary>
    public static void Drag(float x1, float y1, float x2, float y2)
    {
        Input.mouseHeld = true;
        for (int i = 0; i <= 10; i++)
        {
            Input.mousePosition = new Vector3(x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10);
            PlayerLoop.Step(Frame);
            // A tap stops after the first position instead of stepping ten more frames on the same
            // point.
            if (x1 == x2 && y1 == y2)
            {
                break;
            }
        }
        Input.mouseHeld = false;
        // The release gets a frame of its own, so a script reading the mouse sees it let go.
        PlayerLoop.Step(Frame);
    }

    /// <summary>
    /// Presses the active button named name (or "Parent/Name"): the index-th of them in the order
    /// that Show prints them, or the last without an index; false when there is none.
    /// </summary>
    public static bool Click(string name, int index = -1)
    {
        var named = new List<Button>();
        foreach (Button button in Object.FindObjectsOfType<Button>())
        {
            Transform parent = button.transform.parent;
            // Matches either the bare name or "Parent/Name"; a button whose Button component is
            // disabled never counts.
            if (button.enabled && (button.name == name || (parent != null && parent.name + "/" + button.name == name)))
            {
                named.Add(button);
            }
        }
        if (index < 0)
        {
            // Without an index the last match is pressed; with no matches this gives -1, which the
            // next check rejects.
            index = named.Count - 1;
        }
        if (index < 0 || index >= named.Count)
        {
            return false;
        }
        // The listeners are invoked directly, without moving the mouse; a frame follows before
        // returning.
        named[index].onClick.Invoke();
        PlayerLoop.Step(Frame);
        return true;
    }

    /// <summary>The screen print: each active Text, the GUI labels, and the tappable objects.</summary>
    public static string Show()
    {
        // Sections come in a fixed order: texts, labels, buttons, then objects.
        var sb = new StringBuilder();
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            // Disabled Texts and empty strings are left out.
            if (text.enabled && text.text != "")
            {
                sb.AppendLine("text " + PathOf(text.transform) + ": " + text.text);
            }
        }
        foreach (string label in GUI.labels)
        {
            sb.AppendLine("label " + label);
        }
        foreach (Button button in Object.FindObjectsOfType<Button>())
        {
            // Buttons are listed without the enabled check that Click uses, in the order
            // FindObjectsOfType returns them, which is also the order Click's index counts.
            sb.AppendLine("button " + PathOf(button.transform));
        }
        foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
        {
            if (box.enabled && Camera.main != null)
            {
                // Only enabled colliders, and only with a main camera; the screen point is cut to
                // whole pixels, which can be given back to tap.
                Vector3 p = Camera.main.WorldToScreenPoint(box.transform.position);
                sb.AppendLine("object " + PathOf(box.transform) + " at " + (int)p.x + " " + (int)p.y);
            }
        }
        return sb.ToString();
    }

    static string PathOf(Transform t)
    {
        // Joins names from the root down, for example "Canvas/UIMain/Task".
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    static void BuildLaunch()
    {
        var camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // The full-screen children below sit at (360, 640), half of 720 x 1280.
        GameObject canvas = UI("Canvas", null, 0, 0, 720, 1280);
        canvas.AddComponent<Canvas>();
        GameObject load = UI("Load", canvas.transform, 360, 640, 720, 1280);
        // Opaque black over the whole screen.
        load.AddComponent<Image>().color = new Color(0, 0, 0, 1);
        load.AddComponent<Lauch>();
    }

    static void BuildMain()
    {
        // The street camera sits 20 units up; the UI camera at 100 is handed to the canvas as
        // worldCamera and to PlanMgr as uiCamera.
        var camera = World("Main Camera", null, new Vector3(0, 20, 0));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var uiCamera = World("UI Camera", null, new Vector3(0, 100, 0)).AddComponent<Camera>();
        GameObject canvasObj = UI("Canvas", null, 0, 0, 720, 1280);
        Canvas canvas = canvasObj.AddComponent<Canvas>();
        canvas.worldCamera = uiCamera;
        new GameObject("EventSystem").AddComponent<EventSystem>();
        new GameObject("GameMgr").AddComponent<GameMgr>();
        new GameObject("GameData").AddComponent<GameData>();
        new GameObject("DayNightMgr").AddComponent<DayNightMgr>();
        new GameObject("SoundMgr").AddComponent<SoundMgr>();
        new GameObject("EffectMgr").AddComponent<EffectMgr>();
        new GameObject("IncomeMgr").AddComponent<IncomeMgr>();
        // The same chain adds MatMgr and fills slot 0 of its mat array with a material named
        // "Grey".
        new GameObject("MatMgr").AddComponent<MatMgr>().mat[0] = new Material { name = "Grey" };
        BuildUI(canvasObj.transform);

        PlanMgr plan = new GameObject("PlanMgr").AddComponent<PlanMgr>();
        plan.uiCamera = uiCamera;
        plan.uiCanvas = canvas;
        plan.playerCamera = camera.AddComponent<CameraController>();
        plan.fps = new GameObject("FPS").AddComponent<FPS>();
        plan.fps.showFps = true;
        plan.earth = World("Earth", null, Vector3.zero).transform;
        for (int i = 0; i < 6; i++)
        {
            // Six plots 3 units apart along x, centred on Earth: -7.5, -4.5, -1.5, 1.5, 4.5, 7.5.
            plan.growPos.Add(World("Grow" + i, plan.earth, new Vector3(-7.5f + 3 * i, 0, 0)).transform);
        }
        for (int i = 0; i < 4; i++)
        {
            // Four end points at z = 4 and x = 12, 14, 16, 18; the first is also endTransform.
            plan.endPosList.Add(World("End" + i, plan.earth, new Vector3(12 + 2 * i, 0, 4)).transform);
        }
        plan.endTransform = plan.endPosList[0];
        plan.startTransform = World("Start", plan.earth, new Vector3(-12, 0, 4)).transform;
        plan.startTransform2 = World("Start2", plan.earth, new Vector3(12, 0, -4)).transform;
        plan.carPeople = World("CarPeople", plan.earth, new Vector3(0, 0, -14)).transform;
        plan.drivePos = World("DrivePos", plan.earth, new Vector3(0, 0, -3)).transform;
        plan.peopleNode = World("People", null, Vector3.zero).transform;
        plan.effectNode = World("Effects", null, Vector3.zero).transform;
        plan.hpNode = UI("HP", canvasObj.transform, 0, 0, 0, 0).transform;
        plan.levelNote = UI("Levels", canvasObj.transform, 0, 0, 0, 0).transform;
        // Super0 and Super1 share their positions with the two speakers; the dancers start hidden.
        plan.super = new[] { World("Super0", null, new Vector3(-2, 0, -3)), World("Super1", null, new Vector3(2, 0, -3)) };
        plan.yingxiang = new[] { World("Speaker0", null, new Vector3(-2, 0, -3)), World("Speaker1", null, new Vector3(2, 0, -3)) };
        foreach (GameObject dancer in plan.super)
        {
            dancer.SetActive(false);
        }

        plan.groundItem = GroundPrefab();
        BuildingUIController level = UIPrefab<BuildingUIController>("Level");
        // The badge's level-up arrows start hidden in the template.
        foreach (GameObject arrow in level.canLevelUp)
        {
            arrow.SetActive(false);
        }
        plan.levelItem = level.gameObject;
        plan.uiBuildingLock = UIPrefab<UIBuildingLock>("Lock").gameObject;
        plan.hpItem = UIPrefab<HPController>("HPBar").gameObject;
        Text income = UIPrefab<Text>("Income");
        // The income text does not take raycasts, so it does not catch taps.
        income.raycastTarget = false;
        plan.incomeItem = income.gameObject;
        // Seventeen walkers: index 0 is the thief, and 1 to 16 are Person1 to Person16.
        plan.peoples = new GameObject[17];
        for (int i = 0; i < plan.peoples.Length; i++)
        {
            plan.peoples[i] = Mover(i == 0 ? "Thief" : "Person" + i);
            if (i == 0)
            {
                // Only a thief is tapped; a visitor on a plot lets the tap through to the plot.
                plan.peoples[i].AddComponent<ThiefController>();
                plan.peoples[i].AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
            }
        }
        // Two car templates, MoneyCar and BlackCar, made like the walkers.
        plan.cars = new[] { Mover("MoneyCar"), Mover("BlackCar") };
        plan.laji = new GameObject[3];
        for (int i = 0; i < plan.laji.Length; i++)
        {
            // Each garbage template holds a child "Collider" that carries both the box and
            // GarbageController.
            GameObject piece = Prefab(new GameObject("Garbage" + i));
            GameObject hit = World("Collider", piece.transform, Vector3.zero);
            hit.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
            hit.AddComponent<GarbageController>();
            // Prefab is called again after the child was added, so the child is marked with the
            // template.
            plan.laji[i] = Prefab(piece);
        }
        // Each effect template carries its effect id; the ids here run 0 to 4 and 6.
        plan.effectGold = Effect("EffectGold", 0);
        plan.effectBuildingChanged = Effect("EffectBuildingChanged", 1);
        plan.effectBuildingLevelUp = Effect("EffectBuildingLevelUp", 2);
        plan.effectBuildingChangedFireworks = Effect("EffectFireworks", 3);
        plan.effectUIBuildingLevelUp = Effect("EffectUILevelUp", 4);
        // The fireflies are PlanMgr's own, ended at dawn: a plain prefab, no EffectController.
        plan.effectLampyridae = Prefab(new GameObject("EffectLampyridae"));
        plan.effectClick = Effect("EffectClick", 6);
    }

    static void BuildUI(Transform canvas)
    {
        UIRoot root = new GameObject("UIRoot").AddComponent<UIRoot>();
        UIMain main = UI("UIMain", canvas, 0, 0, 0, 0).AddComponent<UIMain>();
        root.uiMain = main;
        // The top row sits at y = 1240, every 90 pixels from x = 60; the bottom row below sits at
        // y = 40.
        main.taskObj = Button("Task", main.transform, 60, 1240, () => root.Open(root.uiDayGet2));
        main.lucky = Button("Lucky", main.transform, 150, 1240, () => root.Open(root.uiTableView));
        main.bonusParent = Button("Bonus", main.transform, 240, 1240, () => main.SuperBack()).transform;
        main.carPeopleBtn = Button("CarPeople", main.transform, 330, 1240, () => root.Open(root.uiCarPeople));
        Button("Achievement", main.transform, 420, 1240, () => root.Open(root.uiAchievement));
        Button("Scenes", main.transform, 510, 1240, () => root.Open(root.uiScenes));
        Button("Move", main.transform, 60, 40, () => main.MoveSwitchOnCilck());
        Button("MoneyCar", main.transform, 150, 40, () => main.Watch(1));
        Button("BlackCar", main.transform, 240, 40, () => main.Watch(2));
        Button("DoubleSale", main.transform, 330, 40, () => main.Watch(4));
        // Fill runs after the explicit fields are set, so it only adds children for what is still
        // unset.
        Fill(main);

        root.uiTip = Popup<UITip>("UITip", canvas);
        root.uiMoney = Popup<UIMoney>("UIMoney", canvas);
        root.uiMoney2 = Popup<UIMoney2>("UIMoney2", canvas);

        // Screen adds a Close button by default; those built with false get their own or none.
        UIBuild build = Screen<UIBuild>(root, canvas);
        build.buildingItem = UIPrefab<BuildItem>("BuildItem").gameObject;
        root.uiBuild = build;

        UILandLock landLock = Screen<UILandLock>(root, canvas);
        GameObject buy = Button("Buy", landLock.transform, 0, -300, () => landLock.Buy());
        // textBuy is a Text on a child of the Buy button, not of the screen.
        landLock.textBuy = UI("textBuy", buy.transform, 0, 0, 80, 40).AddComponent<Text>();
        root.uiLandLock = landLock;

        UIShop2 shop = Screen<UIShop2>(root, canvas);
        for (int i = 0; i < 4; i++)
        {
            // The loop variable is copied for each lambda; capturing i itself would make every
            // button call LevelUp(4).
            int type = i;
            GameObject up = Button("LevelUp" + i, shop.transform, -270 + 180 * i, -300, () => shop.LevelUp(type));
            // Reassigned on every pass, so guide0 ends as the LevelUp3 transform.
            shop.guide0 = up.transform;
        }
        Button("Sell", shop.transform, 0, -450, () => shop.OpenSell());
        root.uiShop2 = shop;

        UISell sell = Screen<UISell>(root, canvas);
        Button("Sell", sell.transform, 0, -300, () => sell.Sell());
        root.uiSell = sell;

        UIScenes scenes = Screen<UIScenes>(root, canvas);
        for (int i = 0; i < 3; i++)
        {
            int scene = i;
            // The same copy: buttons Scene0 to Scene2 reset to scenes 0, 1 and 2.
            Button("Scene" + i, scenes.transform, -200 + 200 * i, 0, () => PlanMgr.Instance.ResetScene(scene));
        }
        root.uiScenes = scenes;

        // UILoginReward and UIIncome get no Close button, only Get.
        UILoginReward login = Screen<UILoginReward>(root, canvas, false);
        Button("Get", login.transform, 0, -300, () => login.Get());
        root.uiLoginReward = login;

        UIIncome income = Screen<UIIncome>(root, canvas, false);
        Button("Get", income.transform, 0, -300, () => income.Get());
        root.uiIncome = income;

        UISuper super = Screen<UISuper>(root, canvas);
        super.doubleObj = Button("Watch", super.transform, 0, -300, () => super.Watch());
        root.uiSuper = super;

        UITableView table = Screen<UITableView>(root, canvas);
        Button("Turn", table.transform, 0, -300, () => table.Turn());
        root.uiTableView = table;

        UIDayGet dayGet = Screen<UIDayGet>(root, canvas, false);
        // Both Get and Close call Close on the daily settlement; Watch calls WatchVedio instead.
        dayGet.receive = Button("Get", dayGet.transform, -150, -300, () => dayGet.Close());
        dayGet.receive2 = Button("Watch", dayGet.transform, 150, -300, () => dayGet.WatchVedio());
        dayGet.closeObj = Button("Close", dayGet.transform, 300, 500, () => dayGet.Close());
        root.uiDayGet = dayGet;

        UIDayGet2 dayGet2 = Screen<UIDayGet2>(root, canvas, false);
        dayGet2.getObj = Button("Get", dayGet2.transform, -150, -300, () => dayGet2.Get());
        dayGet2.doubleObj = Button("Double", dayGet2.transform, 150, -300, () => dayGet2.Double());
        dayGet2.closeObj = Button("Close", dayGet2.transform, 300, 500, () => dayGet2.Close());
        root.uiDayGet2 = dayGet2;

        UIAchievement achievement = Screen<UIAchievement>(root, canvas, false);
        Button("Close", achievement.transform, 300, 500, () => achievement.Close());
        achievement.achieveItem = AchievePrefab(achievement);
        root.uiAchievement = achievement;

        UIGetBuilding getBuilding = Screen<UIGetBuilding>(root, canvas, false);
        Button("Close", getBuilding.transform, 300, 500, () => getBuilding.Close());
        root.uiGetBuilding = getBuilding;

        UICarPeople carPeople = Screen<UICarPeople>(root, canvas);
        Button("Watch", carPeople.transform, 0, -300, () => carPeople.Watch());
        root.uiCarPeople = carPeople;

        // All fourteen screens; the three popups were already filled in Popup.
        foreach (UIBase screen in new UIBase[] { build, landLock, shop, sell, scenes, login, income, super, table, dayGet, dayGet2, achievement, getBuilding, carPeople })
        {
            Fill(screen);
        }

        GameObject guideObj = UI("UIGuideView", canvas, 360, 640, 0, 0);
        UIGuideView guide = guideObj.AddComponent<UIGuideView>();
        // A full-screen Image under the guide, hidden further down together with the guide itself.
        guide.guideNotClick = UI("guideNotClick", guideObj.transform, 0, 0, 720, 1280);
        guide.guideNotClick.AddComponent<Image>();
        guide.hand = Button("Guide", guideObj.transform, 0, 0, () => guide.Click()).transform;
        Fill(guide);
        guide.guideNotClick.SetActive(false);
        guideObj.SetActive(false);
        root.uiGuideView = guide;
    }

    /// <summary>A full screen: a raycast panel over the whole screen, hidden until opened.</summary>
    static T Screen<T>(UIRoot root, Transform canvas, bool closeButton = true) where T : UIBase
    {
        // Full screen: 720 x 1280 at (360, 640) under the canvas, with an Image so it catches
        // raycasts.
        GameObject go = UI(typeof(T).Name, canvas, 360, 640, 720, 1280);
        go.AddComponent<Image>();
        T screen = go.AddComponent<T>();
        if (closeButton)
        {
            // The Close button at (300, 500) from the screen's position closes through root.Close
            // with this screen.
            Button("Close", go.transform, 300, 500, () => root.Close(screen));
        }
        go.SetActive(false);
        return screen;
    }

    static T Popup<T>(string name, Transform canvas) where T : UIBasePop
    {
        // Popups sit at (360, 900) with no size and are filled before being hidden.
        GameObject go = UI(name, canvas, 360, 900, 0, 0);
        T popup = go.AddComponent<T>();
        Fill(popup);
        go.SetActive(false);
        return popup;
    }

    static GameObject AchievePrefab(UIAchievement achievement)
    {
        // Marked as a prefab before its children are made and again at the end, so each child
        // added in between is included.
        GameObject item = Prefab(UI("AchieveItem", null, 0, 0, 600, 100));
        AchieveItem holder = item.AddComponent<AchieveItem>();
        // The paths are AchieveItem/ProgressBar/progress and AchieveItem/Reward/Box/diamond.
        holder.progress = UI("progress", UI("ProgressBar", item.transform).transform).AddComponent<Image>();
        holder.diamond = UI("diamond", UI("Box", UI("Reward", item.transform).transform).transform).AddComponent<Text>();
        // The Get callback passes this template object to AchieveOnClick.
        holder.get = Button("Get", item.transform, 250, 0, () => achievement.AchieveOnClick(item));
        Fill(holder);
        return Prefab(item);
    }

    static GameObject GroundPrefab()
    {
        GameObject ground = Prefab(new GameObject("Ground"));
        GroundItem item = ground.AddComponent<GroundItem>();
        // The collider is fetched, not added, so it must come with GroundItem; at 2.5 units wide
        // it leaves a 0.5 gap between plots set 3 apart.
        ground.GetComponent<BoxCollider>().size = new Vector3(2.5f, 1, 2.5f);
        item.moveObj = World("Move", ground.transform, Vector3.zero);
        item.moveObj.SetActive(false);
        item.saleObj = World("Sale", ground.transform, Vector3.zero);
        World("SaleSign", item.saleObj.transform, Vector3.zero).AddComponent<Animator>();
        item.saleObj.SetActive(false);
        // other holds four state markers in this order: 0 Empty, 1 ForSale, 2 Bought, 3 Locked;
        // only ForSale gets an Animator.
        item.other = new[] { World("Empty", ground.transform, Vector3.zero), World("ForSale", ground.transform, Vector3.zero),
            World("Bought", ground.transform, Vector3.zero), World("Locked", ground.transform, Vector3.zero) };
        item.other[1].AddComponent<Animator>();
        // The lock marker shows only when UIBuildingLock.Init asks for it.
        item.other[3].SetActive(false);
        return Prefab(ground);
    }

    static T UIPrefab<T>(string name) where T : Component
    {
        GameObject go = Prefab(UI(name, null, 0, 0, 100, 40));
        T component = go.AddComponent<T>();
        // Only MonoBehaviours go through Fill.
        if (component is MonoBehaviour)
        {
            Fill(component);
        }
        // Marked again, so children added by Fill are included.
        Prefab(go);
        return component;
    }

    static GameObject Mover(string name)
    {
        GameObject go = Prefab(new GameObject(name));
        // Walkers and cars each get a NavMeshAgent.
        go.AddComponent<NavMeshAgent>();
        return go;
    }

    static GameObject Effect(string name, int id)
    {
        GameObject go = Prefab(new GameObject(name));
        go.AddComponent<EffectController>().effectId = id;
        return go;
    }

    /// <summary>Marks a template (and what was added under it) as a prefab outside the scene.</summary>
    static GameObject Prefab(GameObject go)
    {
        return PlayerLoop.Prefab(go);
    }

    static GameObject World(string name, Transform parent, Vector3 position)
    {
        var go = new GameObject(name);
        // A null parent leaves the object at the scene root; false makes the position local to the
        // parent rather than kept in world space.
        go.transform.SetParent(parent, false);
        go.transform.localPosition = position;
        return go;
    }

    /// <summary>A UI object at (x, y): screen pixels for a root, else relative to its parent.</summary>
    static GameObject UI(string name, Transform parent, float x = 0, float y = 0, float width = 100, float height = 40)
    {
        // A RectTransform in place of a Transform, so the size can be set; width and height
        // default to 100 x 40.
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        ((RectTransform)go.transform).sizeDelta = new Vector2(width, height);
        return go;
    }

    static GameObject Button(string name, Transform parent, float x, float y, UnityAction call)
    {
        // Every button is 80 x 60 with an Image behind it.
        GameObject go = UI(name, parent, x, y, 80, 60);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        // A null call, as Fill passes, leaves the button without a listener.
        if (call != null)
        {
            button.onClick.AddListener(call);
        }
        return go;
    }

    /// <summary>Gives each unset widget field its own blank child, as a scene would.</summary>
    static void Fill(Component owner)
    {
        // Only public instance fields are seen; private and static ones stay as they are.
        foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            object value = f.GetValue(owner);
            // Arrays are filled slot by slot, and slots already set are kept:
            // BuildingUIController's peoples gets peoples0 to peoples4, each with a "Mark" child.
            if (value is GameObject[] array)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i] == null)
                    {
                        array[i] = UI(f.Name + i, owner.transform);
                        UI("Mark", array[i].transform);
                    }
                }
                continue;
            }
            // Skips fields already holding a Unity object (checked with UnityEngine.Object's own
            // !=) and fields holding any other non-null value, such as a number; only null or
            // unset object fields go on.
            if ((value is Object set && set != null) || !(value == null || value is Object))
            {
                continue;
            }
            // Field types other than the four below stay null.
            Type t = f.FieldType;
            if (t == typeof(GameObject))
            {
                f.SetValue(owner, UI(f.Name, owner.transform));
            }
            else if (t == typeof(Transform))
            {
                f.SetValue(owner, UI(f.Name, owner.transform).transform);
            }
            else if (t == typeof(Button))
            {
                f.SetValue(owner, Button(f.Name, owner.transform, 0, 0, null).GetComponent<Button>());
            }
            else if (typeof(Graphic).IsAssignableFrom(t))
            {
                // Image, Text and other Graphics are added by their field type and made
                // non-raycast, so blank widgets do not catch taps.
                var graphic = (Graphic)UI(f.Name, owner.transform).AddComponent(t);
                graphic.raycastTarget = false;
                f.SetValue(owner, graphic);
            }
        }
    }
}
