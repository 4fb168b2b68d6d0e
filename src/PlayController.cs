/*
 * Runs the lifting round. While IPlay is set, FixedUpdate moves the power meter's pointer, and a
 * click on this object's button judges it. Each hit adds the score formula's result to oldPower,
 * animates it onto fakeSlider and advances CurrSchedule; once Schedule hits are in, StartGame
 * calls AddPower, which compares the total against LevelSlider's max and may level the role up.
 * GoWin then swaps the role model if needed and starts GameManager's settlement coroutine.
 * PlayControllerInit must run first, because it finds the cameras and registers the click handler.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PlayController : MonoBehaviour
{
    /// <summary>
    /// Number of hits per round; with 3, the third hit's callback reaches AddPower.
    /// </summary>
    public int Schedule = 3;
    static PlayController ins;
    public static PlayController Ins;

    public Animator play_ani;
    public Text gainExp_text;
    public Text maxExp_text;
    public Text currPowerNum_text;

    public ExGroup[] ExGroup;

    public bool IPlay;
    public RandArticlePower powerSlider;


    public Toggle[] ScheduleIdentification;
    public Slider LevelSlider;


    public Slider fakeSlider;
    public bool IsRestPwoerNum = true;

    public GameObject Win_Ani;

    private GameObject perfect_Ani;

    public GameObject Perfect_Ani
    {
        get
        {
            // Looked up by path under the player object on first use, then cached.
            if (perfect_Ani == null)
            {
                perfect_Ani = GameObject.Find("player").transform.Find("wanmeitexiao").gameObject;
            }
            return perfect_Ani;
        }
    }
    /// <summary>
    ///当前组数
    /// </summary>
    private int currSchedule;
    /// <summary>
    /// 当前进度条
    /// </summary>
    private float oldPower;
    /// <summary>
    /// 当前第几组
    /// </summary>
    private int index;
    /// <summary>
    /// 当前指针值
    /// </summary>
    private float currZhi;
    /// <summary>
    /// 是否可以升级人物
    /// </summary>
    private bool isUpgradeRole;
    /// <summary>
    /// 当前的级别升级状态
    /// </summary>
    private RoleUpgradeType roleUpgradeType;
    /// <summary>
    /// 相机
    /// </summary>
    private Camera playerCamera;
    private Camera bgCamera;
    private void Awake()
    {
        Ins = this;
    }
    /// <summary>
    /// 当前组数
    /// </summary>
    private int CurrSchedule
    {
        get
        {
            return currSchedule;
        }
        set
        {
            // Setting it also refreshes the progress toggles, so StartGame's reset to 0 turns them
            // all off.
            currSchedule = value;
            SetScheduleIdentification(currSchedule);
        }
    }
    /// <summary>
    /// 当前所以人物我的ExGroup
    /// </summary>
    private int CurrExGroup
    {
        get
        {
            // Exp target for the current level, read fresh on each access, so it reflects the new
            // level once AddLevelGrade has run.
            return ClassSingle<GameDataManager>.Get.GameDataModel.GetCurrExGroup();
        }
    }
        /// <summary>
        /// 初始化
        /// </summary>
        public void PlayControllerInit()
    {
        LevelSlider.maxValue = CurrExGroup;
        fakeSlider.maxValue = CurrExGroup;
        LevelSlider.value = 0;
        fakeSlider.value = 0;
        gainExp_text.text = 0.ToString("0");
        maxExp_text.text = LevelSlider.maxValue.ToString();
        oldPower = 0;
        // UpdatePlay activates the role model, so play_ani is set before any click can be handled.
        UpdatePlay();
        Init();
        playerCamera = GameObject.Find("playerCamera").GetComponent<Camera>();
        bgCamera = GameObject.Find("bgCamera").GetComponent<Camera>();
        ClassSingle<GameDataManager>.Get.CameraZoomIn(playerCamera, 0);

        // Registers the click that judges the pointer. Both Upgrade and Advance notices route to
        // MayUpgradeRole.
        GetComponent<Button>().onClick.AddListener(up);
        ClassSingle<GameDataManager>.Get.BindRoleUpGradeAction(RoleUpgradeType.Upgrade, MayUpgradeRole);
        ClassSingle<GameDataManager>.Get.BindRoleUpGradeAction(RoleUpgradeType.Advance, MayUpgradeRole);
    }

    /// <summary>
    /// 初始化提起
    /// </summary>
    public void Init(bool isrest = true)
    {
        powerSlider.Init(isrest);
    }

    /// <summary>
    /// 重生游戏开始
    /// </summary>
    public void OneStartGame()
    {
        oldPower = 0;
        StartGame();
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    public void StartGame()
    {
        // After Schedule hits the round ends: AddPower settles it and CurrSchedule returns to 0.
        // Otherwise the meter restarts for the next hit.
        if (CurrSchedule >= Schedule)
        {
            //进度条走完
            AddPower();
            CurrSchedule = 0;
        }
        else
        {
            ResetPlay();
            IPlay = true;
            Debug.Log(oldPower);
        }
    }

    private void MayUpgradeRole()
    {
        // Marks the role as able to upgrade and darkens its sprites; UpdatePlay sets them back to
        // white.
        isUpgradeRole = true;
        playGo.GetComponentInChildren<PlayerSwitchWeapons>().SetColor(Color.black);
    }

    Transform playGo;

    /// <summary>
    /// 更新人物
    /// </summary>
    private void UpdatePlay()
    {
        // Hides the previous model and returns all pooled "weapon" objects before the new model
        // builds its own.
        if (playGo != null)
        {
            playGo?.gameObject.SetActive(false);
            UnityDoDesSingle<GOPoolManager>.Get.RemoveAll("weapon");
        }
        Transform player = GameObject.Find("player").transform;
        // GetCurrRoleName is "roleName/roleGrade", so Find walks a child path; at roleGrade 2 it
        // looks for the child "2" under the role's name object.
        playGo = player.Find(ClassSingle<GameDataManager>.Get.GameDataModel.GetCurrRole().GetCurrRoleName);
        if (playGo != null)
        {
            playGo.gameObject.SetActive(true);
            play_ani = playGo.GetComponentInChildren<Animator>();
            // Re-registers the equip handler on the new model and rebuilds its weapon stack.
            playGo.GetComponentInChildren<PlayerSwitchWeapons>().OneSwitchWeapons();
            playGo.GetComponentInChildren<PlayerSwitchWeapons>().SetColor(Color.white);
        }
        else
        {
            Debug.LogError("人物没有找到");
        }
    }

    private void FixedUpdate()
    {
        if (IPlay)
        {
            // Advances the pointer one step per physics tick, so meter speed follows the fixed
            // timestep.
            currZhi = powerSlider.AddPowerValue();
        }
    }

    /// <summary>
    /// 设置组数
    /// </summary>
    private void SetScheduleIdentification(int index)
    {
        for (int i = 0; i < ScheduleIdentification.Length; i++)
        {
            // Toggles before index are switched on: index 2 turns on toggles 0 and 1 and the rest
            // off. Each toggle that is on pulses to 1.3 scale and back.
            if (i <= index - 1)
            {
                ScheduleIdentification[i].isOn = true;
                ScheduleIdentification[i].transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.1f).SetLoops(2, LoopType.Yoyo);
            }
            else
            {
                ScheduleIdentification[i].isOn = false;
            }
        }
    }

    private void AddPower()
    {
        SetScheduleIdentification(CurrSchedule);
        // Below the level's exp target, the fake bar just drains in 1 s and the round settles
        // without a level up.
        if (oldPower < LevelSlider.maxValue)
        {
            fakeSlider.DOValue(0f, 1, false).OnComplete(() =>
            {
                gainExp_text.text = 0.ToString("0");
                maxExp_text.text = LevelSlider.maxValue.ToString();
                GoWin(false);
            });
        }
        else
        {
            // AddLevelGrade reports whether the role upgraded or advanced, and GoWin reads that
            // result.
            roleUpgradeType = ClassSingle<GameDataManager>.Get.AddLevelGrade();
            DG.Tweening.Sequence sequence = DG.Tweening.DOTween.Sequence();
            // Both bars drain over 3 s in parallel, with fakeSlider inserted at time 0. When
            // LevelSlider finishes, both maxes switch to the new level's exp group before
            // GoWin(true) runs.
            sequence.Append(LevelSlider.DOValue(0f, 3).OnComplete(() => { LevelSlider.maxValue = CurrExGroup;
                fakeSlider.maxValue = CurrExGroup;
                gainExp_text.text = 0.ToString("0");
                maxExp_text.text = LevelSlider.maxValue.ToString();
                GoWin(true);
            }));
            sequence.Insert(0, fakeSlider.DOValue(0f, 3));
            sequence.Append(LevelSlider.DOValue(0f, 0.4f).OnComplete(()=> {  }));
        }
    }

    /// <summary>
    /// 到界面转换了但是
    /// </summary>
    public void GoWin(bool iswin)
    {
        gainExp_text.text = 0.ToString("0");
        maxExp_text.text = LevelSlider.maxValue.ToString();
        // No role change, so the round settles at once with the accumulated power.
        if (roleUpgradeType == RoleUpgradeType.Not)
        {
            StartCoroutine(GameManager.Ins.GoSettlement(oldPower,iswin));
            return;
        }
        else
        {
            UpdatePlay();
            float awaitTime = 2;
            // Advance opens the new-role panel and settles with no delay. Upgrade and any other
            // change wait 2 s so the new model shows first.
            if (roleUpgradeType == RoleUpgradeType.Advance)
            {
                UnityDoDesSingle<UIManager>.Get.OpenUI<NewRolePanel>(new NewRoleData() { role = ClassSingle<GameDataManager>.Get.GameDataModel.GetCurrRole().GetCurrRole});
                awaitTime = 0;
            }
           
            // Cleared before the coroutine starts, so the next AddPower begins from Not.
            roleUpgradeType = RoleUpgradeType.Not;
            //播放彩带点！
            GameObject.Find("player").transform.Find("caidai").gameObject.SetActive(true);
            StartCoroutine(GameManager.Ins.GoSettlement(oldPower, iswin, awaitTime));
        }
    }

    private void ResetPlay()
    {
        // After a hit IsRestPwoerNum is false, so the zones and max text are kept between the hits
        // of a round.
        powerSlider.Init(IsRestPwoerNum);
        IPlay = true;
    }

    public void SetMaxPower(int max)
    {
        // Re-inits with a rebuild so the zones and max text match the new max.
        powerSlider.maxPower = max;
        powerSlider.Init(true);
    }

    float MaxNum(float a, float max)
    {
        // Caps a at max: 250 with max 200 returns 200.
        if (a > max)
        {
            return max;
        }
        return a;
    }



    private void up()
    {

        // IPlay gates judging. It is cleared below and set again by StartGame through ResetPlay,
        // so only one click is judged per pointer run.
        if (IPlay)
        {
            ClassSingle<GameDataManager>.Get.CameraZoomOut(playerCamera);
            ClassSingle<GameDataManager>.Get.CameraZoomOut(bgCamera);
            play_ani.SetBool("ju", true);
            int p;
            Rank rank = powerSlider.Judge(out p);

            if (rank == Rank.win)
            {
                // A hit raises animation speed, counts toward Schedule and walks oldPower up to
                // the new total on fakeSlider. The callback then calls StartGame, which reaches
                // AddPower on the last hit.
                IsRestPwoerNum = false;
                play_ani.speed = 1 + ClassSingle<GameDataManager>.Get.GameDataModel.GetCurrRole().speedAttribute.speed;
                CurrSchedule++;

                float newNum = oldPower + GameManager.Ins.ScoreComputationalFormula(rank);

                Win_Ani.gameObject.SetActive(true);
                Tool.NumWalk(ref oldPower, gainExp_text, newNum, 4, fakeSlider, () =>
                {
                    play_ani.SetBool("ju", false);
                    StartGame();
                    Win_Ani.gameObject.SetActive(false);
                    play_ani.speed = 1;
                    ClassSingle<GameDataManager>.Get.CameraZoomIn(playerCamera, 0.7f);
                    ClassSingle<GameDataManager>.Get.CameraZoomIn(bgCamera, 0.7f);
                });
            }
            else if (rank == Rank.perfect)
            {
                IsRestPwoerNum = false;

                // A perfect plays far faster than a normal hit: 8 versus 1, plus the speed
                // attribute in both cases.
                play_ani.speed = 8+ ClassSingle<GameDataManager>.Get.GameDataModel.GetCurrRole().speedAttribute.speed;
                CurrSchedule++;


                float newNum = oldPower + GameManager.Ins.ScoreComputationalFormula(rank);
                Debug.Log("需要增加"+ newNum);
                Perfect_Ani.gameObject.SetActive(true);
                Tool.NumWalk(ref oldPower, gainExp_text, newNum, 6, fakeSlider, () =>
                {
                    play_ani.SetBool("ju", false);
                    StartGame();
                    Debug.Log("sumPower"+ oldPower);
                    Perfect_Ani.gameObject.SetActive(false);
                    play_ani.speed = 1;
                    ClassSingle<GameDataManager>.Get.CameraZoomIn(playerCamera, 0.7f);
                    ClassSingle<GameDataManager>.Get.CameraZoomIn(bgCamera, 0.7f);
                });
            }

            // On Rank.lose neither branch runs, so this line alone takes effect: the pointer
            // stops, no score is added and StartGame is not called.
            IPlay = false;
        }
    }
}
