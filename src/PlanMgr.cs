/*
 * Runs the park scene as a singleton. In Start, DataInit turns the house and person tables from
 * ProtobufMsg into per-building level arrays. Init then creates one GroundItem per growPos,
 * restores each one from GameData, subscribes to GameMgr's touch events and reloads saved buffs
 * and the double sale. Every frame, Update advances independent timers for guest waves and
 * thieves, the per-shop sale offer, garbage, the global double sale, the more-people bonus, super
 * dancing, buff expiry and the idle level-up hint. Touch handlers pick a ground by raycast and
 * drag its building while moveSwitch is on. On release they either open that ground's panel or
 * swap two grounds' building data and save both. grounds and the groundType index are shared by
 * most methods, so UpdateGroundType must be called after any buildingId changes.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Static fields such as personSwitch, generateThiefStart, allDouble and isMorePeople belong to the
/// type, not the instance, so they keep their values when ResetScene reloads scene 0; only
/// LoadAllDouble explicitly reassigns one of them on start.
/// </summary>
public class PlanMgr : MonoBehaviour
{
    public Transform earth;
    /// <summary>
    /// Prefab cloned once per growPos entry in Init; each clone must carry a GroundItem component.
    /// </summary>
    public GameObject groundItem;
    /// <summary>
    /// Indexed by peopleId: index 0 is spawned only as a thief and tracked in thiefController,
    /// Generate draws guests from indices 1 up to the table's OpenGuestProperty, and
    /// GenerateCarPeople always uses the last element.
    /// </summary>
    public GameObject[] peoples;
    /// <summary>
    /// GenerateGarbage picks one of the first three entries, so at least three prefabs are needed.
    /// </summary>
    public GameObject[] laji;
    /// <summary>
    /// Ground picked by TouchStart; Touching drags its building and TouchEnd resolves the drop,
    /// then clears it to null.
    /// </summary>
    public GroundItem isMovingGround;
    /// <summary>
    /// Shown together by SuperShow and hidden when SuperDancingUpdate's timer runs out; yingxiang
    /// is toggled the opposite way at the same moments.
    /// </summary>
    public GameObject[] super;
    /// <summary>
    /// MoneyCar clones index 0 and MoneyBlackCar clones index 1.
    /// </summary>
    public GameObject[] cars;
    public GameObject[] yingxiang;
    /// <summary>
    /// Filled in Init in growPos order, so a ground's position in this list matches the index
    /// passed to GameData.GetGround for it.
    /// </summary>
    public List<GroundItem> grounds = new List<GroundItem>();
    /// <summary>
    /// Rebuilt from scratch by UpdateGroundType: maps each buildingId in use to the grounds holding
    /// it, for example grounds 0 and 3 both with buildingId 2 give {2: [g0, g3]}; empty grounds
    /// never appear.
    /// </summary>
    public Dictionary<int, List<GroundItem>> groundType = new Dictionary<int, List<GroundItem>>();
    /// <summary>
    /// Upper bound on how many consecutive affordable levels GetCanLevelNum counts, which is also
    /// how many level-up arrows can light.
    /// </summary>
    private int levelUpNum = 3;
    /// <summary>
    /// Seconds left until the next guest wave; Generate counts it down and refills it from
    /// generateIntervalMax.
    /// </summary>
    public float generateInterval = 4;
    public float generateIntervalMax = 4;
    public static float generateIntervalShort = 0.5f;
    public static float generateIntervalShortMax = 0.5f;
    public float eattingTimeMax = 4;
    /// <summary>
    /// Guests and cars; RemovePeople destroys an entry only if it is found in this list or in
    /// thiefController.
    /// </summary>
    public List<PeopleController> peoplesController = new List<PeopleController>();
    public List<PeopleController> thiefController = new List<PeopleController>();
    /// <summary>
    /// GenerateGarbage refuses to spawn while this holds one or more objects, so at most one piece
    /// of garbage exists at a time.
    /// </summary>
    public List<GameObject> lajiList = new List<GameObject>();
    /// <summary>
    /// Countdown for the next thief, refilled from generateThiefMax each time it runs out, even
    /// when Lock(4) stops the spawn.
    /// </summary>
    public float generateThief = 30;
    public float generateThiefMax = 30;
    /// <summary>
    /// While isSaling is 1 this counts down to the next single-shop offer; doubleTempTime then
    /// counts the offer's lifetime while isSaling is 0.
    /// </summary>
    public float generateDoubleTime = 20;
    public float generateDoubleTimeMax = 20;
    public float doubleTempTime = 10;
    public float doubleTempTimeMax = 10;
    /// <summary>
    /// When false, Generate returns at once, stopping both guest waves and thief spawns.
    /// </summary>
    public static bool personSwitch = true;
    /// <summary>
    /// Set when the wave countdown runs out and cleared after that wave is spawned in the same
    /// Generate call.
    /// </summary>
    public static bool generateStart = false;
    /// <summary>
    /// Gates the thief countdown; the thief guide callback sets it back to true.
    /// </summary>
    public static bool generateThiefStart = true;
    /// <summary>
    /// Guest count for the next wave; GenerateCarPeople overwrites it as well.
    /// </summary>
    public int generateNum = 0;
    public int buildinguuid = 0;
    public int gameMission = 0;
    /// <summary>
    /// Highest resource index GenerateBuilding will load, e.g. a reform value of 12 gives index 11,
    /// clamped to 9.
    /// </summary>
    public static int buildingMax = 9;
    public Transform startTransform;
    public Transform startTransform2;
    public Transform endTransform;
    public GameObject hpItem;
    public GameObject levelItem;
    public GameObject uiBuildingLock;
    public GameObject incomeItem;
    public Transform effectNode;
    public Transform hpNode;
    public Transform levelNote;
    public Transform peopleNode;
    public Transform drivePos;
    public Transform carPeople;
    public List<BuildingUIController> buildingUIList = new List<BuildingUIController>();
    public List<GameObject> lampyridaeList = new List<GameObject>();
    public Camera uiCamera;
    public List<HPController> hpList = new List<HPController>();
    /// <summary>
    /// Offer state for GenerateDouble: 1 counts toward a new offer, 0 means an offer is live, and 2
    /// is set while guide 8 runs; neither branch of GenerateDouble runs while it holds 2.
    /// </summary>
    public int isSaling = 1;
    public bool thief = false;
    public CameraController playerCamera;
    public Canvas uiCanvas;
    public FPS fps;
    public GameObject effectGold;
    public GameObject effectBuildingChanged;
    public GameObject effectBuildingLevelUp;
    public GameObject effectBuildingChangedFireworks;
    public GameObject effectUIBuildingLevelUp;
    public GameObject effectLampyridae;
    public GameObject effectClick;
    /// <summary>
    /// Ground spawn points; their count fixes how many grounds Init creates.
    /// </summary>
    public List<Transform> growPos = new List<Transform>();
    /// <summary>
    /// UpdateEndPos reads indices 0 to 3, so four exits are required.
    /// </summary>
    public List<Transform> endPosList = new List<Transform>();
    //建筑交换
    public bool moveSwitch = false;
    //垃圾
    private float garbageTime = 20;
    /// <summary>
    /// Seconds since the last garbage attempt; reset after every 20-second period whether or not
    /// garbage spawned.
    /// </summary>
    private float garbageCount = 0;
    //超级竞赛
    public float superDancingTime = 60;
    public static bool isSuperDancing = false;
    /// <summary>
    /// Elapsed seconds of the current super dancing show, reset when it ends.
    /// </summary>
    private float superDancingCount = 0;
    //double活动
    public static bool allDouble = false;
    public float dbTime = 300;
    /// <summary>
    /// Elapsed seconds of the running double sale; saved and restored across sessions by
    /// SaveAllDouble and LoadAllDouble.
    /// </summary>
    private float dbTimeCount = 0;
    //更多客人
    private float morePeopleCount = 0;
    public float morePeopleTime = 300;
    public static bool isMorePeople = false;
    /// <summary>
    /// Income multiplier: starts at 1, with each active buff added on top; GetEarning adds a
    /// further 1 during the double sale.
    /// </summary>
    public float earning = 1;
    /// <summary>
    /// Parallel to buff: buffTime[i] is the remaining seconds of buff[i], so both lists are added
    /// to and removed from at the same index.
    /// </summary>
    private List<float> buffTime = new List<float>();
    private List<float> buff = new List<float>();
    /// <summary>
    /// MultipleUpdate acts only once per intervalMax seconds and then subtracts the whole 1.5 s
    /// from every buff timer.
    /// </summary>
    private float interval = 1.5f;
    private float intervalMax = 1.5f;
    /// <summary>
    /// True while the idle timer is running; after noOperationTimeMax seconds OperateUpdate shows a
    /// random level-up hint.
    /// </summary>
    public bool noOperation = false;
    public float noOperationTime = 0;
    public float noOperationTimeMax = 8;
    /// <summary>
    /// The tables below are indexed first by buildingId (the house row) and then by a level:
    /// capcity by pro0, shopPower by pro1, waitTime by pro2, and reform or reformGold by
    /// buildingLevel.
    /// </summary>
    public List<float[]> capcity = new List<float[]>();
    public List<long[]> capcityGold = new List<long[]>();
    public List<int[]> shopPower = new List<int[]>();
    public List<long[]> shopPowerGold = new List<long[]>();
    public List<float[]> waitTime = new List<float[]>();
    public List<long[]> waitTimeGold = new List<long[]>();
    public List<int[]> reform = new List<int[]>();
    public List<long[]> reformGold = new List<long[]>();
    public List<int[]> consumerPower = new List<int[]>();

    public List<Texture> walkTex = new List<Texture>();
    public List<Texture> idleTex = new List<Texture>();
    //离线最长获得收益
    public static int offLineCanGet = 120;

    //------------------------------------------------------单例------------------------------------------------
    public static PlanMgr Instance;

    /// <summary>
    /// Instance is assigned here in Awake so that other components can reach it from their Start;
    /// Init itself runs in Start.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Init();
    }

    /// <summary>
    /// Each timer below runs every frame in this fixed order and uses Time.deltaTime, so they all
    /// pause together with the time scale.
    /// </summary>
    private void Update()
    {
        Generate();
        GenerateDouble();
        GarbageUpdate();
        DoubleUpdate();
        MorePeopleUpdate();
        SuperDancingUpdate();
        MultipleUpdate();
        OperateUpdate();
    }

    /// <summary>
    /// The order matters: DataInit must fill the tables before the ground loop, because
    /// GenerateBuilding reads reform, and grounds must be filled before UpdateLockUI, UpdateEndPos
    /// and LoadAllDouble walk them.
    /// </summary>
    private void Init()
    {
        SoundMgr.Instance.Pool(11);
        SoundMgr.Instance.PlaySound(1);
        EffectMgr.Instance.Pool(effectGold);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;
        // Turning off the Unity logger here silences every Debug call for the rest of the session.
        Debug.unityLogger.logEnabled = false;
        DataInit();
        generateInterval = generateIntervalMax;
        // The three handlers are attached to GameMgr's events here, which is how TouchStart,
        // Touching and TouchEnd get called.
        GameMgr.TouchStart += TouchStart;
        GameMgr.Touching += Touching;
        GameMgr.TouchEnd += TouchEnd;
        LoadBuff();
        DayNightMgr.DayLoad();
        UIRoot.Instance.uiMain.Init();
        UIRoot.Instance.uiScenes.LoadScene();
        //地面信息
        grounds.Clear();
        for (int i = 0; i < growPos.Count; i++)
        {
            GameObject obj = Instantiate(groundItem);
            GroundItem item = obj.GetComponent<GroundItem>();
            // GetGround fills the new item in place with the saved state for index i.
            GameData.Instance.GetGround(ref item, i);
            obj.transform.position = growPos[i].position;
            obj.SetActive(true);
            grounds.Add(item);

            //新手引导
            if (PlayerPrefs.GetInt("FirstGame", 0) == 0)
            {
                //金币
                GameData.Instance.SaveMoney(MoneyType.Gold, Convert.ToInt64(ProtobufMsg.Instance.house.Items[0].NeedGold) + 100);
                // FirstGame is set to 1 on the first loop pass, so this block only ever acts on
                // grounds[0]: it grants gold equal to the first house's NeedGold plus 100 and puts
                // the ground in state 1, which UpdateLockUI treats as purchasable.
                DayNightMgr.ResetTask(2);
                PlayerPrefs.SetInt("FirstGame", 1);
                item.groundState = 1;
                GameData.Instance.SaveGround(item);
                // Each guide callback opens the next step, so the steps run strictly in order:
                // intro, tap ground 0, buy the land, tap it again, then buy building 0 on it.
                if (PlayerPrefs.GetInt("GameGuide", 0) == 0)
                {
                    UIRoot.Instance.uiGuideView.OpenGuide(0, null, true, Vector3.zero, delegate ()
                    {
                        UIRoot.Instance.uiGuideView.OpenGuide(1, grounds[0].transform, false, Vector3.zero, delegate ()
                        {
                            UIRoot.Instance.Open(UIRoot.Instance.uiLandLock);
                            UIRoot.Instance.uiGuideView.OpenGuide(2, UIRoot.Instance.uiLandLock.textBuy.transform.parent, true, Vector3.zero, delegate ()
                            {
                                UIRoot.Instance.Close(UIRoot.Instance.uiLandLock);
                                UIRoot.Instance.uiLandLock.Buy();
                                UIRoot.Instance.uiGuideView.OpenGuide(3, grounds[0].transform, false, Vector3.zero, delegate ()
                                {
                                    UIRoot.Instance.uiBuild.Init(grounds[0]);
                                    UIRoot.Instance.uiGuideView.OpenGuide(4, UIRoot.Instance.uiBuild.guide.transform, true, Vector3.zero, delegate ()
                                    {
                                        UIRoot.Instance.uiBuild.ClickBuyBuilding(0);
                                        UIRoot.Instance.Close(UIRoot.Instance.uiBuild);
                                    });
                                });
                            });
                        });
                    });
                }
            }

            // Saved buildings are rebuilt with isLoading true, so no new uuid is assigned and
            // nothing is saved again; empty grounds only get their visual state applied.
            if (item.buildingId >= 0)
            {
                GenerateBuilding(item, true);
            }
            else
            {
                item.SetState(item.groundState);
            }
        }
        UpdateLockUI();
        playerCamera.UpdateLitmit();
        UpdateEndPos();
        OperateInit();
        LoadAllDouble();
        GameData.Instance.GetPlaying();
        UIRoot.Instance.uiLoginReward.Login();
    }

    //移动建筑,移动场地
    private void TouchStart()
    {
        // Cleared up front so that a touch rejected below leaves nothing selected for Touching and
        // TouchEnd.
        isMovingGround = null;
        if (UIRoot.Instance.CanMoveCamera() == false)
        {
            return;
        }
        // Touches that land on UI never select a ground.
        if (IsPointerOverGameObject() == true)
        {
            return;
        }
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // Only a GroundItem on the first collider hit is selected; its animation is stopped so the
        // building can be dragged.
        if (Physics.Raycast(ray, out hit))
        {
            GroundItem item = hit.collider.GetComponent<GroundItem>();
            if (item != null)
            {
                isMovingGround = item;
                isMovingGround.DisableAnim();
            }
        }
    }

    private void Touching()
    {
        // Dragging needs a selected ground that has a building, with moveSwitch on.
        if (UIRoot.Instance.CanMoveCamera() == false)
        {
            return;
        }
        if (isMovingGround == null)
        {
            return;
        }
        if (isMovingGround.buildingObj == null)
        {
            return;
        }
        if (moveSwitch == false)
        {
            return;
        }
        Vector3 buildingScreenPos = Camera.main.WorldToScreenPoint(isMovingGround.buildingObj.transform.position);
        Vector3 touchPos = Input.mousePosition;
        // ScreenToWorldPoint needs a distance from the camera; reusing the building's own screen
        // depth keeps the dragged point on the building's plane, and y is then pinned to 0.1.
        touchPos.z = buildingScreenPos.z;
        Vector3 touchWorldPos = Camera.main.ScreenToWorldPoint(touchPos);
        isMovingGround.buildingObj.transform.position = new Vector3(touchWorldPos.x, 0.1f, touchWorldPos.z);
    }

    private void TouchEnd()
    {
        if (UIRoot.Instance.CanMoveCamera() == false)
        {
            return;
        }
        if (UIRoot.Instance.uiGuideView.guideNotClick.activeSelf == true)
        {
            return;
        }
        // A release over UI cancels the drag: the building snaps back onto its ground, and an
        // active move mode is switched off through UpdateMoveState(false).
        if (IsPointerOverGameObject() == true)
        {
            if (isMovingGround != null)
            {
                if (isMovingGround.buildingId > -1)
                {
                    isMovingGround.buildingObj.transform.localPosition = Vector3.zero;
                }
                isMovingGround.EnableAnim();
            }
            if (moveSwitch == true)
            {
                UpdateMoveState(false);
            }
            return;
        }

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))//射线检测到物体
        {
            // With no ground selected a tap can clear garbage or click a person; both checks test
            // the same collider, and the early return skips UpdateOpenLevel.
            if (isMovingGround == null)
            {

                //单击地面时候可以consume垃圾
                GarbageController garbage = hit.collider.GetComponent<GarbageController>();
                if (garbage != null)
                {
                    RemoveGarbage(hit.collider.transform.parent.gameObject);
                }

                //单击人物
                PeopleController people = hit.collider.GetComponent<PeopleController>();
                if (people != null)
                {
                    people.ClickThief();
                }
                return;
            }
            else
            {
                GroundItem item = hit.collider.GetComponent<GroundItem>();
                // Released over something other than a ground, the dragged building snaps back to
                // its own ground.
                if (item == null)//没有检测到场地
                {
                    if (isMovingGround.buildingId >= 0)
                    {
                        isMovingGround.buildingObj.transform.localPosition = Vector3.zero;
                    }
                }
                else
                {
                    // Releasing on the ground where the touch began counts as a tap, but only
                    // outside move mode: state 1 opens the land purchase, state 2 without a
                    // building opens the build panel, and state 2 with a building opens the shop
                    // and hides its level-up hints.
                    if (item == isMovingGround)//自己点击自己
                    {
                        if (moveSwitch == false)
                        {
                            if (item.groundState == 0)
                            {

                            }
                            else if (item.groundState == 1)
                            {
                                UIRoot.Instance.uiLandLock.Init(item.groundIndex);
                            }
                            else if (item.groundState == 2)
                            {
                                if (item.buildingId == -1)
                                {
                                    UIRoot.Instance.uiBuild.Init(item);
                                }
                                else
                                {
                                    item.buildingObj.transform.localPosition = Vector3.zero;
                                    UIRoot.Instance.uiShop2.Init(item.groundIndex);
                                    ClickHidden(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A drop on a different ground is a swap only if the source has a building
                        // and move mode is on; otherwise the source just resumes its animation.
                        if (isMovingGround.buildingId == -1)//没有建筑
                        {
                            isMovingGround.EnableAnim();
                            return;
                        }
                        if (moveSwitch == false)
                        {
                            isMovingGround.EnableAnim();
                            return;
                        }
                        // The source's fields are copied to locals first, because the next block
                        // overwrites them with the target's values.
                        int buildingId = isMovingGround.buildingId;
                        int buildingLevel = isMovingGround.buildingLevel;
                        int groundState = isMovingGround.groundState;
                        int uuid = isMovingGround.uuid;
                        int pro0 = isMovingGround.pro0;
                        int pro1 = isMovingGround.pro1;
                        int pro2 = isMovingGround.pro2;
                        Animator anim = isMovingGround.anim;
                        BuildingUIController ui = isMovingGround.ui;
                        GameObject buildingObj = isMovingGround.buildingObj;
                        GameObject moveObj = isMovingGround.moveObj;
                        bool isDouble = isMovingGround.isDouble;
                        bool couldClick = isMovingGround.couldClick;
                        float doubleSec = isMovingGround.doubleSec;
                        GameObject saleObj = isMovingGround.saleObj;
                        // Both level UIs are destroyed and rebuilt below, so each UI stays bound
                        // to the ground it floats over.
                        if (isMovingGround.ui != null)
                        {
                            Destroy(isMovingGround.ui.gameObject);
                        }
                        if (item.ui != null)
                        {
                            Destroy(item.ui.gameObject);
                        }
                        //设置两个数据的状态
                        isMovingGround.buildingId = item.buildingId;
                        isMovingGround.buildingLevel = item.buildingLevel;
                        isMovingGround.groundState = item.groundState;
                        isMovingGround.uuid = item.uuid;
                        // SetState runs on the target's copied state before any building object is
                        // attached to the source.
                        isMovingGround.SetState(isMovingGround.groundState);
                        isMovingGround.buildingObj = null;
                        isMovingGround.isDouble = item.isDouble;
                        isMovingGround.couldClick = item.couldClick;
                        isMovingGround.doubleSec = item.doubleSec;
                        isMovingGround.guest = 0;
                        isMovingGround.guestReally = 0;
                        isMovingGround.pro0 = item.pro0;
                        isMovingGround.pro1 = item.pro1;
                        isMovingGround.pro2 = item.pro2;
                        // If the target was empty, the source keeps buildingObj null and only the
                        // target receives a building, so the swap acts as a move.
                        if (item.buildingId != -1)
                        {
                            isMovingGround.buildingObj = item.buildingObj;
                            isMovingGround.buildingObj.transform.parent = isMovingGround.transform;
                            isMovingGround.buildingObj.transform.localPosition = Vector3.zero;
                            isMovingGround.anim = item.anim;
                            GenerateUIBuilding(isMovingGround);
                        }
                        item.buildingId = buildingId;
                        item.buildingLevel = buildingLevel;
                        item.groundState = groundState;
                        item.uuid = uuid;
                        item.anim = anim;
                        item.buildingObj = buildingObj;
                        item.buildingObj.transform.parent = item.transform;
                        item.buildingObj.transform.localPosition = Vector3.zero;
                        item.isDouble = isDouble;
                        item.couldClick = couldClick;
                        item.doubleSec = doubleSec;
                        item.guest = 0;
                        item.guestReally = 0;
                        item.pro0 = pro0;
                        item.pro1 = pro1;
                        item.pro2 = pro2;
                        if (item.buildingId != -1)
                        {
                            GenerateUIBuilding(item);
                        }
                        item.EnableAnim();
                        item.SetState(item.groundState);
                        item.UpdateLittleObj();
                        isMovingGround.UpdateLittleObj();
                        // Both grounds are saved, because each one's uuid, building and levels
                        // changed.
                        GameData.Instance.SaveGround(isMovingGround);
                        GameData.Instance.SaveGround(item);
                        UpdateLockUI();
                        UpdateCanLevelUp();
                        UpdateGuest(isMovingGround);
                        UpdateGuest(item);
                        //低价优惠
                        isMovingGround.saleObj.SetActive(isMovingGround.isDouble);
                        if (isMovingGround.isDouble == true)
                        {
                            isMovingGround.saleObj.transform.GetChild(0).GetComponent<Animator>().SetInteger("state", 21);
                        }
                        if (isMovingGround.couldClick == true)
                        {
                            isMovingGround.ui.saleObj.SetActive(true);
                        }
                        item.saleObj.SetActive(item.isDouble);
                        if (item.isDouble == true)
                        {
                            item.saleObj.transform.GetChild(0).GetComponent<Animator>().SetInteger("state", 21);
                        }
                        if (item.couldClick == true)
                        {
                            item.ui.saleObj.SetActive(true);
                        }
                        //低价优惠
                        UpdateGroundType();
                    }
                }
            }
            // Re-parents every moveObj marker onto the building now sitting on each ground and,
            // through the reset flag, calls MoveSwitchOnCilck.
            if (moveSwitch == true)
            {
                UpdateMoveState(true);
            }
        }
        else
        {
            // The raycast hit nothing, so a dragged building snaps back to its ground.
            if (isMovingGround != null)
            {
                if (isMovingGround.buildingId > -1)
                {
                    isMovingGround.buildingObj.transform.localPosition = Vector3.zero;
                }
            }
        }
        if (isMovingGround != null)
        {
            isMovingGround.EnableAnim();
        }
        isMovingGround = null;
        UpdateOpenLevel();
    }

    /// <summary>
    /// startPos 0 or 1 chooses between the two entrances; any other value leaves the prefab's own
    /// position. peopleId 0 is tracked as a thief, every other id as a guest.
    /// </summary>
    public PeopleController GeneratePerson(int peopleId, int startPos)
    {
        GameObject obj = Instantiate(peoples[peopleId]);
        obj.transform.SetParent(peopleNode);
        if (startPos == 0)
        {
            obj.transform.position = startTransform.position;
        }
        else if (startPos == 1)
        {
            obj.transform.position = startTransform2.position;
        }
        obj.transform.eulerAngles = new Vector3(0, -90, 0);
        PeopleController p = obj.GetComponent<PeopleController>();
        // Adds a PeopleController if the prefab lacks one, so PeopleInit can always be called.
        if (p == null)
        {
            p = obj.AddComponent<PeopleController>();
        }
        p.PeopleInit(peopleId);
        if (peopleId == 0)
        {
            thiefController.Add(p);
        }
        else
        {
            peoplesController.Add(p);
        }
        return p;
    }

    /// <summary>
    /// Same as the other overload, but the spawn point is given directly, as GenerateCarPeople
    /// does.
    /// </summary>
    public PeopleController GeneratePerson(int peopleId, Vector3 pos)
    {
        GameObject obj = Instantiate(peoples[peopleId]);
        obj.transform.SetParent(peopleNode);
        obj.transform.position = pos;
        obj.transform.eulerAngles = new Vector3(0, -90, 0);
        PeopleController p = obj.GetComponent<PeopleController>();
        if (p == null)
        {
            p = obj.AddComponent<PeopleController>();
        }
        p.PeopleInit(peopleId);
        if (peopleId == 0)
        {
            thiefController.Add(p);
        }
        else
        {
            peoplesController.Add(p);
        }
        return p;
    }

    /// <summary>
    /// Objects that are in neither list are left alone; tracked ones are destroyed immediately, not
    /// at the end of the frame.
    /// </summary>
    public void RemovePeople(PeopleController p)
    {
        if (peoplesController.Contains(p))
        {
            peoplesController.Remove(p);
            GameObject.DestroyImmediate(p.gameObject);
        }
        if (thiefController.Contains(p))
        {
            thiefController.Remove(p);
            GameObject.DestroyImmediate(p.gameObject);
        }
    }

    /// <summary>
    /// Gold effects go through EffectMgr's pool and are only shown while the measured fps is above
    /// 30; every other effect is instantiated fresh, under _parent or else effectNode. The matching
    /// sound plays either way, from sound table rows 9, 10 and 11.
    /// </summary>
    public void GenerateEffect(GameObject _effect, Vector3 _pos, Transform _parent = null, float scale = 1.0f)
    {
        if (_effect == effectGold)
        {
            if (fps.fps > 30)
            {
                int effectId = _effect.GetComponent<EffectController>().effectId;
                EffectMgr.Instance.Play(effectId, _pos, _parent, scale);
            }
        }
        else
        {
            GameObject eff = Instantiate(_effect);
            eff.transform.position = _pos;
            eff.transform.localScale = Vector3.one * scale;
            eff.SetActive(true);
            if (_parent == null)
            {
                eff.transform.SetParent(effectNode);
            }
            else
            {
                eff.transform.SetParent(_parent);
            }
        }
        //建筑升级声音
        if (_effect == effectBuildingLevelUp || _effect == effectUIBuildingLevelUp)
        {
            SoundMgr.Instance.PlaySound(ProtobufMsg.Instance.sound.Items[9].ID);
        }
        else if (_effect == effectBuildingChangedFireworks)
        {
            SoundMgr.Instance.PlaySound(ProtobufMsg.Instance.sound.Items[10].ID);
        }
        else if (_effect == effectGold)
        {
            SoundMgr.Instance.PlaySound(ProtobufMsg.Instance.sound.Items[11].ID);
        }
    }

    /// <summary>
    /// Both overloads pass straight through to IncomeMgr.
    /// </summary>
    public void GenerateIncome(Transform t, long incomeNumber, bool isDouble, bool follow = true)
    {
        IncomeMgr.Instance.GetIncome(t, incomeNumber, isDouble, follow);
    }

    public void GenerateIncome(Vector3 pos, int incomeNumber, bool isDouble)
    {
        IncomeMgr.Instance.GetIncome(pos, incomeNumber, isDouble);
    }

    /// <summary>
    /// The prefab path is built from the reform table, e.g. reform[2][1] = 3 gives resId 2 and
    /// "Building/2/2"; index 0 is the fallback if that prefab is missing. A new building is
    /// instantiated and takes the moveObj marker as a child; an existing one only swaps its mesh.
    /// </summary>
    public void GenerateBuilding(GroundItem item, bool isLoading = false)
    {
        if (item.buildingObj == null)
        {
            int resId = (reform[item.buildingId][item.buildingLevel] - 1);
            if (resId > buildingMax)
            {
                resId = buildingMax;
            }
            string path = "Building/" + item.buildingId + "/" + resId;
            GameObject res = Resources.Load<GameObject>(path);
            if (res == null)
            {
                res = Resources.Load<GameObject>("Building/" + item.buildingId + "/" + 0);
            }
            item.buildingObj = Instantiate(res);
            item.buildingObj.transform.parent = item.gameObject.transform;
            item.buildingObj.transform.localPosition = Vector3.zero;
            item.moveObj.transform.SetParent(item.buildingObj.transform);
            item.moveObj.SetActive(moveSwitch);
            item.SetState(2);
            item.UpdateLittleObj();
            // Only a fresh purchase gets a new uuid, saves and plays the effect; loads from Init
            // skip this.
            if (isLoading == false)
            {
                item.uuid = GameData.Instance.uuid;
                GameData.Instance.Saveuuid();
                GameData.Instance.SaveGround(item);
                GameData.Instance.SaveBuildingsBuild(item.buildingId);
                GenerateEffect(effectBuildingChanged, item.transform.position);
            }
            UpdateGroundType();
            GenerateUIBuilding(item);
            UpdateOpenLevel();
        }
        else
        {
            int resId = (reform[item.buildingId][item.buildingLevel] - 1);
            if (resId > buildingMax)
            {
                resId = buildingMax;
            }
            string path = "Building/" + item.buildingId + "/" + resId;
            GameObject res = Resources.Load<GameObject>(path);
            if (res == null)
            {
                res = Resources.Load<GameObject>("Building/" + item.buildingId + "/" + 0);
            }
            // The prefab's mesh is shared, not copied, so an upgrade leaves no mesh copy behind.
            item.buildingObj.GetComponent<MeshFilter>().sharedMesh = res.GetComponent<MeshFilter>().sharedMesh;
            item.buildingObj.transform.parent = item.gameObject.transform;
            item.buildingObj.transform.localPosition = Vector3.zero;
            item.UpdateLittleObj();
        }
        // Both paths refresh income per second, level-up hints, guest slots and lock UI
        // afterwards.
        UpdateGetSecond();
        UpdateCanLevelUp();
        UpdateGuest(item);
        UpdateLockUI();
    }

    /// <summary>
    /// moveObj is moved back under the ground before the building is destroyed, because it is the
    /// building's child and would otherwise be destroyed with it. The ground is left owned but
    /// empty (state 2, buildingId -1) and saved.
    /// </summary>
    public void CleanBuilding(GroundItem item)
    {
        item.moveObj.transform.SetParent(item.transform);
        item.moveObj.transform.localPosition = Vector3.zero;
        GameObject.DestroyImmediate(item.buildingObj);
        if (item.ui != null)
        {
            GameObject.DestroyImmediate(item.ui.gameObject);
        }
        if (item.lockBuilding != null)
        {
            GameObject.DestroyImmediate(item.lockBuilding.gameObject);
        }
        item.saleObj.SetActive(false);
        item.buildingObj = null;
        item.ui = null;
        item.lockBuilding = null;
        item.groundState = 2;
        item.buildingId = -1;
        item.pro0 = 0;
        item.pro1 = 0;
        item.pro2 = 0;
        item.uuid = -1;
        item.buildingLevel = 0;
        item.SetState(item.groundState);
        item.guest = 0;
        item.guestReally = 0;
        item.couldClick = false;
        item.isDouble = false;
        item.UpdateLittleObj();
        GameData.Instance.SaveGround(item);
        UIRoot.Instance.Close(UIRoot.Instance.uiSell);
        UpdateGetSecond();
        UpdateGroundType();
    }

    /// <summary>
    /// The badge shows buildingLevel plus one, so level 0 reads as 1; tapping the badge forwards to
    /// the ground's own Click.
    /// </summary>
    public void GenerateUIBuilding(GroundItem item)
    {
        item.ui = Instantiate(levelItem).GetComponent<BuildingUIController>();
        item.ui.transform.SetParent(levelNote);
        item.ui.transform.localScale = Vector3.one;
        item.ui.gameObject.SetActive(true);
        item.ui.saleObj.SetActive(false);
        item.ui.level.text = (item.buildingLevel + 1) + "";
        item.ui.click.onClick.AddListener(() =>
        {
            item.Click();
        });
        item.ui.sale.fillAmount = 0;
    }

    /// <summary>
    /// The lock badge sits under levelNote at 0.6 scale and is bound to its ground by Init.
    /// </summary>
    public void GenerateUILock(GroundItem item)
    {
        item.lockBuilding = Instantiate(uiBuildingLock).GetComponent<UIBuildingLock>();
        item.lockBuilding.transform.SetParent(levelNote);
        item.lockBuilding.transform.localScale = Vector3.one * 0.6f;
        item.lockBuilding.Init(item);
    }

    /// <summary>
    /// While Lock(9) is true, every building shows as many arrows as GetCanLevelNum returns, e.g. 2
    /// lights the first two. Otherwise the idle timer is started, so one hint appears later through
    /// RandomCanLevelShow.
    /// </summary>
    public void UpdateCanLevelUp()
    {
        if (GameData.Instance.Lock(9))
        {
            for (int i = 0; i < grounds.Count; i++)
            {
                if (grounds[i].buildingId != -1)
                {
                    int canLevelUp = GetCanLevelNum(grounds[i]);
                    for (int j = 0; j < grounds[i].ui.canLevelUp.Length; j++)
                    {
                        grounds[i].ui.canLevelUp[j].SetActive(canLevelUp > j);
                    }
                }
            }
        }
        else
        {
            OperateInit();
        }
    }

    /// <summary>
    /// Gathers buildings with at least one affordable level. If any of them already shows its first
    /// arrow, it only restarts the idle timer; otherwise it lights the arrows on one random pick.
    /// </summary>
    public void RandomCanLevelShow()
    {
        List<GroundItem> groundList = new List<GroundItem>();
        for (int i = 0; i < grounds.Count; i++)
        {
            if (grounds[i].buildingId != -1)
            {
                int canLevelUp = GetCanLevelNum(grounds[i]);
                if (canLevelUp > 0)
                {
                    groundList.Add(grounds[i]);
                }
            }
        }

        if (groundList.Count > 0)
        {
            for (int i = 0; i < groundList.Count; i++)
            {
                if (groundList[i].ui.canLevelUp[0].activeSelf == true)
                {
                    OperateInit();
                    return;
                }
            }
            int index = UnityEngine.Random.Range(0, groundList.Count);
            int canLevelUp2 = GetCanLevelNum(groundList[index]);
            for (int i = 0; i < groundList[index].ui.canLevelUp.Length; i++)
            {
                groundList[index].ui.canLevelUp[i].SetActive(canLevelUp2 > i);
            }
        }
        else
        {
            OperateInit();
        }
    }

    /// <summary>
    /// Calls while the timer is already running do not restart it, so the hint appears
    /// noOperationTimeMax seconds after the first call.
    /// </summary>
    public void OperateInit()
    {
        if (noOperation == true)
        {
            return;
        }
        noOperation = true;
        noOperationTime = 0;
    }

    public void OperateUpdate()
    {
        if (noOperation == true)
        {
            // After eight idle seconds by default, the timer stops and RandomCanLevelShow decides
            // whether to light a hint or restart the timer.
            noOperationTime += Time.deltaTime;
            if (noOperationTime > noOperationTimeMax)
            {
                noOperationTime = 0;
                noOperation = false;
                RandomCanLevelShow();
            }
        }
    }

    /// <summary>
    /// Hides a ground's level-up arrows once tapped, if they were showing, and restarts the idle
    /// timer.
    /// </summary>
    public void ClickHidden(GroundItem item)
    {
        if (item.ui.canLevelUp[0].activeSelf == true)
        {
            for (int j = 0; j < item.ui.canLevelUp.Length; j++)
            {
                item.ui.canLevelUp[j].SetActive(false);
            }
            OperateInit();
        }
    }

    /// <summary>
    /// Places three effects, one in each of the three strips that GenerateGarbage also uses. Each
    /// strip has one random coordinate, and y is 1. With no parent, localPosition is a world
    /// position.
    /// </summary>
    public void GenerateLampyridae()
    {
        float x = 0;
        float y = 0;
        float z = 0;
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                x = UnityEngine.Random.Range(-2f, 3f);
                y = 1;
                z = -3;
            }
            else if (i == 1)
            {
                x = -3;
                y = 1;
                z = UnityEngine.Random.Range(-2f, 3f);
            }
            else if (i == 2)
            {
                x = UnityEngine.Random.Range(-10f, -5f);
                y = 1;
                z = 4;
            }
            Vector3 pos = new Vector3(x, y, z);
            GameObject eff = Instantiate(effectLampyridae);
            eff.transform.localScale = Vector3.one;
            eff.transform.localPosition = pos;
            lampyridaeList.Add(eff);
        }
    }

    /// <summary>
    /// Destroys every effect made by GenerateLampyridae and empties the list.
    /// </summary>
    public void RemoveLampyridae()
    {
        foreach (GameObject lampyridae in lampyridaeList)
        {
            DestroyImmediate(lampyridae);
        }
        lampyridaeList.Clear();
    }

    /// <summary>
    /// Counts grounds whose state is not 0: under 8 uses exit 0, 8 to 14 exit 1, 15 to 19 exit 2,
    /// and 20 or more exit 3, so 10 open grounds pick endPosList[1]. Walkers heading to one of the
    /// first three exits are rerouted; those already heading to exit 3 keep their target.
    /// </summary>
    public void UpdateEndPos()
    {
        int openNum = 0;
        for (int i = 0; i < grounds.Count; i++)
        {
            if (grounds[i].groundState != 0)
            {
                openNum += 1;
            }
        }
        if (openNum < 8)
        {
            endTransform = endPosList[0];
        }
        else if (openNum >= 8 && openNum < 15)
        {
            endTransform = endPosList[1];
        }
        else if (openNum >= 15 && openNum < 20)
        {
            endTransform = endPosList[2];
        }
        else
        {
            endTransform = endPosList[3];
        }
        for (int i = 0; i < peoplesController.Count; i++)
        {
            if (peoplesController[i].toTrans == endPosList[0] ||
                peoplesController[i].toTrans == endPosList[1] ||
                peoplesController[i].toTrans == endPosList[2])
            {
                peoplesController[i].toTrans = endTransform;
                peoplesController[i].endTransform = endTransform;
                peoplesController[i].navmeshAgent.SetDestination(endTransform.position);
            }
        }
    }

    public void UpdateLockUI()
    {
        for (int i = 0; i < grounds.Count; i++)
        {
            if (grounds[i].groundState == 1)
            {
                // Price, currency and required level come from the site row at haveGround, so
                // every locked ground shows the cost of the next purchase.
                int moneyType = ProtobufMsg.Instance.site.Items[GameData.Instance.haveGround].Coin;
                int openlevel = ProtobufMsg.Instance.site.Items[GameData.Instance.haveGround].Openlevel;
                bool levelReached = GameData.Instance.level >= openlevel;
                long price = ProtobufMsg.Instance.site.Items[GameData.Instance.haveGround].Number;
                bool canAfford = GameData.Instance.GetMoney((MoneyType)moneyType) >= price;
                if (grounds[i].lockBuilding == null)
                {
                    GenerateUILock(grounds[i]);
                }
                // Once the level is reached, the badge plays its animation only if the player can
                // afford the price; below that level the badge is re-initialised.
                if (levelReached)
                {
                    if (grounds[i].lockBuilding != null)
                    {
                        grounds[i].lockBuilding.Unable();
                        if (canAfford)
                        {
                            grounds[i].lockBuilding.OnAnimator();
                        }
                        else
                        {
                            grounds[i].lockBuilding.OffAnimator();
                        }
                    }
                }
                else
                {
                    grounds[i].lockBuilding.Init(grounds[i]);
                }
            }
            else
            {
                // Grounds that are no longer locked keep their badge object but have it disabled
                // and still.
                if (grounds[i].lockBuilding != null)
                {
                    grounds[i].lockBuilding.Unable();
                    grounds[i].lockBuilding.OffAnimator();
                }
            }
        }
    }

    /// <summary>
    /// Shows one slot per unit of capacity from capcity[buildingId][pro0] and marks the first
    /// guestReally slots as filled, e.g. capacity 3 and guestReally 1 show slots 0 to 2 with only
    /// slot 0 filled. Empty grounds are skipped.
    /// </summary>
    public void UpdateGuest(GroundItem item)
    {
        if (item.buildingId == -1)
        {
            return;
        }
        long guestNum = (long)capcity[item.buildingId][item.pro0];
        for (int g = 0; g < item.ui.peoples.Length; g++)
        {
            if (g < guestNum)
            {
                item.ui.peoples[g].gameObject.SetActive(true);
                if (g < item.guestReally)
                {
                    item.ui.peoples[g].transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    item.ui.peoples[g].transform.GetChild(0).gameObject.SetActive(false);
                }
            }
            else
            {
                if (item.ui.peoples[g].gameObject.activeSelf == true)
                {
                    item.ui.peoples[g].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Sums capacity × shopPower ÷ waitTime over all buildings, each read at that ground's pro
    /// levels, e.g. 2 × 10 ÷ 4 adds 5 per second. The total is truncated to int for the display.
    /// </summary>
    public void UpdateGetSecond()
    {
        int getSecondNum = Convert.ToInt32(UIRoot.Instance.uiMain.getSecond.text);
        float getSecondAll = 0;
        for (int i = 0; i < grounds.Count; i++)
        {
            if (grounds[i] == null)
            {
                continue;
            }
            if (grounds[i].buildingId == -1)
            {
                continue;
            }
            int buildingId = grounds[i].buildingId;
            float guestNum = (long)capcity[buildingId][grounds[i].pro0];
            float waitTimeGround = waitTime[buildingId][grounds[i].pro2];
            int moneySpeed = shopPower[buildingId][grounds[i].pro1];
            getSecondAll += guestNum * moneySpeed / waitTimeGround;
        }
        UIRoot.Instance.uiMain.UpdateUIGetSecond((int)getSecondAll);
    }

    /// <summary>
    /// Markers are parented to the building so they follow it while dragged; grounds without a
    /// building keep theirs hidden under the ground itself.
    /// </summary>
    public void UpdateMoveState(bool reset = false)
    {
        for (int i = 0; i < grounds.Count; i++)
        {
            if (grounds[i].buildingObj == null)
            {
                grounds[i].moveObj.SetActive(false);
                grounds[i].moveObj.transform.SetParent(grounds[i].transform);
            }
            else
            {
                if (moveSwitch == true)
                {
                    grounds[i].moveObj.SetActive(true);
                }
                else
                {
                    grounds[i].moveObj.SetActive(false);
                }
                grounds[i].moveObj.transform.SetParent(grounds[i].buildingObj.transform);
            }
            grounds[i].moveObj.transform.localPosition = Vector3.zero;
        }
        if (reset == true)
        {
            UIRoot.Instance.uiMain.MoveSwitchOnCilck();
        }
    }

    /// <summary>
    /// Walks upward from the current level, adding each step's cost from reformGold until the
    /// running total exceeds the gold held, the table ends, or levelUpNum steps are counted. With
    /// 100 gold and costs 30, 50, 40 it returns 2, since 30 and then 80 fit but 120 does not.
    /// </summary>
    public int GetCanLevelNum(GroundItem item)
    {
        long money = GameData.Instance.GetMoney(MoneyType.Gold);
        long cost = 0;
        int level = item.buildingLevel;
        int num = 0;
        long[] reformg = reformGold[item.buildingId];
        for (int i = 0; i < levelUpNum; i++)
        {
            if (level >= reformg.Length)
            {
                break;
            }
            cost += reformg[level];
            if (money >= cost)
            {
                num++;
                level++;
            }
            else
            {
                break;
            }
        }
        return num;
    }

    /// <summary>
    /// Returns 0 for a buildingId that no ground holds.
    /// </summary>
    public int GetBuildingTypeNum(int type)
    {
        if (groundType.ContainsKey(type))
        {
            return groundType[type].Count;
        }
        return 0;
    }

    /// <summary>
    /// Every generateIntervalMax seconds, a wave spawns the GuestNumProperty count from the level
    /// row at roleGenerate, times 1.3 and truncated during the more-people bonus, so 5 becomes 6.
    /// Guests alternate between the two entrances.
    /// </summary>
    public void Generate()
    {
        if (personSwitch == false)
        {
            return;
        }
        generateInterval -= Time.deltaTime;
        if (generateInterval < 0)
        {
            generateInterval = generateIntervalMax;
            generateStart = true;
            generateNum = (int)ProtobufMsg.Instance.level.Items[GameData.Instance.roleGenerate].GuestNumProperty;
            if (isMorePeople == true)
            {
                generateNum = (int)(generateNum * 1.3f);
            }
        }
        if (generateStart == true)
        {
            for (int i = 0; i < generateNum; i++)
            {
                // The int overload of Random.Range excludes its upper bound, so the +1 makes
                // OpenGuestProperty itself a possible role and 0, the thief, is never drawn.
                int role = UnityEngine.Random.Range(1, ProtobufMsg.Instance.level.Items[GameData.Instance.roleType].OpenGuestProperty + 1);
                int startPos = i % 2;
                GeneratePerson(role, startPos);
            }
            generateStart = false;
        }
        //小偷生成
        if (generateThiefStart == true)
        {
            generateThief -= Time.deltaTime;
            if (generateThief < 0)
            {
                generateThief = generateThiefMax;
                // The timer was refilled before this check, so a locked state only postpones the
                // thief by one full period.
                if (GameData.Instance.Lock(4))
                {
                    return;
                }
                GeneratePerson(0, 0);
            }
        }
    }

    public void GenerateCarPeople(Vector3 p)
    {
        // Uses the same table count as a normal wave but never fewer than 5, always spawning the
        // last people prefab at the car's position.
        generateNum = (int)ProtobufMsg.Instance.level.Items[GameData.Instance.roleGenerate].GuestNumProperty;
        if (generateNum < 5)
        {
            generateNum = 5;
        }
        for (int i = 0; i < generateNum; i++)
        {
            GeneratePerson(peoples.Length - 1, p);
        }
    }

    public void GenerateDouble()
    {
        // Two-state loop: while an offer is live it counts down its lifetime, then returns to
        // counting toward the next offer.
        if (isSaling == 0)
        {
            doubleTempTime -= Time.deltaTime;
            if (doubleTempTime < 0)
            {
                // When the offer expires, only the first clickable ground is cleared, and the state
                // returns to 1 even if that shop was sold meanwhile.
                for (int i = 0; i < grounds.Count; i++)
                {
                    if (grounds[i].couldClick == true)
                    {
                        grounds[i].couldClick = false;
                        grounds[i].ui.saleObj.SetActive(false);
                        grounds[i].ui.sale.fillAmount = 0;
                        isSaling = 1;
                        UpdateOpenLevel();
                        break;
                    }
                }
                isSaling = 1;
            }
        }
        else if (isSaling == 1)
        {
            generateDoubleTime -= Time.deltaTime;
            if (generateDoubleTime < 0)
            {
                // Both timers are refilled before the Lock(0) check, so a locked feature simply
                // waits another full period.
                doubleTempTime = doubleTempTimeMax;
                generateDoubleTime = generateDoubleTimeMax;
                if (GameData.Instance.Lock(0))
                {
                    return;
                }
                isSaling = 0;
                // On the first offer (pickCoin 0), the first key of groundType and its first
                // ground are chosen instead of random ones. With no buildings the loop finds
                // nothing and isSaling stays 0 until doubleTempTime runs out.
                int firstDouble = PlayerPrefs.GetInt("pickCoin", 0);
                List<int> list = new List<int>(groundType.Keys);
                int typeIndex = UnityEngine.Random.Range(0, list.Count);
                foreach (int type in groundType.Keys)
                {
                    if (firstDouble == 0)
                    {
                        typeIndex = 0;
                    }
                    if (type == list[typeIndex])
                    {
                        int p = UnityEngine.Random.Range(0, groundType[type].Count);
                        if (firstDouble == 0)
                        {
                            p = 0;
                        }
                        GroundItem g = groundType[type][p];
                        g.couldClick = true;
                        g.ui.saleObj.SetActive(true);
                        g.ui.sale.fillAmount = 1;
                        UpdateOpenLevel();
                        // The first offer shown while the camera is usable starts guide 8 and sets
                        // isSaling to 2, which pauses both offer timers.
                        if (UIRoot.Instance.canMoveCamera)
                        {
                            int pickCoin = PlayerPrefs.GetInt("pickCoin", 0);
                            if (pickCoin == 0)
                            {
                                isSaling = 2;
                                PlayerPrefs.SetInt("pickCoin", 1);
                                UIRoot.Instance.uiGuideView.OpenGuide(8, g.transform, false, new Vector2(0, 100), delegate ()
                                {
                                    g.Click();
                                });
                            }
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called after any buildingId change, so that offers and GetBuildingTypeNum see the current
    /// layout.
    /// </summary>
    public void UpdateGroundType()
    {
        groundType.Clear();
        for (int i = 0; i < grounds.Count; i++)
        {
            GroundItem g = grounds[i];
            if (g.buildingId == -1)
            {
                continue;
            }
            if (groundType.ContainsKey(g.buildingId))
            {
                groundType[g.buildingId].Add(g);
            }
            else
            {
                groundType.Add(g.buildingId, new List<GroundItem> { g });
            }
        }
    }

    /// <summary>
    /// Only guests that are eating, or whose consumerSurplus lies strictly between 0 and
    /// consumerPower, get their HP bar set by openHP; all other guests keep theirs as it is.
    /// </summary>
    public void UpdateHPActive()
    {
        for (int i = 0; i < peoplesController.Count; i++)
        {
            PeopleController p = peoplesController[i];
            if (p == null)
            {
                continue;
            }
            if (p.isEatting == true)
            {
                peoplesController[i].SetHPActive(GameData.Instance.openHP == 1);
            }
            else if (p.consumerSurplus < p.consumerPower && p.consumerSurplus > 0)
            {
                peoplesController[i].SetHPActive(GameData.Instance.openHP == 1);
            }
        }
    }

    /// <summary>
    /// With openLevel 1 every building shows its level badge. Otherwise the badge is hidden, but a
    /// building with a live offer or isDouble set still shows its backing and sale gauge, except
    /// during the global double sale.
    /// </summary>
    public void UpdateOpenLevel()
    {
        for (int i = 0; i < grounds.Count; i++)
        {
            GroundItem g = grounds[i];
            if (g.buildingId == -1)
            {
                continue;
            }
            if (g.ui == null)
            {
                continue;
            }
            if (GameData.Instance.openLevel == 1)
            {
                g.ui.backLevel.enabled = true;
                g.ui.backLevel.gameObject.SetActive(true);
                g.ui.level.enabled = true;
            }
            else
            {
                g.ui.backLevel.enabled = false;
                g.ui.backLevel.gameObject.SetActive(false);
                g.ui.level.enabled = false;
                if (allDouble == false)
                {
                    if (g.couldClick == true || g.isDouble == true)
                    {
                        g.ui.backLevel.enabled = true;
                        g.ui.backLevel.gameObject.SetActive(true);
                        g.ui.sale.gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Spawns one random garbage prefab in one of three strips at y 0.1, but only when none exists
    /// and Lock(1) is false.
    /// </summary>
    public void GenerateGarbage()
    {
        if (GameData.Instance.Lock(1))
        {
            return;
        }
        if (lajiList.Count >= 1)
        {
            return;
        }
        int c = UnityEngine.Random.Range(0, 3); //垃圾
        int r = UnityEngine.Random.Range(0, 3); //地面方向
        float x = 0;
        float y = 0;
        float z = 0;
        if (r == 0)//上面
        {
            x = UnityEngine.Random.Range(-2f, 3f);
            y = 0.1f;
            z = -3;
        }
        else if (r == 1)//正中间
        {
            x = -3;
            y = 0.1f;
            z = UnityEngine.Random.Range(-2f, 3f);
        }
        else if (r == 2)//左下
        {
            x = UnityEngine.Random.Range(-10f, -5f);
            y = 0.1f;
            z = 4;
        }
        Vector3 pos = new Vector3(x, y, z);
        GameObject garbage = Instantiate(laji[c]);
        garbage.transform.localScale = Vector3.one;
        garbage.transform.position = pos;
        lajiList.Add(garbage);
        // The first garbage ever spawned is moved to a fixed spot so the guide can point at it.
        if (PlayerPrefs.GetInt("garbageGuide") == 0)
        {
            garbage.transform.position = new Vector3(-1, 0.1f, -3);
        }
        // The guide only opens while the camera can move; until then the garbageGuide flag stays 0
        // and this same check runs for later garbage.
        if (UIRoot.Instance.canMoveCamera)
        {
            int garbageGuide = PlayerPrefs.GetInt("garbageGuide", 0);
            if (garbageGuide == 0)
            {
                PlayerPrefs.SetInt("garbageGuide", 1);
                UIRoot.Instance.uiGuideView.OpenGuide(9, garbage.transform, false, new Vector2(0, 30), delegate ()
                {
                    RemoveGarbage(garbage);
                });
            }
        }
    }

    /// <summary>
    /// The collider is turned off at once so that a second tap cannot collect the same garbage
    /// during its 0.6 s sink. The reward is twice the displayed income per second, e.g. 15 per
    /// second gives 30. It is shown immediately but added to gold only when the tween finishes and
    /// the object is still listed.
    /// </summary>
    public void RemoveGarbage(GameObject o)
    {
        o.transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;
        int nextLevel = GameData.Instance.level + 1;
        int[] rewards = EasyCode.GetInts(ProtobufMsg.Instance.garbage.Items[0].Reward, '_');
        int coin = UIRoot.Instance.uiMain.getSecondNum * 2;
        o.transform.DOLocalMoveY(-2, 0.6f).SetEase(Ease.Linear).OnComplete(delegate ()
        {
            if (lajiList.Contains(o))
            {
                o.transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;
                lajiList.Remove(o);
                Destroy(o);
                GameData.Instance.MoneyNotSave(MoneyType.Gold, coin);
            }
        });
        GenerateIncome(o.transform.position, coin, false);
        GenerateEffect(effectGold, o.transform.position);
    }

    /// <summary>
    /// Tries to spawn garbage every garbageTime seconds; an attempt blocked by GenerateGarbage's
    /// own checks still resets the count.
    /// </summary>
    public void GarbageUpdate()
    {
        garbageCount += Time.deltaTime;
        if (garbageCount > garbageTime)
        {
            garbageCount = 0;
            GenerateGarbage();
        }
    }

    /// <summary>
    /// Cars enter at the second entrance and are tracked as guests, so RemovePeople can destroy
    /// them; the two car methods differ only in prefab index and the value passed to CarInit.
    /// </summary>
    public void MoneyCar()
    {
        GameObject obj = Instantiate(cars[0]);
        obj.transform.position = startTransform2.position;
        PeopleController p = obj.GetComponent<PeopleController>();
        if (p == null)
        {
            p = obj.AddComponent<PeopleController>();
        }
        p.CarInit(16);
        peoplesController.Add(p);
    }

    public void MoneyBlackCar()
    {
        GameObject obj = Instantiate(cars[1]);
        obj.transform.position = startTransform2.position;
        PeopleController p = obj.GetComponent<PeopleController>();
        if (p == null)
        {
            p = obj.AddComponent<PeopleController>();
        }
        p.CarInit(15);
        peoplesController.Add(p);
    }

    /// <summary>
    /// Drives carPeople to local z -3 over 2 s, spawns the guests at its position, waits 2 s, then
    /// drives on to -14.
    /// </summary>
    public void PeopleDriveCar()
    {
        carPeople.DOLocalMoveZ(-3, 2f).SetEase(Ease.Linear).OnComplete(() =>
        {
            GenerateCarPeople(carPeople.position);
            carPeople.DOLocalMoveZ(-14, 2f).SetEase(Ease.Linear).SetDelay(2).OnComplete(() =>
            {
            });
        });
    }

    /// <summary>
    /// Also sets isSuperDancing, which starts SuperDancingUpdate's countdown, and plays sound 14
    /// attached to the first super object.
    /// </summary>
    public void SuperShow()
    {
        for (int i = 0; i < super.Length; i++)
        {
            super[i].SetActive(true);
        }
        for (int i = 0; i < yingxiang.Length; i++)
        {
            yingxiang[i].SetActive(false);
        }
        isSuperDancing = true;
        SoundMgr.Instance.PlaySound(14, null, true, super[0].transform);
    }

    public void SuperDancingUpdate()
    {
        if (isSuperDancing == false)
        {
            return;
        }
        superDancingCount += Time.deltaTime;
        // After superDancingTime seconds the show is reversed and its sound stopped.
        if (superDancingCount > superDancingTime)
        {
            superDancingCount = 0;
            isSuperDancing = false;
            for (int i = 0; i < super.Length; i++)
            {
                super[i].SetActive(false);
            }
            for (int i = 0; i < yingxiang.Length; i++)
            {
                yingxiang[i].SetActive(true);
            }
            SoundMgr.Instance.StopSound(14);
        }
    }

    /// <summary>
    /// Returns at once while a double sale is running, so calling it again does not stack effects.
    /// Each building gets PlanSale. The doubled braces in the format strings produce literal
    /// braces, so the payloads sent through UnityCall are JSON objects.
    /// </summary>
    public void DoubleSale(bool effect = true)
    {
        if (allDouble == true)
        {
            return;
        }
        allDouble = true;
        for (int i = 0; i < grounds.Count; i++)
        {
            if (grounds[i].buildingId == -1)
            {
                continue;
            }
            grounds[i].PlanSale();
        }
        UIRoot.Instance.uiMain.UpdateEraningText(GetEarning());
        if (effect == true)
        {
            UIRoot.Instance.uiMain.MoneyEffect();
        }

        string jsonStirng01 = string.Format("{{\"type\":{0},\"user_coin\":{1},\"user_level\":{2},\"user_map\":{3}}}",
            "\"利润增加\"", GameData.Instance.GetMoney(MoneyType.Gold), GameData.Instance.level + 1, 0);
        UnityCall.Instance.sendEvent("buff_active", jsonStirng01);

        //埋点
        string jsonStirng = string.Format("{{\"from\":{0},\"user_coin\":{1},\"user_level\":{2},\"user_map\":{3}}}",
            "\"buff(1)\"", GameData.Instance.GetMoney(MoneyType.Gold), GameData.Instance.level + 1, 0);
        UnityCall.Instance.sendEvent("rewardvideo_active", jsonStirng);
    }

    /// <summary>
    /// Progress runs from 1 down to 0, e.g. 75 s into a 300 s sale gives 0.75; at the end the flag
    /// and counter reset and each building's doubleSec is zeroed.
    /// </summary>
    private void DoubleUpdate()
    {
        if (allDouble == false)
        {
            return;
        }
        dbTimeCount += Time.deltaTime;
        float progress = (dbTime - dbTimeCount) / dbTime;
        UIRoot.Instance.uiMain.SaleUpdate(progress);
        UIRoot.Instance.uiMain.SaleText(dbTime - dbTimeCount);
        if (dbTimeCount > dbTime)
        {
            UIRoot.Instance.uiMain.SaleEnd();
            allDouble = false;
            dbTimeCount = 0;
            UIRoot.Instance.uiMain.UpdateEraningText(GetEarning());
            for (int i = 0; i < grounds.Count; i++)
            {
                if (grounds[i].buildingId != -1)
                {
                    grounds[i].doubleSec = 0;
                }
            }
        }
    }

    /// <summary>
    /// Repeat calls while the bonus is active are ignored; each new activation starts from zero
    /// elapsed seconds.
    /// </summary>
    public void MorePeople()
    {
        if (isMorePeople == true)
        {
            return;
        }
        morePeopleCount = 0;
        isMorePeople = true;

        //埋点
        string jsonStirng01 = string.Format("{{\"type\":{0},\"user_coin\":{1},\"user_level\":{2},\"user_map\":{3}}}",
        "\"游客翻倍\"", GameData.Instance.GetMoney(MoneyType.Gold), GameData.Instance.level + 1, 0);
        UnityCall.Instance.sendEvent("buff_active", jsonStirng01);

        //埋点
        string jsonStirng = string.Format("{{\"from\":{0},\"user_coin\":{1},\"user_level\":{2},\"user_map\":{3}}}",
            "\"buff(2)\"", GameData.Instance.GetMoney(MoneyType.Gold), GameData.Instance.level + 1, 0);
        UnityCall.Instance.sendEvent("rewardvideo_active", jsonStirng);
    }

    /// <summary>
    /// Same countdown pattern as DoubleUpdate; while isMorePeople is true, Generate makes waves 1.3
    /// times larger.
    /// </summary>
    public void MorePeopleUpdate()
    {
        if (isMorePeople == false)
        {
            return;
        }
        morePeopleCount += Time.deltaTime;
        float progress = (morePeopleTime - morePeopleCount) / morePeopleTime;
        UIRoot.Instance.uiMain.MorePeopleUpdate(progress);
        UIRoot.Instance.uiMain.MorePeopleText(morePeopleTime - morePeopleCount);
        if (morePeopleCount > morePeopleTime)
        {
            UIRoot.Instance.uiMain.MorePeopleEnd();
            isMorePeople = false;
            morePeopleCount = 0;
        }
    }

    /// <summary>
    /// Types 1 to 4 map to the two cars, super dancing and the double sale; any other value does
    /// nothing.
    /// </summary>
    public void WatchedCallBack(int type)
    {
        if (type == 1)
        {
            MoneyCar();
        }
        else if (type == 2)
        {
            MoneyBlackCar();
        }
        else if (type == 3)
        {
            SuperShow();
        }
        else if (type == 4)
        {
            DoubleSale();
        }
    }

    /// <summary>
    /// Checks each first-time guide in a fixed priority order and opens at most one per call,
    /// returning right after it. Most mark their PlayerPrefs flag before opening, so a guide shows
    /// only once; the task guide sets its flag only inside its callback.
    /// </summary>
    public void UpdateGuideWhileCloseUI()
    {
        //不能操作
        if (UIRoot.Instance.canMoveCamera == false)
        {
            return;
        }
        //建筑双倍
        if (!GameData.Instance.Lock(0))
        {
            int pickCoin = PlayerPrefs.GetInt("pickCoin", 0);
            if (pickCoin == 0)
            {
                // Only fires while an offer is live; the first ground with couldClick becomes the
                // target, and isSaling 2 pauses the offer timers during the guide.
                if (isSaling == 0)
                {
                    for (int i = 0; i < grounds.Count; i++)
                    {
                        if (grounds[i].couldClick == true)
                        {
                            isSaling = 2; //建筑双倍引导中
                            PlayerPrefs.SetInt("pickCoin", 1);
                            UIRoot.Instance.uiGuideView.OpenGuide(8, grounds[i].transform, false, new Vector2(0, 100), delegate ()
                            {
                                grounds[i].Click();
                            });
                            return;
                        }
                    }
                }
            }
        }
        //垃圾
        if (!GameData.Instance.Lock(1))
        {
            if (lajiList.Count > 0)
            {
                int garbageGuide = PlayerPrefs.GetInt("garbageGuide", 0);
                if (garbageGuide == 0)
                {
                    PlayerPrefs.SetInt("garbageGuide", 1);
                    UIRoot.Instance.uiGuideView.OpenGuide(9, lajiList[0].transform, false, new Vector2(0, 30), delegate ()
                    {
                        RemoveGarbage(lajiList[0]);
                    });
                    return;
                }
            }
        }
        //钻石优惠
        if (!GameData.Instance.Lock(2))
        {
            int saleGuide = PlayerPrefs.GetInt("saleGuide", 0);
            if (saleGuide == 0)
            {
                PlayerPrefs.SetInt("saleGuide", 1);
                UIRoot.Instance.uiGuideView.OpenGuide(10, UIRoot.Instance.uiMain.saleProgress.transform, true, Vector3.zero, delegate ()
                {
                    DoubleSale();
                });
                return;
            }
        }
        //赛车游客
        if (!GameData.Instance.Lock(3))
        {
            int morePeopleGuide = PlayerPrefs.GetInt("morePeopleGuide", 0);
            if (morePeopleGuide == 0)
            {
                PlayerPrefs.SetInt("morePeopleGuide", 1);
                UIRoot.Instance.uiGuideView.OpenGuide(13, UIRoot.Instance.uiMain.carPeopleBtn.transform, true, Vector3.zero, delegate ()
                {
                    UIRoot.Instance.uiMain.GuideCarPeople();
                });
                return;
            }
        }
        //超级竞赛
        if (UIRoot.Instance.uiMain.isBonus == true && UIRoot.Instance.uiMain.canShow)
        {
            int superGuide = PlayerPrefs.GetInt("superGuide", 0);
            if (superGuide == 0)
            {
                PlayerPrefs.SetInt("superGuide", 1);
                UIRoot.Instance.uiGuideView.OpenGuide(11, UIRoot.Instance.uiMain.bonusParent, true, Vector3.zero, delegate ()
                {
                    UIRoot.Instance.uiMain.SuperBack();
                    UIRoot.Instance.uiGuideView.OpenGuide(12, UIRoot.Instance.uiSuper.doubleObj.transform, true, Vector3.zero, delegate ()
                    {
                        UIRoot.Instance.uiSuper.GuideClose();
                    });
                });
                return;
            }
        }
        //游戏时间8小时，完成每日任务引导
        if (DayNightMgr.GetComplete())
        {
            int firstTask = PlayerPrefs.GetInt("firstTask", 0);
            if (firstTask == 0)
            {
                UIRoot.Instance.uiGuideView.OpenGuide(14, UIRoot.Instance.uiMain.taskObj.transform, true, Vector3.zero, delegate ()
                {
                    PlayerPrefs.SetInt("firstTask", 1);
                    UIRoot.Instance.Open(UIRoot.Instance.uiDayGet2);
                    UIRoot.Instance.uiGuideView.OpenGuide(15, UIRoot.Instance.uiDayGet2.doubleObj.transform, true, Vector3.zero, delegate ()//双倍领取引导
                    {
                        UIRoot.Instance.uiDayGet2.GuideClose();
                    });
                });
                return;
            }
        }
        //小偷引导
        if (!GameData.Instance.Lock(4))
        {
            // The thief guide needs thief spawning to be paused and at least one tracked thief,
            // because it points at thiefController[0].
            if (generateThiefStart == false)
            {
                int thiefGuide = PlayerPrefs.GetInt("thiefGuide", 0);
                if (thiefGuide == 0)
                {
                    playerCamera.MoveToIndex(0, false);
                    PlayerPrefs.SetInt("thiefGuide", 1);
                    UIRoot.Instance.uiGuideView.OpenGuide(16, thiefController[0].transform, false, new Vector2(0, 30), delegate ()
                    {
                        generateThiefStart = true;
                        thiefController[0].BtnThief(0);
                    });
                    return;
                }
            }

        }
        //转盘
        if (!GameData.Instance.Lock(6))
        {
            int luckyGuide = PlayerPrefs.GetInt("luckyGuide", 0);
            if (luckyGuide == 0)
            {
                PlayerPrefs.SetInt("luckyGuide", 1);
                UIRoot.Instance.uiGuideView.OpenGuide(19, UIRoot.Instance.uiMain.lucky.transform, true, Vector3.zero, delegate ()
                {
                    UIRoot.Instance.Open(UIRoot.Instance.uiTableView);
                    UIRoot.Instance.uiGuideView.OpenGuide(20, UIRoot.Instance.uiTableView.smileNeed.transform, true, Vector2.zero, delegate ()
                    {
                        UIRoot.Instance.uiTableView.GuideTurn();
                    });
                });
                return;
            }
        }
    }

    /// <summary>
    /// Runs once, gated by the firstLevel flag: it points at ground 0, opens its shop and then
    /// calls LevelUp(3) from the guide callback.
    /// </summary>
    public void GuideFirstLevel()
    {
        int firstLevel = PlayerPrefs.GetInt("firstLevel", 0);
        if (firstLevel == 0)
        {
            PlayerPrefs.SetInt("firstLevel", 1);
            UIRoot.Instance.uiGuideView.OpenGuide(5, grounds[0].transform, false, new Vector2(0, 30), delegate ()
            {
                UIRoot.Instance.uiShop2.Init(0);
                UIRoot.Instance.uiGuideView.OpenGuide(6, UIRoot.Instance.uiShop2.guide0, true, Vector3.zero, delegate ()
                {
                    UIRoot.Instance.uiShop2.LevelUp(3);
                });
            });
        }
    }

    /// <summary>
    /// A buff added with 300 s reaches exactly 0 after 200 ticks of 1.5 s and is removed on the
    /// next tick, about 301.5 s later; its value is taken off earning and the remaining buffs are
    /// saved again.
    /// </summary>
    private void MultipleUpdate()
    {
        interval -= Time.deltaTime;
        if (interval > 0)
        {
            return;
        }
        interval = intervalMax;
        for (int i = 0; i < buff.Count; i++)
        {
            buffTime[i] -= intervalMax;
            if (buffTime[i] < 0)
            {
                earning -= buff[i];
                // Removing at index i shifts the next buff into i, so i steps back to count it
                // down in this tick too.
                buff.RemoveAt(i);
                buffTime.RemoveAt(i);
                i--;
                UIRoot.Instance.uiMain.UpdateEraningText(GetEarning());
                SaveBuff();
            }
        }
    }

    /// <summary>
    /// Each buff lasts 300 s and stacks additively, e.g. two 0.5 buffs raise earning from 1 to 2.
    /// </summary>
    public void AddBuff(float num)
    {
        earning += num;
        buff.Add(num);
        buffTime.Add(300);
        UIRoot.Instance.uiMain.UpdateEraningText(GetEarning());
        SaveBuff();
    }

    /// <summary>
    /// The double sale adds a flat 1 on top, e.g. 1.5 becomes 2.5.
    /// </summary>
    public float GetEarning()
    {
        if (allDouble == true)
        {
            return earning + 1;
        }
        return earning;
    }

    void OnApplicationPause(bool pause)
    {
        // On pause the offline time, play state, day state, buffs and double sale are all written
        // out before the app may be killed.
        if (pause == true)
        {
            EasyCode.OfflineTime();
            GameData.Instance.SavePlaying();
            DayNightMgr.DaySave();
            SaveBuff();
            SaveAllDouble();
        }
        else
        {
            // On resume the income panel opens only if offline time was recorded, at least
            // offLineCanGet seconds have passed, and no guide is in progress (guideCur below 0).
            string offline = EasyCode.OnlineTimeString();
            if (offline == string.Empty)
            {
                return;
            }
            double time = UIRoot.Instance.uiIncome.GetOfflineSecond();
            if (time < offLineCanGet)
            {
                return;
            }
            if (UIRoot.Instance.uiGuideView.guideCur >= 0)
            {
                return;
            }
            UIRoot.Instance.Open(UIRoot.Instance.uiIncome);
        }
    }

    /// <summary>
    /// Saves the same data as a pause, except the day state.
    /// </summary>
    void OnApplicationQuit()
    {
        EasyCode.OfflineTime();
        GameData.Instance.SavePlaying();
        SaveBuff();
        SaveAllDouble();
    }

    /// <summary>
    /// Writes each list as values each followed by '_', e.g. buffs 0.5 and 1 with 300 and 150 s
    /// left give "300_150_" and "0.5_1_"; LoadBuff trims the trailing separator before splitting.
    /// </summary>
    public void SaveBuff()
    {
        string timeStr = string.Empty;
        for (int i = 0; i < buffTime.Count; i++)
        {
            timeStr += buffTime[i] + "_";
        }
        string earningStr = string.Empty;
        for (int i = 0; i < buff.Count; i++)
        {
            earningStr += buff[i] + "_";
        }
        PlayerPrefs.SetString("buffTime", timeStr);
        PlayerPrefs.SetString("buffEarning", earningStr);
    }

    /// <summary>
    /// Nothing is loaded when no times were saved. Loaded buff values are added onto the current
    /// earning, which is 1 when Init calls this, so saved buffs 0.5 and 1 give 2.5.
    /// </summary>
    public void LoadBuff()
    {
        string timeStr = PlayerPrefs.GetString("buffTime", string.Empty);
        string earningStr = PlayerPrefs.GetString("buffEarning", string.Empty);
        if (timeStr.Equals(string.Empty))
        {
            return;
        }
        float[] timef = EasyCode.GetFloat(timeStr.TrimEnd('_'), '_');
        buffTime = new List<float>(timef);
        float[] earningf = EasyCode.GetFloat(earningStr.TrimEnd('_'), '_');
        buff = new List<float>(earningf);
        for (int i = 0; i < earningf.Length; i++)
        {
            earning += earningf[i];
        }
    }

    public void SaveAllDouble()
    {
        // Stores the flag as 0 or 1 along with elapsed seconds, so a reload resumes the sale with
        // the same time left.
        int isDouble = allDouble == true ? 1 : 0;
        PlayerPrefs.SetInt("doubleSave", isDouble);
        PlayerPrefs.SetFloat("doubleTimeCountSave", dbTimeCount);
    }

    public void LoadAllDouble()
    {
        allDouble = Convert.ToBoolean(PlayerPrefs.GetInt("doubleSave", 0));
        dbTimeCount = PlayerPrefs.GetFloat("doubleTimeCountSave", 0);
        // The flag is cleared before DoubleSale(false) because DoubleSale returns early when it is
        // already true; the restored dbTimeCount keeps the remaining time, and passing false skips
        // the money effect.
        if (allDouble)
        {
            allDouble = false;
            DoubleSale(false);
        }
    }

    /// <summary>
    /// 场景，新手引导，金币。
    /// </summary>
    /// <param name="scene"></param>
    public void ResetScene(int scene)
    {
        // Money is read before PlayerPrefs.DeleteAll wipes every saved key. The guide flags are
        // then marked done and the login reward count is kept, so the new scene starts without
        // tutorials.
        long[] money = GameData.Instance.money;
        int login = PlayerPrefs.GetInt("LoginRewardGetTimes", 0);
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("pickCoin", 1);
        PlayerPrefs.SetInt("garbageGuide", 1);
        PlayerPrefs.SetInt("saleGuide", 1);
        PlayerPrefs.SetInt("morePeopleGuide", 1);
        PlayerPrefs.SetInt("superGuide", 1);
        PlayerPrefs.SetInt("firstTask", 1);
        PlayerPrefs.SetInt("thiefGuide", 1);
        PlayerPrefs.SetInt("hpGuide", 1);
        PlayerPrefs.SetInt("luckyGuide", 1);
        PlayerPrefs.SetInt("firstLevel", 1);
        PlayerPrefs.SetInt("GameGuide", 1);
        PlayerPrefs.SetInt("LoginRewardGetTimes", login);
        // Each currency in memory is restored from the captured array and written through
        // SaveMoney, then gold is topped up to 500 if it is lower.
        for (int i = 0; i < money.Length; i++)
        {
            GameData.Instance.money[i] = money[i];
            GameData.Instance.SaveMoney((MoneyType)i, 0);
        }
        if (GameData.Instance.GetMoney(MoneyType.Gold) < 500)
        {
            GameData.Instance.SaveMoney(MoneyType.Gold, 500);
        }

        // Records the chosen scene in GameData, then reloads build index 0, so the whole scene
        // starts over with the new data.
        GameData.Instance.ChangeScene(scene);
        SceneManager.LoadScene(0);
    }

    //UI点击事件
    public static bool IsPointerOverGameObject()
    {
        //创建一个点击事件
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        //将点击位置的屏幕坐标赋值给点击事件
        eventDataCurrentPosition.pressPosition = Input.mousePosition;
        eventDataCurrentPosition.position = Input.mousePosition;
        //向点击处发射射线
        List<RaycastResult> results = new List<RaycastResult>();
        // Raycasts every UI raycaster under the current pointer position; any hit, even a
        // non-interactive graphic that is a raycast target, makes this return true.
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        return results.Count > 0;
    }

    /// <summary>
    /// Each list gets one entry per house row, in row order, so its outer index equals buildingId.
    /// Every table string is split on '_' into per-level values. Calling it twice would append a
    /// second copy of every row.
    /// </summary>
    private void DataInit()
    {
        UFramework.HOUSE_ARRAY houses = ProtobufMsg.Instance.house;
        //产能
        for (int i = 0; i < houses.Items.Count; i++)
        {
            capcity.Add(EasyCode.GetFloat(houses.Items[i].Capcity, '_'));
        }
        for (int i = 0; i < houses.Items.Count; i++)
        {
            capcityGold.Add(EasyCode.GetLong(houses.Items[i].CapcityGold, '_'));
        }
        //店铺力
        for (int i = 0; i < houses.Items.Count; i++)
        {
            shopPower.Add(EasyCode.GetInts(houses.Items[i].ShopPower, '_'));
        }
        for (int i = 0; i < houses.Items.Count; i++)
        {
            shopPowerGold.Add(EasyCode.GetLong(houses.Items[i].ShopPowerGold, '_'));
        }
        //等待时间
        for (int i = 0; i < houses.Items.Count; i++)
        {
            waitTime.Add(EasyCode.GetFloat(houses.Items[i].WaitTime, '_'));
        }
        for (int i = 0; i < houses.Items.Count; i++)
        {
            waitTimeGold.Add(EasyCode.GetLong(houses.Items[i].WaitTimeGold, '_'));
        }
        //升级
        for (int i = 0; i < houses.Items.Count; i++)
        {
            reform.Add(EasyCode.GetInts(houses.Items[i].Reform, '_'));
        }
        for (int i = 0; i < houses.Items.Count; i++)
        {
            reformGold.Add(EasyCode.GetLong(houses.Items[i].ReformGold, '_'));
        }

        // consumerPower is indexed by person row in the same way.
        UFramework.PERSON_ARRAY persons = ProtobufMsg.Instance.person;
        //消耗力
        for (int i = 0; i < persons.Items.Count; i++)
        {
            consumerPower.Add(EasyCode.GetInts(persons.Items[i].ConsumerPower, '_'));
        }
    }
}
