/*
 * Runs a timed three-point shooting turn against a sixty-second clock: five balls from each of
 * five spots, with the fifth ball at each spot colored. Once FirstAnimation sets the status to
 * Play, Update pans the camera between spots, spawns a ball half a second after each throw, reads
 * swipes or runs the scripted AI, and ticks the clock. SwithAnimation advances the spot after the
 * fifth ball. StartTimeUp, StartFinish and StartNextOne end a turn, either building the ranked
 * board in ThreePointResult or restarting through InitCamera and InitParams. Per-turn counters
 * live in Data.Current, which InitCamera rebuilds, and rankings and modes live in static Config
 * fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives one timed three-point game: five shooting spots with five balls each, a sixty-second
/// clock, AI or second-player turns, and the ranked result board. Shared game state lives in
/// Data.Current and Config, so the methods here depend heavily on call order.
/// </summary>
public class ThreePointShoot : MonoBehaviour
{
    /// <summary>
    /// The prefab is loaded in InitCamera. basketballObj is the ball currently waiting on the spot.
    /// Each GenerationBasketball call replaces it, and GetTouchInput and AIShoot launch whichever
    /// ball it holds.
    /// </summary>
    private GameObject basketballPre;   //篮球预制体
    private GameObject basketballObj;   //实例化的篮球

    /// <summary>
    /// startTime is not the press time. GetTouchInput keeps moving it forward while the finger is
    /// still within 10 pixels above the press point, so endTime minus startTime measures only the
    /// upward stroke.
    /// </summary>
    private float startTime = 0;    //开始触碰时间
    private float endTime = 0;  //结束触碰时间
    private float startY = 0;   //开始触碰Y坐标
    private float endY = 0;     //结束触碰Y坐标
    private float startX = 0;   //开始触碰X坐标
    private float endX = 0;     //结束触碰X坐标
    /// <summary>
    /// Written every frame the button is held; only dragY is read, for the 10-pixel test.
    /// </summary>
    private float dragX = 0;    //拖动X坐标
    private float dragY = 0;    //拖动Y坐标

    /// <summary>
    /// Upward swipe length in screen pixels. Every threshold it is compared with is multiplied by
    /// scaleY, so the tuning holds at any screen height.
    /// </summary>
    private float v = 0;    //positive Y force
    /// <summary>
    /// These offsets adjust the spot's perfect launch velocity: X is subtracted, and Y and Z are
    /// added, so all zero gives the configured perfect shot. GetTouchInput derives them from the
    /// swipe, and AIShoot sets them directly.
    /// </summary>
    private float offsetVelocityX = 0;  //X方向速度偏移量
    private float offsetVelocityY = 0;  //Y方向速度偏移量
    private float offsetVelocityZ = 0;  //Z方向速度偏移量
    private float showX = 0;    //正电与负电期渲染的X坐标
    private float showY = 0;    //正电与负电期渲染的Y坐标
    private float showZ = 0;     //正电与负电期渲染的Z坐标
    /// <summary>
    /// Upward stroke duration in seconds after GetTouchInput's snapping. A value of 0.15 adds no Z
    /// velocity, and anything above it pushes the throw deeper.
    /// </summary>
    private float offsetTime = 0;   //触碰时间偏移量

    /// <summary>
    /// Set after each throw and when a camera glide ends. Update then spawns the next ball once 0.5
    /// s have passed since generationTime and clears the flag. While it is true, touch input is not
    /// read, so the ball already in flight is not launched again.
    /// </summary>
    private bool isNeedGeneration = false;  //设置投出的篮球消失之后是否生成新的篮球
    private float generationTime = 0;   //生成篮球的时间

    /// <summary>
    /// True while the camera glides toward nextCameraPosition. Update handles the glide before its
    /// status check, so glides also complete while banners run with the status at None.
    /// </summary>
    private bool isSwitch = false;  //是否切换场景

    /// <summary>
    /// oriCamera* is the resting pose at the current spot, and nextCamera* is the pose Update
    /// glides toward. SwitchView loads the target and ball values from the spot's entry in
    /// Config.paramList.
    /// </summary>
    public Camera ballCamera;   //相机
    private Vector3 oriCameraPosition;  //原始的相机位置
    private Vector3 targetCameraPosition;  //目标的相机位置
    private Vector3 ballPosition;   //投出篮球的时候篮球的位置
    private Vector3 nextCameraPosition; //下一个镜头的位置

    private Quaternion oriCameraQuaternion; //原始相机的朝向
    private Quaternion targetCameraQuaternion;  //目标相机的朝向
    private Quaternion ballQuaternion;  //投出篮球的时候篮球的朝向
    private Quaternion nextCameraQuaternion;    //下一个镜头的朝向

    /// <summary>
    /// Ratios of the screen to a 480×800 reference, set by InitScale. Only scaleY is read: it
    /// scales every swipe threshold. For example, a 1920-pixel-high screen gives 2.4, so the
    /// 50-pixel minimum becomes 120.
    /// </summary>
    private float scaleX = 0;   //X方向比例
    private float scaleY = 0; //Y方向比例

    /// <summary>
    /// GenerationBasketball gives balls one to four at each spot normalTexture and the fifth
    /// colorTexture.
    /// </summary>
    public Texture normalTexture;   //篮球普通的皮肤
    public Texture colorTexture;  //篮球彩色的皮肤

    //跳过
    private bool isSkip = false;

    private float resuleTime = 0;   //投篮结果后的时间

    /// <summary>
    /// Whole seconds left, recomputed by TimeChange on each playing frame. SwithAnimation reads it
    /// so that a turn finished at spot five only ends there while time remains.
    /// </summary>
    private int second = 60;    //正在进行的比赛的时间
    /// <summary>
    /// Time.time when InitCamera last ran. TimeChange subtracts it and readyTime from the current
    /// time, and ReplayGameTime moves it forward by the length of a pause.
    /// </summary>
    private float gameTime = 0; //游戏开始时统计的时间

    //UI--------------------------------------
    public GameObject TimeFrontText;
    public GameObject TimeFrontCount;
    public GameObject TimeLeftText;
    public GameObject TimeLeftCount;
    public GameObject TimeRightText;
    public GameObject TimeRightCount;
    public GameObject nameValue;    //姓名Value
    public GameObject scoreValue;   //分数Value
    public GameObject roundOneObj;  //Round One元素
    public GameObject roundTwoObj;  //Round Two元素
    public GameObject goObj;    //GOElement
    public GameObject finishObj;    //Finish元素
    public GameObject nextOneObj;   //Next Roud元素
    public GameObject timeUpObj;    //TimeUp元素
    public GameObject tipObj;   //tip元素
    public GameObject congratulationObj;    //胜利提示元素
    public GameObject skipObj;  //没有数据跳过
    public GameObject gameOverObj;
    public GameObject threepointPageObj;
    public GameObject nextBtn;
    public GameObject replayBtn;

    /// <summary>
    /// These values time the intro banners in FirstAnimation. readyTime, their difference, is taken
    /// off the elapsed time, so the clock still reads sixty when play starts.
    /// </summary>
    private float startReadyTime = 0;   //Ready开始的时间
    private float endReadyTime = 0; //Ready结束的时间
    private float readyTime = 0;    //Ready时间差

    /// <summary>
    /// Rows of the result board. Round one against the computer fills one row per entry of
    /// Config.threePointDic, which holds six. Round two fills three rows and two-player mode fills
    /// two, and both hide the rest.
    /// </summary>
    public GameObject[] gameOverItemObjs;   //gameover的每个item

    /// <summary>
    /// Paces the AI. Update calls AIShoot once inveralTime seconds have passed since shootTime,
    /// then draws a new interval of 1 or 2 seconds, because the integer Random.Range excludes its
    /// upper bound.
    /// </summary>
    private float shootTime = 0;
    private float inveralTime = 0;

    //多轮次----------------------------------
    private List<AIModel> AIList = new List<AIModel>();
    /// <summary>
    /// AIList holds each rival's shot plan, which AIShoot consumes. AICacheList keeps an untouched
    /// copy made by CopyAI, used to restore a plan when a turn starts and to fill results when the
    /// duel is skipped. Index nextOne - 2 selects the rival in both lists.
    /// </summary>
    private List<AIModel> AICacheList = new List<AIModel>();

    /// <summary>
    /// Round-one score of the shooter who just finished, set in StartNextOne. InitAI uses it to
    /// pick the next rival's target.
    /// </summary>
    private int lastRoundScore = 0;
    /// <summary>
    /// 1-based shooter number within the current round. Against the computer in round two, 1 is
    /// Player and 2 and 3 are the rivals. In two-player mode, 1 and 2 are the two players. Only
    /// SetNextOne and StartNextOne advance it.
    /// </summary>
    private int nextOne = 1;

    private AudioSource audioSource;
    public AudioClip timeClip;
    public AudioClip timeupClip;
    public AudioClip winClip;
    public AudioClip startTimeClip;
    /// <summary>
    /// Time of the last warning tick, so TimeChange plays it at most once per second.
    /// </summary>
    private float audioTime = 0;
    
    void Awake()
    {
        // Creates the shared per-game state before any Start method reads Data.Current.
        new Data();
    }

    /// <summary>
    /// The audio source is fetched first because InitParams starts FirstAnimation, which plays its
    /// opening sound before its first wait. InitCamera then InitParams is the same pair
    /// StartNextOne uses to restart a turn.
    /// </summary>
    void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
        InitCamera();
        InitParams();
    }
    /// <summary>
    /// 得到自适应比例
    /// </summary>
    private void InitScale()
    {
        // Example: 720×1280 gives scaleX 1.5 and scaleY 1.6.
        scaleX = Screen.width / 480f;
        scaleY = Screen.height / 800f;
    }
    /// <summary>
    /// 相机参数初始化
    /// </summary>
    public void InitCamera()
    {
        // Replaces Data.Current with fresh per-turn state, so the previous shooter's counts are
        // gone. Callers must record results before this runs, as StartNextOne does.
        new Data();
        // Status None keeps Update from reading input or ticking the clock until FirstAnimation
        // sets Play.
        Config.CurGameStatusMode = GameStatusMode.None;
        isNeedGeneration = false;
        //停止上一局的换点
        isSwitch = false;
        // Cancels a SwithAnimation still pending from GenerationBasketball's three-second Invoke,
        // so the previous turn's spot change does not fire into the new turn.
        CancelInvoke("SwithAnimation");
        Data.Current.second = 60;
        Data.Current.viewIndex = 1;
        Data.Current.totalNum = 5;
        Data.Current.cameraIndex = 0;
        Config.CurScreenMode = ScreenMode.ThreePoint;

        InitScale();

        // The first turn spawns a ball and places the camera at spot 1 immediately. Later shooters
        // glide back through BackToFirstView instead, and their first ball appears when Update
        // finishes that glide.
        if (Config.CurPlayMode == PlayMode.PlayerToComputer)
        {
            switch (Config.CurRoundMode)
            {
                case RoundMode.RoundOne:
                    basketballPre = Resources.Load(ResourcePath.basketball) as GameObject;
                    GenerationBasketball(Data.Current.viewIndex - 1);
                    SwitchView(Data.Current.viewIndex);
                    ballCamera.transform.position = oriCameraPosition;
                    ballCamera.transform.rotation = oriCameraQuaternion;
                    break;
                case RoundMode.RoundTwo:

                    // The first shooter of round two is Player. Here the round-two table is
                    // cleared and rebuilt from the round-one ranking, and the spot-1 pose and ball
                    // are set up.
                    if (nextOne == 1)//第一轮
                    {
                        Config.threePointRoundTwoDic.Clear();
                        InitThreePointParams();

                        basketballPre = Resources.Load(ResourcePath.basketball) as GameObject;
                        SwitchView(Data.Current.viewIndex);
                        GenerationBasketball(Data.Current.viewIndex - 1);
                        ballCamera.transform.position = oriCameraPosition;
                        ballCamera.transform.rotation = oriCameraQuaternion;
                    }
                    else
                    {
                        // Shows the skip prompt for a rival's turn. AIShoot decrements the counts
                        // in AIList, so the rival's plan is restored from its untouched copy
                        // before the turn starts.
                        skipObj.SetActive(true);
                        //恢复AI的投篮计划
                        AIList[nextOne - 2] = CopyAI(AICacheList[nextOne - 2]);
                        BackToFirstView();
                    }

                    //设置当前玩家名字
                    int order = 1;
                    // Sets the displayed shooter name. On the first turn it is Player. Otherwise
                    // it is the entry at 1-based position nextOne in the table's enumeration
                    // order, which at this point is Player followed by the two rivals as inserted.
                    foreach (KeyValuePair<string, ThreePointModel> kvp in Config.threePointRoundTwoDic)
                    {
                        if (nextOne == 1)//第一轮
                        {
                            Config.curPlayerName = "Player";
                        }
                        else
                        {
                            if (order == nextOne)
                            {
                                Config.curPlayerName = kvp.Value.playerName;
                                break;
                            }
                        }
                        order++;
                    }

                    break;
            }
        }
        else if(Config.CurPlayMode == PlayMode.PlayerToPlayer)
        {
            // Player one's turn starts fresh and clears the table that PlayerToPlayerResult fills
            // at each turn's end. Player two glides back to spot 1 instead, and the table keeps
            // player one's row.
            if (nextOne == 1)//第一轮
            {
                basketballPre = Resources.Load(ResourcePath.basketball) as GameObject;
                GenerationBasketball(Data.Current.viewIndex - 1);
                SwitchView(Data.Current.viewIndex);
                ballCamera.transform.position = oriCameraPosition;
                ballCamera.transform.rotation = oriCameraQuaternion;

                if (Config.Language.Equals(Language.cn.ToString()))
                {
                    Config.curPlayerName = LanguageConfig.cn_player1_text;
                }
                else
                {
                    Config.curPlayerName = LanguageConfig.en_player1_text;
                }
                Config.threePointRoundTwoDic.Clear();
            }
            else
            {
                BackToFirstView();
                if (Config.Language.Equals(Language.cn.ToString()))
                {
                    Config.curPlayerName = LanguageConfig.cn_player2_text;
                }
                else
                {
                    Config.curPlayerName = LanguageConfig.en_player2_text;
                }
            }
        }

        // Sets the clock base for TimeChange and resets all three countdown displays to sixty in
        // white before the intro.
        gameTime = Time.time;
        TimeFrontCount.GetComponent<TextMesh>().text = Data.Current.second.ToString();
        TimeFrontCount.GetComponent<TextMesh>().color = Color.white;
        TimeLeftCount.GetComponent<TextMesh>().text = Data.Current.second.ToString();
        TimeLeftCount.GetComponent<TextMesh>().color = Color.white;
        TimeRightCount.GetComponent<TextMesh>().text = Data.Current.second.ToString();
        TimeRightCount.GetComponent<TextMesh>().color = Color.white;

        ThreePointPageUI();
    }

    /// <summary>
    /// 参数初始化
    /// </summary>
    public void InitParams()
    {
        // Only round one resets and refills the six-entry ranking here; round two builds its table
        // in InitCamera. The intro coroutine started afterwards is what finally sets the status to
        // Play.
        switch (Config.CurRoundMode)
        {
            case RoundMode.RoundOne:
                Config.threePointDic.Clear();
                InitThreePointParams();
                break;
        }
        StartCoroutine(FirstAnimation());
    }
    /// <summary>
    /// 暂停之后调整游戏剩余时间
    /// </summary>
    public void ReplayGameTime(float offsetTime)
    {
        // offsetTime is the length of a pause in seconds. Moving gameTime forward by it keeps
        // paused time out of the countdown: a 5 s pause taken with 30 s left still shows 30 on
        // resume.
        gameTime += offsetTime;
    }

    void Update()
    {
        
        // The glide runs first and regardless of status, so BackToFirstView glides launched while
        // a banner shows still reach spot 1.
        if (isSwitch)
        {
            TimeShow(Data.Current.viewIndex);
            // Each frame moves the camera 6.5 × deltaTime of the remaining way, about 11% at 60
            // fps, so it eases in. Within 0.05 units it snaps to the pose, stores it as the new
            // resting pose, loads the arriving spot's parameters and asks for a ball.
            if (Mathf.Abs(Vector3.Distance(ballCamera.transform.position, nextCameraPosition)) > 0.05f)
            {
                ballCamera.transform.position = Vector3.Lerp(ballCamera.transform.position, nextCameraPosition, Time.deltaTime * 6.5f);
                ballCamera.transform.rotation = Quaternion.Lerp(ballCamera.transform.rotation, nextCameraQuaternion, Time.deltaTime * 6.5f);
            }
            else
            {
                oriCameraPosition = nextCameraPosition;
                oriCameraQuaternion = nextCameraQuaternion;
                ballCamera.transform.position = nextCameraPosition;
                ballCamera.transform.rotation = nextCameraQuaternion;
                SwitchView(Data.Current.viewIndex);
                isSwitch = false;
                isNeedGeneration = true;
            }
        }

        // Nothing below runs before the intro ends, while a banner shows, while paused, or after
        // the game is over.
        if (Config.CurGameStatusMode == GameStatusMode.None || Config.CurGameStatusMode == GameStatusMode.GameOver || Config.CurGameStatusMode == GameStatusMode.Pause)
        {
            return;
        }
        

        // generationTime is set at each throw, so the next ball appears 0.5 s later. After a
        // glide, generationTime is old, so the ball appears on the next playing frame.
        if (isNeedGeneration)
        {
            if (Time.time - generationTime > 0.5f)
            {
                GenerationBasketball(Data.Current.viewIndex - 1);
                isNeedGeneration = false;
            }
        }


        // Shots are taken only between glides and while fewer than five balls have been thrown at
        // this spot.
        if (!isSwitch && Data.Current.curNum < Data.Current.totalNum)
        {
            if (Config.CurRoundMode == RoundMode.RoundTwo)
            {
                // From the second shooter on in round two, the scripted AI throws and touch input
                // is not read.
                if (nextOne > 1)//第二人开始，AI投篮
                {
                    if (Time.time - shootTime > inveralTime)
                    {
                        AIShoot();
                        inveralTime = UnityEngine.Random.Range(1, 3);
                        shootTime = Time.time;
                    }
                }
                else
                {
                    if (!isNeedGeneration)
                    {
                        GetTouchInput();
                    }
                }
            }
            else
            {
                if (!isNeedGeneration)
                {
                    GetTouchInput();
                }
            }
        }

        // Refreshes the name and score panel and then the clock every playing frame. TimeChange
        // may start a turn ending from here.
        ThreePointPageUI();
        TimeChange();

        //广告点击
        GetAdView();
    }

    /// <summary>
    /// 广告点击
    /// </summary>
    private void GetAdView()
    {
        // A separate tap check runs every playing frame. It raycasts from the main camera up to 50
        // units against layer 11 only (mask 1 << 11). If the hit object's name contains the given
        // marker, it opens one of two external pages chosen by language.
        if (Input.GetMouseButtonDown(0))
        {
            startX = Input.mousePosition.x;
            startY = Input.mousePosition.y;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            LayerMask layer = 1 << 11;
            if (Physics.Raycast(ray, out hit, 50, layer.value))             
            {
                if (hit.collider.gameObject.name.Contains("guanggao"))
                {
                    if (Config.Language.Equals(Language.cn.ToString()))
                    {
                        Application.OpenURL("http://market.android.com/details?id=com.example.racing");
                    }
                    else
                    {
                        Application.OpenURL("http://market.android.com/details?id=com.example.racing.googleplay");
                    }
                }
            }  
        
        }

    }
    
    /// <summary>
    /// 切换场景
    /// </summary>
    /// <param name="index">静态投篮点索引</param>
    private void SwitchView(int index)
    {
        // index only chooses the case; every value is read from Data.Current.viewIndex, which
        // callers pass in. Config.paramList needs five entries, one per spot. next* is the
        // following spot's camera pose, and spot 5 wraps around to spot 1.
        switch (index)
        {
            // Spot 1 also reloads the resting pose, because a new turn or a return glide lands
            // here.
            case 1:
                oriCameraPosition = new Vector3(Config.paramList[Data.Current.viewIndex - 1].cameraPositionX, Config.paramList[Data.Current.viewIndex - 1].cameraPositionY, Config.paramList[Data.Current.viewIndex - 1].cameraPositionZ);
                oriCameraQuaternion = Quaternion.Euler(new Vector3(Config.paramList[Data.Current.viewIndex - 1].cameraRotationX, Config.paramList[Data.Current.viewIndex - 1].cameraRotationY, Config.paramList[Data.Current.viewIndex - 1].cameraRotationZ));
                targetCameraPosition = new Vector3(Config.paramList[Data.Current.viewIndex - 1].targetCameraPositionX, Config.paramList[Data.Current.viewIndex - 1].targetCameraPositionY, Config.paramList[Data.Current.viewIndex - 1].targetCameraPositionZ);
                targetCameraQuaternion = Quaternion.Euler(new Vector3(Config.paramList[Data.Current.viewIndex - 1].targetCameraRotationX, Config.paramList[Data.Current.viewIndex - 1].targetCameraRotationY, Config.paramList[Data.Current.viewIndex - 1].targetCameraRotationZ));
                ballPosition = new Vector3(Config.paramList[Data.Current.viewIndex - 1].ballPositionX, Config.paramList[Data.Current.viewIndex - 1].ballPositionY, Config.paramList[Data.Current.viewIndex - 1].ballPositionZ);
                ballQuaternion = Quaternion.Euler(new Vector3(Config.paramList[Data.Current.viewIndex - 1].ballRotationX, Config.paramList[Data.Current.viewIndex - 1].ballRotationY, Config.paramList[Data.Current.viewIndex - 1].ballRotationZ));
                nextCameraPosition = new Vector3(Config.paramList[Data.Current.viewIndex].cameraPositionX, Config.paramList[Data.Current.viewIndex].cameraPositionY, Config.paramList[Data.Current.viewIndex].cameraPositionZ);
                nextCameraQuaternion = Quaternion.Euler(new Vector3(Config.paramList[Data.Current.viewIndex].cameraRotationX, Config.paramList[Data.Current.viewIndex].cameraRotationY, Config.paramList[Data.Current.viewIndex].cameraRotationZ));
                break;
            case 5:
                targetCameraPosition = new Vector3(Config.paramList[Data.Current.viewIndex - 1].targetCameraPositionX, Config.paramList[Data.Current.viewIndex - 1].targetCameraPositionY, Config.paramList[Data.Current.viewIndex - 1].targetCameraPositionZ);
                targetCameraQuaternion = Quaternion.Euler(new Vector3(Config.paramList[Data.Current.viewIndex - 1].targetCameraRotationX, Config.paramList[Data.Current.viewIndex - 1].targetCameraRotationY, Config.paramList[Data.Current.viewIndex - 1].targetCameraRotationZ));
                ballPosition = new Vector3(Config.paramList[Data.Current.viewIndex - 1].ballPositionX, Config.paramList[Data.Current.viewIndex - 1].ballPositionY, Config.paramList[Data.Current.viewIndex - 1].ballPositionZ);
                ballQuaternion = Quaternion.Euler(new Vector3(Config.paramList[Data.Current.viewIndex - 1].ballRotationX, Config.paramList[Data.Current.viewIndex - 1].ballRotationY, Config.paramList[Data.Current.viewIndex - 1].ballRotationZ));
                nextCameraPosition = new Vector3(Config.paramList[0].cameraPositionX, Config.paramList[0].cameraPositionY, Config.paramList[0].cameraPositionZ);
                nextCameraQuaternion = Quaternion.Euler(new Vector3(Config.paramList[0].cameraRotationX, Config.paramList[0].cameraRotationY, Config.paramList[0].cameraRotationZ));
                break;
            default:
                targetCameraPosition = new Vector3(Config.paramList[Data.Current.viewIndex - 1].targetCameraPositionX, Config.paramList[Data.Current.viewIndex - 1].targetCameraPositionY, Config.paramList[Data.Current.viewIndex - 1].targetCameraPositionZ);
                targetCameraQuaternion = Quaternion.Euler(new Vector3(Config.paramList[Data.Current.viewIndex - 1].targetCameraRotationX, Config.paramList[Data.Current.viewIndex - 1].targetCameraRotationY, Config.paramList[Data.Current.viewIndex - 1].targetCameraRotationZ));
                ballPosition = new Vector3(Config.paramList[Data.Current.viewIndex - 1].ballPositionX, Config.paramList[Data.Current.viewIndex - 1].ballPositionY, Config.paramList[Data.Current.viewIndex - 1].ballPositionZ);
                ballQuaternion = Quaternion.Euler(new Vector3(Config.paramList[Data.Current.viewIndex - 1].ballRotationX, Config.paramList[Data.Current.viewIndex - 1].ballRotationY, Config.paramList[Data.Current.viewIndex - 1].ballRotationZ));
                nextCameraPosition = new Vector3(Config.paramList[Data.Current.viewIndex].cameraPositionX, Config.paramList[Data.Current.viewIndex].cameraPositionY, Config.paramList[Data.Current.viewIndex].cameraPositionZ);
                nextCameraQuaternion = Quaternion.Euler(new Vector3(Config.paramList[Data.Current.viewIndex].cameraRotationX, Config.paramList[Data.Current.viewIndex].cameraRotationY, Config.paramList[Data.Current.viewIndex].cameraRotationZ));
                break;
        }
    }
    /// <summary>
    /// 切换时控制倒计时的显示
    /// </summary>
    /// <param name="index"></param>
    private void TimeShow(int index)
    {
        // Called on each glide frame with the spot being moved to. Spots 2 and 4 show the left
        // clock and 3 and 5 the right; spot 1 leaves the displays as they are.
        switch (index)
        {
            case 2:
                TimeRightText.SetActive(false);
                TimeRightCount.SetActive(false);
                TimeLeftText.SetActive(true);
                TimeLeftCount.SetActive(true);
                break;
            case 3:
                TimeRightText.SetActive(true);
                TimeRightCount.SetActive(true);
                TimeLeftText.SetActive(false);
                TimeLeftCount.SetActive(false);
                break;
            case 4:
                TimeLeftText.SetActive(true);
                TimeLeftCount.SetActive(true);
                TimeRightText.SetActive(false);
                TimeRightCount.SetActive(false);
                break;
            case 5:
                TimeRightText.SetActive(true);
                TimeRightCount.SetActive(true);
                TimeLeftText.SetActive(false);
                TimeLeftCount.SetActive(false);
                break;
        }
    }
    /// <summary>
    /// 获取输入触摸
    /// </summary>
    private void GetTouchInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            startX = Input.mousePosition.x;
            startY = Input.mousePosition.y;
        }

        if (Input.GetMouseButton(0))
        {
            dragX = Input.mousePosition.x;
            dragY = Input.mousePosition.y;

            // While the finger has risen no more than 10 pixels above the press point, startTime
            // keeps following Time.time. The measured duration therefore starts when the real
            // upward stroke begins.
            if (dragY - startY <= 10)
            {
                startTime = Time.time;
            }
            
        }

        if (Input.GetMouseButtonUp(0))
        {
            // On release, v is the upward distance in pixels. The sideways offset is the
            // horizontal distance divided by the spot's conX; for example, 40 px right with conX
            // 20 gives 2, which is taken off perfectX.
            endY = Input.mousePosition.y;
            endX = Input.mousePosition.x;
            v = endY - startY;

            offsetVelocityX = (endX - startX) / Config.paramList[Data.Current.viewIndex - 1].conX;

            // Swipes shorter than 50 × scaleY pixels upward (50 px on an 800-high screen) are
            // ignored, and no ball is used.
            if (v > 50 * scaleY)
            {
                endTime = Time.time;
                offsetTime = endTime - startTime;



                // Snapping, traced: a duration between 0.1 and 0.21 s first becomes 0.15. If v is
                // below 250 × scaleY, the next test finds 0.15 still in range and lowers it to
                // 0.1. A 250–300 swipe keeps 0.15 and has v set to 200 × scaleY. Durations outside
                // the range pass through unchanged.
                if (offsetTime <= 0.21f && offsetTime >= 0.1f)
                {
                    offsetTime = 0.15f;
                }

                if (v >= 250 * scaleY && v <= 300 * scaleY)
                {
                    v = 200 * scaleY;
                }
                else if (v < 250 * scaleY && offsetTime <= 0.21f && offsetTime >= 0.1f)
                {
                    offsetTime = 0.1f;
                }

                // Example at scaleY 1: v 260 gives a Y offset of 0. v 275 was snapped to 200,
                // giving (200/260 − 1) ≈ −0.23 × conY. A duration of 0.15 gives a Z offset of 0,
                // and 0.1 gives −0.05 × conZ.
                offsetVelocityY = (v / (260 * scaleY) - 1f) * Config.paramList[Data.Current.viewIndex - 1].conY;
                offsetVelocityZ = (offsetTime - 0.15f) * Config.paramList[Data.Current.viewIndex - 1].conZ;
                // The ball is launched only if the Z offset stays under 3.5. A slower stroke that
                // yields a larger offset leaves the ball on the spot and uncounted.
                if (offsetVelocityZ < 3.5)
                {
                    //throw ball
                    GetBasketballObj().GetComponent<BasketballDestory>().PlaySound(0);
                    // The count is incremented before curIndex is set, so the ball carries its
                    // 1-based number, 5 for the colored one. Setting isNeedGeneration and
                    // generationTime queues the next ball 0.5 s later.
                    Data.Current.curNum++;
                    GetBasketballObj().GetComponent<BasketballDestory>().curIndex = Data.Current.curNum;
                    resuleTime = Time.time;
                    isNeedGeneration = true;
                    generationTime = Time.time;
                    GetBasketballObj().GetComponent<BasketballDestory>().DestoryTime();
                    // Frees the rigidbody and turns gravity on, so physics carries the ball from
                    // the velocity set below.
                    basketballObj.rigidbody.constraints = RigidbodyConstraints.None;
                    basketballObj.rigidbody.useGravity = true;
                    // All five cases apply the same formula: the spot's perfect velocity, with X
                    // reduced by the sideways offset and Y and Z raised by theirs.
                    // TransformDirection turns it from the ball's local axes into world space.
                    switch (Data.Current.viewIndex)
                    {
                        case 1:
                            basketballObj.rigidbody.velocity = basketballObj.transform.TransformDirection(Config.paramList[Data.Current.viewIndex - 1].perfectX - offsetVelocityX, Config.paramList[Data.Current.viewIndex - 1].perfectY + offsetVelocityY, Config.paramList[Data.Current.viewIndex - 1].perfectZ + offsetVelocityZ);
                            break;
                        case 2:
                            basketballObj.rigidbody.velocity = basketballObj.transform.TransformDirection(Config.paramList[Data.Current.viewIndex - 1].perfectX - offsetVelocityX, Config.paramList[Data.Current.viewIndex - 1].perfectY + offsetVelocityY, Config.paramList[Data.Current.viewIndex - 1].perfectZ + offsetVelocityZ);
                            break;
                        case 3:
                            basketballObj.rigidbody.velocity = basketballObj.transform.TransformDirection(Config.paramList[Data.Current.viewIndex - 1].perfectX - offsetVelocityX, Config.paramList[Data.Current.viewIndex - 1].perfectY + offsetVelocityY, Config.paramList[Data.Current.viewIndex - 1].perfectZ + offsetVelocityZ);
                            break;
                        case 4:
                            basketballObj.rigidbody.velocity = basketballObj.transform.TransformDirection(Config.paramList[Data.Current.viewIndex - 1].perfectX - offsetVelocityX, Config.paramList[Data.Current.viewIndex - 1].perfectY + offsetVelocityY, Config.paramList[Data.Current.viewIndex - 1].perfectZ + offsetVelocityZ);
                            break;
                        case 5:
                            basketballObj.rigidbody.velocity = basketballObj.transform.TransformDirection(Config.paramList[Data.Current.viewIndex - 1].perfectX - offsetVelocityX, Config.paramList[Data.Current.viewIndex - 1].perfectY + offsetVelocityY, Config.paramList[Data.Current.viewIndex - 1].perfectZ + offsetVelocityZ);
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 生成投篮球
    /// </summary>
    /// <param name="index">参数配置索引</param>
    private void GenerationBasketball(int index)
    {
        // While fewer than five balls have been thrown here, spawns one at the spot's configured
        // position and rotation with a trigger collider. After the fifth, it schedules
        // SwithAnimation three seconds later instead.
        if (Data.Current.curNum < Data.Current.totalNum)
        {
            basketballObj = Instantiate(basketballPre, new Vector3(Config.paramList[index].ballPositionX, Config.paramList[index].ballPositionY, Config.paramList[index].ballPositionZ), Quaternion.Euler(new Vector3(Config.paramList[index].ballRotationX, Config.paramList[index].ballRotationY, Config.paramList[index].ballRotationZ))) as GameObject;
            basketballObj.GetComponent<SphereCollider>().isTrigger = true;
            // curNum counts balls already thrown at this spot, so 4 means the one being spawned is
            // the fifth.
            if (Data.Current.curNum == 4)
            {
                //change basketball material
                basketballObj.renderer.material.mainTexture = colorTexture;
            }
            else
            {
                basketballObj.renderer.material.mainTexture = normalTexture;
            }
        }
        else
        {
            // Invoke looks the method up by name, so this string and the one InitCamera cancels
            // must match the method name.
            Invoke("SwithAnimation",3);
        }
    }

    /// <summary>
    /// 动画切换
    /// </summary>
    private void SwithAnimation()
    {
        // Resets the per-spot shot and goal counters. Before spot 5, it moves to the next spot and
        // starts the glide. At spot 5 it ends the turn only while time remains; at zero,
        // TimeChange's own ending is already running.
        Data.Current.curNum = 0;
        Data.Current.goalsNum = 0;
        if (Data.Current.viewIndex == 5)
        {
            switch (Config.CurPlayMode)
            {
                case PlayMode.PlayerToComputer:
                    switch (Config.CurRoundMode)
                    {
                        case RoundMode.RoundOne:
                            if (second > 0)
                            {
                                StartCoroutine(StartFinish());
                            }
                            break;
                        case RoundMode.RoundTwo:
                            // Against the computer in round two, the third shooter finishes the
                            // round and earlier shooters hand over. In two-player mode, the second
                            // player finishes.
                            if (second > 0)
                            {
                                if (nextOne == 3)
                                {
                                    StartCoroutine(StartFinish());
                                }
                                else
                                {

                                    StartCoroutine(StartNextOne());
                                }
                            }
                            break;
                    }
                    break;
                case PlayMode.PlayerToPlayer:
                    if (second > 0)
                    {
                        if (nextOne == 2)
                        {
                            StartCoroutine(StartFinish());
                        }
                        else
                        {
                            StartCoroutine(StartNextOne());
                        }
                    }
                    break;
            }
        }
        else
        {
            Data.Current.viewIndex++;
            isSwitch = true;
        }

        // Balls and shadows left from this spot are removed in every case.
        DestoryAllBasketball();
    }

    /// <summary>
    /// 获取篮球对象
    /// </summary>
    /// <returns></returns>
    public GameObject GetBasketballObj()
    {
        return basketballObj;
    }

    /// <summary>
    /// 销毁篮球
    /// </summary>
    private void DestoryAllBasketball()
    {
        // Works by tag, so every ball and shadow in the scene goes, including any still in flight.
        GameObject[] objs = GameObject.FindGameObjectsWithTag(ElementTag.basketball.ToString());
        GameObject[] shadows = GameObject.FindGameObjectsWithTag(ElementTag.Shadow.ToString());
        for (int i = 0; i < objs.Length; i++)
        {
            Destroy(objs[i]);
        }
        for (int j = 0; j < shadows.Length; j++)
        {
            Destroy(shadows[j]);
        }
    }

    /// <summary>
    /// 初始化三分球得分前的变量
    /// </summary>
    private void InitThreePointParams()
    {

        switch (Config.CurPlayMode)
        {
            case PlayMode.PlayerToComputer:
                switch (Config.CurRoundMode)
                {
                    case RoundMode.RoundOne:
                        // Draws random round-one rivals and skips names already present until five
                        // distinct names are in. It then adds the Player entry, making six. The
                        // loop ends only if the loaded data holds at least five distinct names.
                        System.Random sr = new System.Random();
                        List<ThreePointModel> modelList = DataManager.GetInstance().LoadThreePointData();
                        List<ThreePointModel> cacheList = new List<ThreePointModel>();
                        while (true)
                        {
                            ThreePointModel mod = modelList[sr.Next(modelList.Count)];
                            if (!Config.threePointDic.ContainsKey(mod.playerName))
                            {
                                Config.threePointDic.Add(mod.playerName, mod);
                            }
                            if (Config.threePointDic.Count > 4)
                            {
                                break;
                            }
                        }
                        ThreePointModel model = new ThreePointModel();
                        model.playerName = "Player";
                        Config.threePointDic.Add(model.playerName, model);
                        Config.curPlayerName = model.playerName;
                        break;
                    case RoundMode.RoundTwo:
                        //add player
                        Config.threePointRoundTwoDic.Add("Player", Config.threePointDic["Player"]);
                        int num = 0;
                        foreach (KeyValuePair<string, ThreePointModel> kvp in Config.threePointDic)
                        {
                            if (!kvp.Key.Equals("Player"))
                            {
                                //add ai
                                Config.threePointRoundTwoDic.Add(kvp.Key, kvp.Value);
                                num++;
                            }

                            // Stops after two rivals, giving round two three shooters.
                            if (num == 2)
                            {
                                break;
                            }
                        }
                        break;
                }
                break;
            case PlayMode.PlayerToPlayer:
                break;
        }



    }

    

    /// <summary>
    /// 三分球游戏结束后展示结果
    /// </summary>
    private void ThreePointResult()
    {
        // Records the finishing shooter, ranks the table, fills the board rows, and swaps the play
        // page for the game-over page.
        switch (Config.CurPlayMode)
        {
            case PlayMode.PlayerToComputer:
                switch (Config.CurRoundMode)
                {
                    case RoundMode.RoundOne:

                        //Player数据重置
                        Config.threePointDic[Config.curPlayerName].shootColorCount = Data.Current.shootColorNum;
                        Config.threePointDic[Config.curPlayerName].shootNormalCount = Data.Current.shootNormalNum;
                        Config.threePointDic[Config.curPlayerName].hitRatio = ((Data.Current.shootColorNum + Data.Current.shootNormalNum) / 25f);
                        Config.threePointDic[Config.curPlayerName].curScore = Data.Current.scoreNum;
                        if (GameData.GetInt(Config.curPlayerName, 0) < Data.Current.scoreNum)
                        {
                            Config.threePointDic[Config.curPlayerName].highScore = Data.Current.scoreNum;
                            GameData.SetInt(Config.curPlayerName, Data.Current.scoreNum);
                            GameData.Flush();
                        }
                        else
                        {
                            Config.threePointDic[Config.curPlayerName].highScore = GameData.GetInt(Config.curPlayerName);
                        }

                        SortDictionary();

                        // j is the row index. k becomes Player's 1-based rank, or stays 6 if
                        // Player is not found.
                        int j = 0;
                        int k = 6;
                        foreach (KeyValuePair<string, ThreePointModel> kvp in Config.threePointDic)
                        {
                            gameOverItemObjs[j].SetActive(true);
                            
                            gameOverItemObjs[j].transform.FindChild("name").GetComponent<UILabel>().text = kvp.Value.playerName;
                            gameOverItemObjs[j].transform.FindChild("normalCount").GetComponent<UILabel>().text = kvp.Value.shootNormalCount.ToString();
                            gameOverItemObjs[j].transform.FindChild("colorCount").GetComponent<UILabel>().text = kvp.Value.shootColorCount.ToString();
                            gameOverItemObjs[j].transform.FindChild("ratio").GetComponent<UILabel>().text = Mathf.RoundToInt(kvp.Value.hitRatio*100f) + "%";
                            gameOverItemObjs[j].transform.FindChild("score").GetComponent<UILabel>().text = kvp.Value.curScore.ToString();
                            gameOverItemObjs[j].transform.FindChild("highScore").GetComponent<UILabel>().text = kvp.Value.highScore.ToString();
                            gameOverItemObjs[j].transform.FindChild("ItemBg").GetComponent<UISprite>().spriteName = "ThreePointHengtiao1";
                            if (kvp.Value.playerName.Equals("Player"))
                            {
                                gameOverItemObjs[j].transform.FindChild("ItemBg").GetComponent<UISprite>().spriteName = "ThreePointHengtiao2";
                                k = j + 1;
                            }
                            j++;
                        }

                        // Only the top three may continue: rank 4 or lower greys the next button
                        // and disables its UIButtonMessage.
                        if (k > 3)
                        {
                            nextBtn.GetComponent<UIButton>().defaultColor = Color.gray;
                            nextBtn.GetComponent<UIButtonMessage>().enabled = false;
                        }
                        
                        break;
                    case RoundMode.RoundTwo:
                        // After a skipped duel, the rival rows come from their cached plans rather
                        // than from play. Made shots are the five per-spot normal counts plus the
                        // colored count, and the score is the planned one.
                        if (isSkip)
                        {
                            // order is a 1-based position in the table. Position 1 is Player, and
                            // positions 2 and 3 map to AICacheList[0] and [1] in insertion order.
                            int order = 1;
                            foreach (KeyValuePair<string, ThreePointModel> kvp in Config.threePointRoundTwoDic)
                            {
                                if (order > 1)
                                {
                                    Config.threePointRoundTwoDic[kvp.Key].shootNormalCount = AICacheList[order - 2].index1NormalRandom + AICacheList[order - 2].index2NormalRandom + AICacheList[order - 2].index3NormalRandom + AICacheList[order - 2].index4NormalRandom + AICacheList[order - 2].index5NormalRandom;
                                    Config.threePointRoundTwoDic[kvp.Key].shootColorCount = AICacheList[order - 2].indexColorRandom;
                                    Config.threePointRoundTwoDic[kvp.Key].hitRatio = (Config.threePointRoundTwoDic[kvp.Key].shootNormalCount + Config.threePointRoundTwoDic[kvp.Key].shootColorCount) / 25.0f;
                                    Config.threePointRoundTwoDic[kvp.Key].curScore = AICacheList[order - 2].score;
                                    
                                }
                                order++;
                            }
                            // Cleared so the next result is recorded from play.
                            isSkip = false;
                        }
                        else
                        {
                            //Player数据重置
                            PlayerResult();
                        }

                        // Ranks the three round-two shooters. n becomes Player's 1-based rank, or
                        // stays 10 if Player is absent.
                        SortRoundTwoDictionary();
                        int m = 0;
                        int n = 10;
                        foreach (KeyValuePair<string, ThreePointModel> kvp in Config.threePointRoundTwoDic)
                        {
                            gameOverItemObjs[m].transform.FindChild("name").GetComponent<UILabel>().text = kvp.Value.playerName;
                            gameOverItemObjs[m].transform.FindChild("normalCount").GetComponent<UILabel>().text = kvp.Value.shootNormalCount.ToString();
                            gameOverItemObjs[m].transform.FindChild("colorCount").GetComponent<UILabel>().text = kvp.Value.shootColorCount.ToString();
                            gameOverItemObjs[m].transform.FindChild("ratio").GetComponent<UILabel>().text = Mathf.RoundToInt(kvp.Value.hitRatio * 100f) + "%";
                            gameOverItemObjs[m].transform.FindChild("score").GetComponent<UILabel>().text = kvp.Value.curScore.ToString();
                            gameOverItemObjs[m].transform.FindChild("highScore").GetComponent<UILabel>().text = kvp.Value.highScore.ToString();
                            gameOverItemObjs[m].transform.FindChild("ItemBg").GetComponent<UISprite>().spriteName = "ThreePointHengtiao1";
                            if (kvp.Value.playerName.Equals("Player"))
                            {
                                gameOverItemObjs[m].transform.FindChild("ItemBg").GetComponent<UISprite>().spriteName = "ThreePointHengtiao2";
                                n = m + 1;
                            }
                            
                            m++;
                        }

                        // There are three shooters, so rows from index 3 on are hidden. Next,
                        // replay and the tip are hidden as well.
                        for (int i = 3; i < gameOverItemObjs.Length; i++ )
                        {
                            gameOverItemObjs[i].SetActive(false);
                        }

                        nextBtn.SetActive(false);
                        replayBtn.SetActive(false);
                        tipObj.SetActive(false);
                        // When Player ranks first, plays the win sound, shows the localized
                        // congratulation, and adds one to the stored cup count.
                        if (n == 1)//Player 第一（赢得游戏）
                        {
                            //胜利提示
                            PlaySound(2);
                            if (Config.Language.Equals(Language.cn.ToString()))
                            {
                                congratulationObj.GetComponent<UILabel>().text = LanguageConfig.cn_congratulation_text;
                            }
                            else
                            {
                                congratulationObj.GetComponent<UILabel>().text = LanguageConfig.en_congratulation_text;
                            }
                            congratulationObj.SetActive(true);

                            int count = GameData.GetInt(DataKey.CupCount.ToString(),0);
                            count++;
                            GameData.SetInt(DataKey.CupCount.ToString(), count);
                            GameData.Flush();
                        }
                        GameData.Flush();
                        break;
                }
                break;
            case PlayMode.PlayerToPlayer:
                // Records the second player's turn; the first player's was recorded in
                // StartNextOne. The two rows are then ranked and shown, and rows from index 2 on
                // are hidden.
                PlayerToPlayerResult();
                SortRoundTwoDictionary();
                int x = 0;
                foreach (KeyValuePair<string, ThreePointModel> kvp in Config.threePointRoundTwoDic)
                {
                    gameOverItemObjs[x].transform.FindChild("name").GetComponent<UILabel>().text = kvp.Value.playerName;
                    gameOverItemObjs[x].transform.FindChild("normalCount").GetComponent<UILabel>().text = kvp.Value.shootNormalCount.ToString();
                    gameOverItemObjs[x].transform.FindChild("colorCount").GetComponent<UILabel>().text = kvp.Value.shootColorCount.ToString();
                    gameOverItemObjs[x].transform.FindChild("ratio").GetComponent<UILabel>().text = Mathf.RoundToInt(kvp.Value.hitRatio * 100f) + "%";
                    gameOverItemObjs[x].transform.FindChild("score").GetComponent<UILabel>().text = kvp.Value.curScore.ToString();
                    gameOverItemObjs[x].transform.FindChild("highScore").GetComponent<UILabel>().text = kvp.Value.highScore.ToString();
                    gameOverItemObjs[x].transform.FindChild("ItemBg").GetComponent<UISprite>().spriteName = "ThreePointHengtiao1";

                    x++;
                }

                for (int i = 2; i < gameOverItemObjs.Length; i++)
                {
                    gameOverItemObjs[i].SetActive(false);
                }

                nextBtn.SetActive(false);
                replayBtn.SetActive(false);
                tipObj.SetActive(false);
                break;
        }
        // Hides the play page and shows the result board in every mode.
        threepointPageObj.SetActive(false);
        gameOverObj.SetActive(true);
    }


    /// <summary>
    /// 对dictionary排序
    /// </summary>
    /// <returns></returns>
    private Dictionary<string, ThreePointModel> SortDictionary()
    {


        // Copies the pairs out and sorts them by score descending, then by hitRatio descending. It
        // then re-adds them so that enumeration follows the ranking. Example: 20/0.5, 24/0.6 and
        // 24/0.56 become 24/0.6, 24/0.56, 20/0.5. The row filling and the round-two selection rely
        // on this order.
        List<KeyValuePair<string, ThreePointModel>> aList = new List<KeyValuePair<string, ThreePointModel>>();
        foreach (KeyValuePair<string, ThreePointModel> kvp in Config.threePointDic)
            aList.Add(kvp);
        aList.Sort(delegate(KeyValuePair<string, ThreePointModel> s1, KeyValuePair<string, ThreePointModel> s2)
        {
            int compare = s2.Value.curScore.CompareTo(s1.Value.curScore);
            if (compare == 0)
            {
                return s2.Value.hitRatio.CompareTo(s1.Value.hitRatio);
            }
            return compare;

        });
        Config.threePointDic.Clear();
        foreach (KeyValuePair<string, ThreePointModel> kvp in aList)
            Config.threePointDic.Add(kvp.Key, kvp.Value);
        return Config.threePointDic;
    }

    /// <summary>
    /// Same ordering as SortDictionary, applied to the round-two or two-player table.
    /// </summary>
    private Dictionary<string, ThreePointModel> SortRoundTwoDictionary()
    {


        List<KeyValuePair<string, ThreePointModel>> aList = new List<KeyValuePair<string, ThreePointModel>>();
        foreach (KeyValuePair<string, ThreePointModel> kvp in Config.threePointRoundTwoDic)
            aList.Add(kvp);
        aList.Sort(delegate(KeyValuePair<string, ThreePointModel> s1, KeyValuePair<string, ThreePointModel> s2)
        {
            int compare = s2.Value.curScore.CompareTo(s1.Value.curScore);
            if (compare == 0)
            {
                return s2.Value.hitRatio.CompareTo(s1.Value.hitRatio);
            }
            return compare;

        });
        Config.threePointRoundTwoDic.Clear();
        foreach (KeyValuePair<string, ThreePointModel> kvp in aList)
            Config.threePointRoundTwoDic.Add(kvp.Key, kvp.Value);
        return Config.threePointRoundTwoDic;
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    private void TimeChange()
    {
        // Elapsed play time is now minus gameTime minus readyTime. Example: gameTime 10 and an
        // intro of 1.9 s at time 21.9 give 60 − 10 = 50. Rounding to the nearest second makes the
        // display step at half-seconds.
        second = Mathf.RoundToInt(60f - (Time.time - readyTime - gameTime));
        TimeFrontCount.GetComponent<TextMesh>().text = second.ToString();
        TimeLeftCount.GetComponent<TextMesh>().text = second.ToString();
        TimeRightCount.GetComponent<TextMesh>().text = second.ToString();
        // In the last ten seconds, the digits turn red and one tick plays per second.
        if (second <= 10)
        {
            TimeFrontCount.GetComponent<TextMesh>().color = Color.red;
            TimeLeftCount.GetComponent<TextMesh>().color = Color.red;
            TimeRightCount.GetComponent<TextMesh>().color = Color.red;
            if (Time.time - audioTime > 1.0f)
            {
                PlaySound(0);
                audioTime = Time.time;
            }
        }
        Data.Current.second = second;
        
        // The turn ends at exactly zero. In two-player mode, player one's time-out hands over to
        // player two and player two's ends the game. Each coroutine sets None before its first
        // wait, then the status is set to GameOver here, so Update returns early and the ending
        // starts only once.
        if (second == 0)
        {

            switch (Config.CurPlayMode)
            {
                case PlayMode.PlayerToComputer:
                    switch (Config.CurRoundMode)
                    {
                        case RoundMode.RoundOne:
                            StartCoroutine(StartTimeUp());
                            break;
                        case RoundMode.RoundTwo:
                            // In round two, running out of time moves on to the next shooter; after
                            // the last rival (nextOne 3) it ends the round with the result board.
                            if (nextOne == 3)
                            {
                                StartCoroutine(StartTimeUp());
                            }
                            else
                            {
                                StartCoroutine(StartNextOne());
                            }
                            break;
                    }
                    break;
                case PlayMode.PlayerToPlayer:
                    if (nextOne == 1)
                    {
                        StartCoroutine(StartNextOne());
                    }
                    else
                    {
                        StartCoroutine(StartTimeUp());
                    }
                    break;
            }

            PlaySound(1);
            Config.CurGameStatusMode = GameStatusMode.GameOver;
        }
    }

    /// <summary>
    /// 左上左下姓名积分板
    /// </summary>
    private void ThreePointPageUI()
    {
        // Both modes show the current shooter's name and this turn's score.
        switch (Config.CurPlayMode)
        {
            case PlayMode.PlayerToComputer:
                nameValue.GetComponent<UILabel>().text = Config.curPlayerName;
                scoreValue.GetComponent<UILabel>().text = Data.Current.scoreNum.ToString();
                break;
            case PlayMode.PlayerToPlayer:
                nameValue.GetComponent<UILabel>().text = Config.curPlayerName;
                scoreValue.GetComponent<UILabel>().text = Data.Current.scoreNum.ToString();
                break;
        }
    }

    /// <summary>
    /// 开场Ready
    /// </summary>
    /// <returns></returns>
    IEnumerator FirstAnimation()
    {
        // Intro order: start sound, 0.5 s wait, the mode banner for 0.7 s, then "Go" for 0.7 s,
        // then Play. The round-two banner text follows the shooter number.
        PlaySound(3);
        startReadyTime = Time.time;
        yield return new WaitForSeconds(0.5f);
        switch (Config.CurPlayMode)
        {
            case PlayMode.PlayerToComputer:
                switch (Config.CurRoundMode)
                {
                    case RoundMode.RoundOne:
                        roundOneObj.GetComponent<UILabel>().text = "Ready";
                        roundOneObj.SetActive(true);
                        TweenScale.Begin(roundOneObj, 0.3f, new Vector3(1f, 1f, 1f));
                        TweenPosition.Begin(roundOneObj, 0.3f, Vector3.zero);
                        yield return new WaitForSeconds(0.7f);
                        roundOneObj.SetActive(false);
                        break;
                    case RoundMode.RoundTwo:
                        switch (nextOne)
                        {
                            case 1:
                                roundTwoObj.GetComponent<UILabel>().text = "Round One";
                                break;
                            case 2:
                                roundTwoObj.GetComponent<UILabel>().text = "Round Two";
                                break;
                            case 3:
                                roundTwoObj.GetComponent<UILabel>().text = "Round Three";
                                break;
                        }

                        roundTwoObj.SetActive(true);
                        TweenScale.Begin(roundTwoObj, 0.3f, new Vector3(1f, 1f, 1f));
                        TweenPosition.Begin(roundTwoObj, 0.3f, Vector3.zero);
                        yield return new WaitForSeconds(0.7f);
                        roundTwoObj.SetActive(false);
                        break;
                }
                break;
            case PlayMode.PlayerToPlayer:
                // In two-player mode, player one sees the round-one banner and player two the
                // round-two banner.
                if (nextOne == 1)
                {
                    roundOneObj.SetActive(true);
                    TweenScale.Begin(roundOneObj, 0.3f, new Vector3(1f, 1f, 1f));
                    TweenPosition.Begin(roundOneObj, 0.3f, Vector3.zero);
                    yield return new WaitForSeconds(0.7f);
                    roundOneObj.SetActive(false);
                }
                else
                {
                    roundTwoObj.SetActive(true);
                    TweenScale.Begin(roundTwoObj, 0.3f, new Vector3(1f, 1f, 1f));
                    TweenPosition.Begin(roundTwoObj, 0.3f, Vector3.zero);
                    yield return new WaitForSeconds(0.7f);
                    roundTwoObj.SetActive(false);
                }
                break;
        }
        

        goObj.SetActive(true);
        TweenScale.Begin(goObj, 0.3f, new Vector3(1f, 1f, 1f));
        TweenPosition.Begin(goObj, 0.3f, Vector3.zero);
        yield return new WaitForSeconds(0.7f);
        goObj.SetActive(false);

        // Play begins here and unlocks input, ball spawning and the clock in Update.
        Config.CurGameStatusMode = GameStatusMode.Play;

        // Returns the banners to the starting pose the tweens animate from (raised 90, scale 3),
        // so the next showing plays the same way.
        roundOneObj.transform.localPosition = new Vector3(0, 90f, 0);
        roundOneObj.transform.localScale = new Vector3(3f, 3f, 3f);
        roundTwoObj.transform.localPosition = new Vector3(0, 90f, 0);
        roundTwoObj.transform.localScale = new Vector3(3f, 3f, 3f);
        goObj.transform.localPosition = new Vector3(0, 90f, 0);
        goObj.transform.localScale = new Vector3(3f, 3f, 3f);

        // readyTime is roughly 1.9 s plus frame time, and TimeChange subtracts it from the elapsed
        // time.
        endReadyTime = Time.time;
        readyTime = endReadyTime - startReadyTime;
    }

    /// <summary>
    /// 结局TimeUp
    /// </summary>
    /// <returns></returns>
    IEnumerator StartTimeUp()
    {
        StopCoroutine("StartFinish");
        // Status None freezes play during the two-second banner. The board is then built and the
        // remaining balls are cleared.
        Config.CurGameStatusMode = GameStatusMode.None;
        yield return new WaitForSeconds(0.8f);
        timeUpObj.SetActive(true);
        TweenScale.Begin(timeUpObj, 0.3f, new Vector3(1f, 1f, 1f));
        TweenPosition.Begin(timeUpObj, 0.3f, Vector3.zero);
        yield return new WaitForSeconds(2.0f);
        timeUpObj.SetActive(false);

        timeUpObj.transform.localPosition = new Vector3(0, 90f, 0);
        timeUpObj.transform.localScale = new Vector3(3f, 3f, 3f);

        Config.CurGameStatusMode = GameStatusMode.GameOver;

        ThreePointResult();
        DestoryAllBasketball();

        gameOverObj.SetActive(true);
        TweenScale.Begin(gameOverObj, 0.5f, new Vector3(1f, 1f, 1f));
    }

    /// <summary>
    /// 结局Finish
    /// </summary>
    /// <returns></returns>
    IEnumerator StartFinish()
    {
        Config.CurGameStatusMode = GameStatusMode.None;
        yield return new WaitForSeconds(0.8f);
        finishObj.SetActive(true);
        TweenScale.Begin(finishObj, 0.3f, new Vector3(1f, 1f, 1f));
        TweenPosition.Begin(finishObj, 0.3f, Vector3.zero);
        yield return new WaitForSeconds(2.0f);
        finishObj.SetActive(false);
        finishObj.transform.localPosition = new Vector3(0, 90f, 0);
        finishObj.transform.localScale = new Vector3(3f, 3f, 3f);

        Config.CurGameStatusMode = GameStatusMode.GameOver;

        ThreePointResult();
        DestoryAllBasketball();

        gameOverObj.SetActive(true);
        TweenScale.Begin(gameOverObj, 0.5f, new Vector3(1f, 1f, 1f));


        // Increments the counter only when it is a multiple of three: 3 becomes 4, while 4 stays
        // 4.
        if (Config.threepointAds % 3 == 0)
        {
            Config.threepointAds++;
        }
    }

    /// <summary>
    /// 下一轮开始TimeNext
    /// </summary>
    /// <returns></returns>
    IEnumerator StartNextOne()
    {
        // Order: banner, glide back to spot 1, record the finished shooter, advance the shooter,
        // wait 0.5 s, restart the turn. Recording must come before InitCamera, which replaces
        // Data.Current.
        Config.CurGameStatusMode = GameStatusMode.None;
        yield return new WaitForSeconds(0.8f);
        nextOneObj.SetActive(true);
        TweenScale.Begin(nextOneObj, 0.3f, new Vector3(1f, 1f, 1f));
        TweenPosition.Begin(nextOneObj, 0.3f, Vector3.zero);
        yield return new WaitForSeconds(2.0f);
        nextOneObj.SetActive(false);

        nextOneObj.transform.localPosition = new Vector3(0, 90f, 0);
        nextOneObj.transform.localScale = new Vector3(3f, 3f, 3f);

        BackToFirstView();

        switch (Config.CurPlayMode)
        {
            case PlayMode.PlayerToComputer:
                // Reads the finishing shooter's round-one score by name; Player and both rivals
                // have entries there. PlayerResult then copies this turn into the round-two table,
                // and SetNextOne plans the next rival from that score.
                lastRoundScore = Config.threePointDic[Config.curPlayerName].curScore;
                //Player数据重置
                PlayerResult();

                SetNextOne();
                Config.CurRoundMode = RoundMode.RoundTwo;
                break;
            case PlayMode.PlayerToPlayer:
                // curPlayerName still names the finishing player until InitCamera sets the next
                // one, so the row is recorded under the right name.
                nextOne++;
                //Player数据重置
                PlayerToPlayerResult();
                break;
        }


        yield return new WaitForSeconds(0.5f);

        InitCamera();
        InitParams();
    }
    /// <summary>
    /// 清除篮球，镜头滑回1号投篮点
    /// </summary>
    private void BackToFirstView()
    {
        // Sets spot 1 and starts a glide to spot 1's camera pose. When Update arrives, it loads
        // spot 1's parameters and spawns the first ball.
        Data.Current.viewIndex = 1;
        isSwitch = true;
        nextCameraPosition = new Vector3(Config.paramList[0].cameraPositionX, Config.paramList[0].cameraPositionY, Config.paramList[0].cameraPositionZ);
        nextCameraQuaternion = Quaternion.Euler(new Vector3(Config.paramList[0].cameraRotationX, Config.paramList[0].cameraRotationY, Config.paramList[0].cameraRotationZ));
        DestoryAllBasketball();
    }
    /// <summary>
    /// 重置玩家数据
    /// </summary>
    private void PlayerResult()
    {
        // Writes this turn into the round-two row for curPlayerName, which must already exist;
        // that holds for Player and the two chosen rivals. High-score handling matches round one.
        Config.threePointRoundTwoDic[Config.curPlayerName].shootColorCount = Data.Current.shootColorNum;
        Config.threePointRoundTwoDic[Config.curPlayerName].shootNormalCount = Data.Current.shootNormalNum;
        Config.threePointRoundTwoDic[Config.curPlayerName].hitRatio = ((Data.Current.shootColorNum + Data.Current.shootNormalNum) / 25f);
        Config.threePointRoundTwoDic[Config.curPlayerName].curScore = Data.Current.scoreNum;
        if (GameData.GetInt(Config.curPlayerName, 0) < Data.Current.scoreNum)
        {
            Config.threePointRoundTwoDic[Config.curPlayerName].highScore = Data.Current.scoreNum;
            GameData.SetInt(Config.curPlayerName, Data.Current.scoreNum);
            GameData.Flush();
        }
        else
        {
            Config.threePointRoundTwoDic[Config.curPlayerName].highScore = GameData.GetInt(Config.curPlayerName);
        }

        
    }

    private void PlayerToPlayerResult()
    {
        //Player数据重置
        ThreePointModel model = new ThreePointModel();
        // Builds a new row for the current player from this turn's counts. The initial highScore
        // is overwritten by the comparison below.
        model.playerName = Config.curPlayerName;
        model.shootNormalCount = Data.Current.shootNormalNum;
        model.shootColorCount = Data.Current.shootColorNum;
        model.hitRatio = ((Data.Current.shootNormalNum + Data.Current.shootColorNum) / 25f);
        model.curScore = Data.Current.scoreNum;
        model.highScore = Data.Current.scoreNum;
        if (GameData.GetInt(Config.curPlayerName, 0) < Data.Current.scoreNum)
        {
            model.highScore = Data.Current.scoreNum;
            GameData.SetInt(Config.curPlayerName, Data.Current.scoreNum);
            GameData.Flush();
        }
        else
        {
            model.highScore = GameData.GetInt(Config.curPlayerName);
        }

        
        // Added under the player's name into the table that InitCamera clears at the start of
        // player one's turn.
        Config.threePointRoundTwoDic.Add(model.playerName, model);
    }
    /// <summary>
    /// 初始化AIList
    /// </summary>
    private void InitAI(int lastScore)
    {
        // The rival's target is banded by the last score; the integer Random.Range excludes its
        // max. A last score of 30 gives 25–30. A score of 25–29 gives lastScore − 5 up to 26, so
        // 27 gives 22–26. A score of 21–24 gives 20–25, and anything else gives 18–25.
        int AIScore = 30;
        if (lastScore == 30)
        {
            AIScore = UnityEngine.Random.Range(25, 31);
        }
        else if (lastScore >= 25 && lastScore < 30)
        {
            AIScore = UnityEngine.Random.Range(lastScore - 5, 27);
        }
        else if (lastScore > 20 && lastScore < 25)
        {
            AIScore = UnityEngine.Random.Range(20, 26);
        }
        else
        {
            AIScore = UnityEngine.Random.Range(18, 26);
        }

        // Chooses the colored makes first, then spreads the rest of the score as normal makes.
        // AIList gets the plan and AICacheList an independent copy.
        int colorIndex = GetAIPreColorIndex(AIScore);
        AIModel model1 = GetAIPreNormalIndex(colorIndex, AIScore);
        model1.indexColorRandom = colorIndex;
        model1.score = AIScore;
        AIList.Add(model1);

        AICacheList.Add(CopyAI(model1));
    }

    /// <summary>
    /// 复制AI的投篮计划
    /// </summary>
    private AIModel CopyAI(AIModel model1)
    {
        // Copies field by field, so the decrements AIShoot makes on the AIList plan do not reach
        // the cached one.
        AIModel model2 = new AIModel();
        model2.index1NormalRandom = model1.index1NormalRandom;
        model2.index2NormalRandom = model1.index2NormalRandom;
        model2.index3NormalRandom = model1.index3NormalRandom;
        model2.index4NormalRandom = model1.index4NormalRandom;
        model2.index5NormalRandom = model1.index5NormalRandom;
        model2.indexColorRandom = model1.indexColorRandom;
        model2.score = model1.score;
        return model2;
    }

    /// <summary>
    /// 获取彩球的个数
    /// </summary>
    private int GetAIPreColorIndex(int AIScore)
    {
        // Colored makes, with max excluded: a score of 29–30 always gives 5, 23–28 gives 4 or 5,
        // 18–22 gives 3 to 5, and anything else 2 to 5.
        if (AIScore <= 30 && AIScore > 28)
        {
            return UnityEngine.Random.Range(5, 6);
        }
        else if (AIScore <= 28 && AIScore >= 23)
        {
            return UnityEngine.Random.Range(4, 6);
        }
        else if (AIScore < 23 && AIScore > 17)
        {
            return UnityEngine.Random.Range(3, 6);
        }
        else
        {
            return UnityEngine.Random.Range(2, 6);
        }
    }

    /// <summary>
    /// 获取绿球的个数
    /// </summary>
    private AIModel GetAIPreNormalIndex(int colorCount, int AIScore)
    {
        AIModel model = new AIModel();
        // Colored makes count two points, so normal makes equal the score minus twice the colored
        // count. They are spread evenly over the five spots, with the remainder going to the
        // lowest-numbered spots. Example: 27 with 4 colored gives 19 normal, split 4, 4, 4, 4, 3.
        int normalCount = AIScore - colorCount * 2;

        switch (normalCount % 5)
        {
            case 0:
                model.index1NormalRandom = normalCount / 5;
                model.index2NormalRandom = normalCount / 5;
                model.index3NormalRandom = normalCount / 5;
                model.index4NormalRandom = normalCount / 5;
                model.index5NormalRandom = normalCount / 5;
                break;
            case 1:
                model.index1NormalRandom = normalCount / 5 + 1;
                model.index2NormalRandom = normalCount / 5;
                model.index3NormalRandom = normalCount / 5;
                model.index4NormalRandom = normalCount / 5;
                model.index5NormalRandom = normalCount / 5;
                break;
            case 2:
                model.index1NormalRandom = normalCount / 5 + 1;
                model.index2NormalRandom = normalCount / 5 + 1;
                model.index3NormalRandom = normalCount / 5;
                model.index4NormalRandom = normalCount / 5;
                model.index5NormalRandom = normalCount / 5;
                break;
            case 3:
                model.index1NormalRandom = normalCount / 5 + 1;
                model.index2NormalRandom = normalCount / 5 + 1;
                model.index3NormalRandom = normalCount / 5 + 1;
                model.index4NormalRandom = normalCount / 5;
                model.index5NormalRandom = normalCount / 5;
                break;
            case 4:
                model.index1NormalRandom = normalCount / 5 + 1;
                model.index2NormalRandom = normalCount / 5 + 1;
                model.index3NormalRandom = normalCount / 5 + 1;
                model.index4NormalRandom = normalCount / 5 + 1;
                model.index5NormalRandom = normalCount / 5;
                break;
        }


        return model;
    }
    /// <summary>
    /// AI投篮
    /// </summary>
    private void AIShoot()
    {
        // Follows the same launch steps as a swipe throw: count the ball, queue the next one, free
        // its physics. The plan then decides whether this ball goes in.
        Data.Current.curNum++;
        GetBasketballObj().GetComponent<BasketballDestory>().curIndex = Data.Current.curNum;
        resuleTime = Time.time;
        isNeedGeneration = true;
        generationTime = Time.time;
        GetBasketballObj().GetComponent<BasketballDestory>().DestoryTime();
        basketballObj.rigidbody.constraints = RigidbodyConstraints.None;
        basketballObj.rigidbody.useGravity = true;
        bool isShoot = false;

        // Selects the rival's plan by shooter number; each decrement consumes one planned make.
        // After the increment, curNum 5 is the colored ball and draws from the colored count.
        // Other balls draw from the current spot's normal count, and a zero count means a miss.
        AIModel aiModel = AIList[nextOne - 2];
        switch (Data.Current.viewIndex)
        {
            case 1:
                if (Data.Current.curNum == 5)
                {
                    if (aiModel.indexColorRandom > 0)
                    {
                        aiModel.indexColorRandom -= 1;
                        isShoot = true;
                    }
                    else
                    {
                        isShoot = false;
                    }
                }
                else
                {
                    if (aiModel.index1NormalRandom > 0)
                    {
                        aiModel.index1NormalRandom -= 1;
                        isShoot = true;
                    }
                    else
                    {
                        isShoot = false;
                    }
                }
                break;
            case 2:
                if (Data.Current.curNum == 5)
                {
                    if (aiModel.indexColorRandom > 0)
                    {
                        aiModel.indexColorRandom -= 1;
                        isShoot = true;
                    }
                    else
                    {
                        isShoot = false;
                    }
                }
                else
                {
                    if (aiModel.index2NormalRandom > 0)
                    {
                        aiModel.index2NormalRandom -= 1;
                        isShoot = true;
                    }
                    else
                    {
                        isShoot = false;
                    }
                }
                break;
            case 3:
                if (Data.Current.curNum == 5)
                {
                    if (aiModel.indexColorRandom > 0)
                    {
                        aiModel.indexColorRandom -= 1;
                        isShoot = true;
                    }
                    else
                    {
                        isShoot = false;
                    }
                }
                else
                {
                    if (aiModel.index3NormalRandom > 0)
                    {
                        aiModel.index3NormalRandom -= 1;
                        isShoot = true;
                    }
                    else
                    {
                        isShoot = false;
                    }
                }
                break;
            case 4:
                if (Data.Current.curNum == 5)
                {
                    if (aiModel.indexColorRandom > 0)
                    {
                        aiModel.indexColorRandom -= 1;
                        isShoot = true;
                    }
                    else
                    {
                        isShoot = false;
                    }
                }
                else
                {
                    if (aiModel.index4NormalRandom > 0)
                    {
                        aiModel.index4NormalRandom -= 1;
                        isShoot = true;
                    }
                    else
                    {
                        isShoot = false;
                    }
                }
                break;
            case 5:
                if (Data.Current.curNum == 5)
                {
                    if (aiModel.indexColorRandom > 0)
                    {
                        aiModel.indexColorRandom -= 1;
                        isShoot = true;
                    }
                    else
                    {
                        isShoot = false;
                    }
                }
                else
                {
                    if (aiModel.index5NormalRandom > 0)
                    {
                        aiModel.index5NormalRandom -= 1;
                        isShoot = true;
                    }
                    else
                    {
                        isShoot = false;
                    }
                }
                break;
        }
        

        // A make uses the spot's perfect velocity unchanged. A miss lowers Y by 0.5 to 1.0 and Z
        // by 0.5, giving a weaker launch.
        if (isShoot)
        {
            offsetVelocityX = 0;
            offsetVelocityY = 0;
            offsetVelocityZ = 0;
        }
        else
        {
            offsetVelocityX = 0;
            offsetVelocityY = UnityEngine.Random.Range(-1.0f,-0.5f);
            offsetVelocityZ = -0.5f;
        }
        

        GetBasketballObj().GetComponent<BasketballDestory>().PlaySound(0);
        switch (Data.Current.viewIndex)
        {
            case 1:
                basketballObj.rigidbody.velocity = basketballObj.transform.TransformDirection(Config.paramList[Data.Current.viewIndex - 1].perfectX - offsetVelocityX, Config.paramList[Data.Current.viewIndex - 1].perfectY + offsetVelocityY, Config.paramList[Data.Current.viewIndex - 1].perfectZ + offsetVelocityZ);
                break;
            case 2:
                basketballObj.rigidbody.velocity = basketballObj.transform.TransformDirection(Config.paramList[Data.Current.viewIndex - 1].perfectX - offsetVelocityX, Config.paramList[Data.Current.viewIndex - 1].perfectY + offsetVelocityY, Config.paramList[Data.Current.viewIndex - 1].perfectZ + offsetVelocityZ);
                break;
            case 3:
                basketballObj.rigidbody.velocity = basketballObj.transform.TransformDirection(Config.paramList[Data.Current.viewIndex - 1].perfectX - offsetVelocityX, Config.paramList[Data.Current.viewIndex - 1].perfectY + offsetVelocityY, Config.paramList[Data.Current.viewIndex - 1].perfectZ + offsetVelocityZ);
                break;
            case 4:
                basketballObj.rigidbody.velocity = basketballObj.transform.TransformDirection(Config.paramList[Data.Current.viewIndex - 1].perfectX - offsetVelocityX, Config.paramList[Data.Current.viewIndex - 1].perfectY + offsetVelocityY, Config.paramList[Data.Current.viewIndex - 1].perfectZ + offsetVelocityZ);
                break;
            case 5:
                basketballObj.rigidbody.velocity = basketballObj.transform.TransformDirection(Config.paramList[Data.Current.viewIndex - 1].perfectX - offsetVelocityX, Config.paramList[Data.Current.viewIndex - 1].perfectY + offsetVelocityY, Config.paramList[Data.Current.viewIndex - 1].perfectZ + offsetVelocityZ);
                break;
        }
    }

    /// <summary>
    /// Caps round two at three shooters. Each advance plans one rival from lastRoundScore and adds
    /// it to both AIList and AICacheList.
    /// </summary>
    public void SetNextOne()
    {
        if (nextOne < 3)
        {
            nextOne++;
            InitAI(lastRoundScore);
        }
    }
    /// <summary>
    /// 点击确认跳过下一轮对决
    /// </summary>
    public void Skip()
    {
        // Marks the skip, advances to and plans the remaining rival, and ends with StartFinish.
        // ThreePointResult then fills the rival rows from AICacheList.
        isSkip = true;
        SetNextOne();
        StartCoroutine(StartFinish());
    }
    #region 播放音效
    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="indexClip">声音片段索引:0-倒计时秒针10敏感；1-时间到致敬；2-获胜；3-开场</param>
    void PlaySound(int indexClip)
    {
        // Plays only when the stored sound setting is on. PlayOneShot lets clips overlap, so the
        // tick and the time-up sound can sound together.
        if (GameData.GetBool(DataKey.Sound.ToString()))
        {
            switch (indexClip)
            {
                case 0:
                    audioSource.PlayOneShot(timeClip);
                    break;
                case 1:
                    audioSource.PlayOneShot(timeupClip);
                    break;
                case 2:
                    audioSource.PlayOneShot(winClip);
                    break;
                case 3:
                    audioSource.PlayOneShot(startTimeClip);
                    break;
            }
        }
    }
    #endregion
}
