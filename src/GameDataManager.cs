/*
 * Central store for the saved player and task records, which are read lazily from PlayerPrefs as
 * JSON and written back after each change. The weapon, speed and offline-earnings upgrades share
 * one shape. An Up method either upgrades for free on the ad path or checks the next cost,
 * upgrades and charges gold. A Refresh method then reports whether the next step is affordable,
 * and UI listens through the public Action fields. AddLevelGrade can fire callbacks bound per
 * upgrade type, which Init uses to unlock the next role. It also sizes the camera from the screen
 * aspect and builds tasks by merging config tables with saved progress.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
/// <summary>
/// 游戏数据管理器
/// </summary>
public class GameDataManager : ClassSingle<GameDataManager>
{
    /// <summary>
    /// Stays null until the first read through GameDataModel, which loads the saved record or
    /// builds a default one.
    /// </summary>
    private GamePlayerDataModel gameDataModel;
    private GameTaskModel gameTaskModel;
    /// <summary>
    /// Raised by the Gold setter with the new total, and once by Init with the current total.
    /// </summary>
    public Action<int> GlodUpdateAction;
    /// <summary>
    /// Callbacks keyed by the upgrade type that AddLevelGrade settles on; filled by
    /// BindRoleUpGradeAction.
    /// </summary>
    Dictionary<RoleUpgradeType,FuncList> RoleUpGradeActionDic = new Dictionary<RoleUpgradeType, FuncList>();
    /// <summary>
    /// Wraps a multicast delegate so handlers can be appended to the dictionary value in place.
    /// </summary>
    public class FuncList 
    {
        public Action fun;
    }
    #region 属性访问器
    /// <summary>
    /// Always reports true; no saved state is consulted.
    /// </summary>
    public bool IsOpenHB
    {
        get 
        {
            return true;
        }
    }

    /// <summary>
    /// Every set saves the whole player record and then re-evaluates affordability for all three
    /// upgrades, so one += or -= costs one save plus three refresh notifications.
    /// </summary>
    public int Gold
    {
        set 
        {
            GameDataModel.gold = value;
            GlodUpdateAction?.Invoke(GameDataModel.gold);
            Save(GameDataModel);

            // Affordability checks run after the save, so listeners get states computed from the
            // new total.
            ClassSingle<GameDataManager>.Get.RefreshAddLevelOffLineEarnings();
            ClassSingle<GameDataManager>.Get.RefreshAddSpeed();
            ClassSingle<GameDataManager>.Get.RefreshAddWeapon();
        }
        get
        {
            return GameDataModel.gold;
        }
    }
    /// <summary>
    /// On the first get, reads the record saved under the key "GamePlayerDataModel", or builds a
    /// default with level 1 and one role when nothing is saved.
    /// </summary>
    public GamePlayerDataModel GameDataModel 
    {
        get
        {
            if (gameDataModel == null) 
            {
                gameDataModel = Read<GamePlayerDataModel>();
            }
            return gameDataModel;
        }
        set
        {
            gameDataModel = value;
        }
    }
    /// <summary>
    /// Lazy in the same way, using the key "GameTaskModel".
    /// </summary>
    public GameTaskModel GameTaskModel 
    {
        get
        {
            if (gameTaskModel == null) 
            {
                gameTaskModel = Read<GameTaskModel>();
            }
            return gameTaskModel;
        }
        set
        {
            gameTaskModel = value;
        }
    }

    #endregion



    #region 公开方法
    /// <summary>
    /// 增加金币
    /// </summary>
    /// <param name="glod">金币数量</param>
    public void AddGlod(int glod = 0) 
    {
        // Goes through the Gold setter, so listeners and affordability states update before the
        // save below.
        Gold += glod;
        Save(GameDataModel);
    }

    /// <summary>
    /// 增加等级
    /// </summary>
    public RoleUpgradeType AddLevelGrade(int i = 1) 
    {
        // Each call counts one "play" toward task progress before anything else, even when isMax
        // is already set.
        UnityDoDesSingle<TaskManager>.Get.RefreshTask(new TaskArgs() 
            {
                sign = "play",
                amount = 1
            }
        );
        // Raises the overall LevelGrade and the current role's levelGrade by one each.
        GameDataModel.AddLevelGrade();

        // Once isMax is set, later calls still count the level and save, but they skip role
        // upgrades and callbacks and return Not.
        if (GameDataModel.isMax)
        {
            Save(GameDataModel);
            return RoleUpgradeType.Not;
        }

        // The current role's UpGrade(1) result decides which bound callbacks run.
        var upType = GameDataModel.GetCurrRole().UpGrade(1);
        // Reaching Max sets the flag, steps roleGrade back by one and reports Not instead, so a
        // Max callback is never fired from here.
        if (upType == RoleUpgradeType.Max)
        {
            GameDataModel.isMax = true;
            GameDataModel.GetCurrRole().roleGrade--;
            upType = RoleUpgradeType.Not;
        }
        // Init binds Advance to AdvanceRole; a type with no binding is skipped.
        if (RoleUpGradeActionDic.ContainsKey(upType))
        {
            RoleUpGradeActionDic[upType].fun();
        }

        Save(GameDataModel);
        return upType;
    }

    /// <summary>
    /// Creates the list for a type on first use and appends each handler; binding the same method
    /// twice makes it run twice per level-up.
    /// </summary>
    public void BindRoleUpGradeAction(RoleUpgradeType type,params Action[] func) 
    {
        if(!RoleUpGradeActionDic.ContainsKey(type))
            RoleUpGradeActionDic.Add(type,new FuncList());
        for (int i = 0; i < func.Length; i++)
        {
            RoleUpGradeActionDic[type].fun += func[i];
        }
    }
    #endregion

    #region 武器
    /// <summary>
    /// Runs on an Advance level-up. If the current Role's mayUnlockRoleId is a key of RolesDic, it
    /// appends a new role record with that id, makes it current, and re-sends all three views and
    /// affordability states. Example: a current Role with mayUnlockRoleId 2 finds key 2, so a
    /// record for role 2 is added; role 2 points at 3, which is not a key, so advancing from it
    /// returns early.
    /// </summary>
    private void AdvanceRole() 
    {
        if (!RolesDic.ContainsKey(GameDataModel.GetCurrRole().GetCurrRole.mayUnlockRoleId))
        {
            return;
        }
        var newRole = new RoleDataModel 
        {
            roleId = GameDataModel.GetCurrRole().GetCurrRole.mayUnlockRoleId
        };
        GameDataModel.RoleS.Add(newRole);
        // From here on, every GetCurrRole call reads the new role's speed, earnings and weapon.
        GameDataModel.CurrRoleIndex = GameDataModel.RoleS.IndexOf(newRole);
        AddLevelSpeedViewAction?.Invoke(GameDataModel.GetCurrRole().speedAttribute.level,
                            GameDataModel.GetCurrRole().speedAttribute.speed,
                            GameDataModel.GetCurrRole().GetNextSpeedUpgradeCost.ToString());

        AddLevelOffLineEarningsViewAction?.Invoke(GameDataModel.GetCurrRole().OfflineEarningsGrade,
            GameDataModel.GetCurrRole().OfflineEarningsGrade,
            GameDataModel.GetCurrRole().GetNextOfflineEarningsUpgradeCost.ToString());

        // Sends grade, grade times two and the next cost, the same triple SetWeapon sends.
        EquipWeaponViewAction?.Invoke(GameDataModel.GetCurrRole().EquipWeapon.grade,
                                GameDataModel.GetCurrRole().EquipWeapon.grade * 2,
                                GameDataModel.GetCurrRole().GetNextWeaponUpgradeCost.ToString());


        ClassSingle<GameDataManager>.Get.RefreshAddLevelOffLineEarnings();
        ClassSingle<GameDataManager>.Get.RefreshAddSpeed();
        ClassSingle<GameDataManager>.Get.RefreshAddWeapon();
    }
    /// <summary>
    /// Replays the current grade from zero, so EquipWeaponAction listeners get (0, grade) and the
    /// view is re-sent; the grade itself is unchanged.
    /// </summary>
    public void HeroUpdateWeapon() 
    {
        SetWeapon(0, GameDataModel.GetCurrRole().EquipWeapon.grade);
    }
    #region 更新武器
    /// <summary>
    /// Receives the old and new grade from SetWeapon before the model is written.
    /// </summary>
    public Action<float,float> EquipWeaponAction;
    public Action<float,float,string> EquipWeaponViewAction;
    /// <summary>
    /// Reports unable when gold is below the next weapon cost and goldUp otherwise; for example, 90
    /// gold against a cost of 100 gives unable, and 100 gold gives goldUp.
    /// </summary>
    public void RefreshAddWeapon() 
    {
        AddWeaponRefreshState?.Invoke(
            Gold < GameDataModel.GetCurrRole().GetNextWeaponUpgradeCost ? 
            UpgradeEnum.unable : UpgradeEnum.goldUp);
    }

    public Action<UpgradeEnum> AddWeaponRefreshState;
    /// <summary>
    /// 武器升级 金币升级
    /// </summary>
    public void UpWeapon(bool isAds) 
    {
        // The ad path does not set Gold, so the setter's refresh never runs and the state must be
        // refreshed here against the new cost.
        if (isAds)
        {
            AddWeapon();
            RefreshAddWeapon();
            return;
        }
        // Affordability is checked against the next cost before upgrading, but the charge is read
        // after AddWeapon has raised the grade, using GetCurrWeaponUpgradeCost for the new grade.
        if(Gold >= GameDataModel.GetCurrRole().GetNextWeaponUpgradeCost)
        {
            AddWeapon();
            Gold -= GameDataModel.GetCurrRole().GetCurrWeaponUpgradeCost;
            RefreshAddWeapon();
        }
    }

    /// <summary>
    /// 增加武器数量
    /// </summary>
    /// <param name="l">数量</param>
    public void AddWeapon(int l = 1) 
    {
        // Raises the grade by l from its current value; grade 5 with l = 1 calls SetWeapon(5, 6).
        SetWeapon(GameDataModel.GetCurrRole().EquipWeapon.grade, GameDataModel.GetCurrRole().EquipWeapon.grade + l);
    }
    /// <summary>
    /// 设置武器
    /// </summary>
    /// <param name="startlevel"></param>
    /// <param name="level"></param>
    private void SetWeapon(int startlevel,int level) 
    {
        // Listeners run before the model is written, so during the callback the model still holds
        // the old grade.
        EquipWeaponAction?.Invoke(startlevel, level);
        // Equipped count and grade are kept equal.
        GameDataModel.GetCurrRole().EquipWeapon.equipNum = level;
        GameDataModel.GetCurrRole().EquipWeapon.grade = level;
        // Reads the cost after the grade is written, so the view shows the price of the following
        // upgrade.
        EquipWeaponViewAction?.Invoke(level,
                                level * 2,
                                GameDataModel.GetCurrRole().GetNextWeaponUpgradeCost.ToString());
        Save(GameDataModel);
    }
    #endregion

    #region 速度升级
    public Action<float,float,string> AddLevelSpeedViewAction;
    public Action<UpgradeEnum> AddLevelSpeedRefreshState;
    /// <summary>
    /// Same rule as RefreshAddWeapon, using the next speed cost.
    /// </summary>
    public void RefreshAddSpeed() 
    {
        AddLevelSpeedRefreshState?.Invoke(
            Gold < GameDataModel.GetCurrRole().GetNextSpeedUpgradeCost ? 
            UpgradeEnum.unable : UpgradeEnum.goldUp);
    }
    /// <summary>
    /// Same ad and gold branches as UpWeapon, charging GetCurrSpeedUpgradeCost after the level has
    /// risen.
    /// </summary>
    public void UpSpeed(bool isAds)
    {
        if (isAds)
        {
            AddLevelSpeed();
            RefreshAddSpeed();
            return;
        }
        if (Gold >= GameDataModel.GetCurrRole().GetNextSpeedUpgradeCost)
        {
            AddLevelSpeed();
            Gold -= GameDataModel.GetCurrRole().GetCurrSpeedUpgradeCost;
            RefreshAddSpeed();
        }
    
    }
    public void AddLevelSpeed(int l = 1) 
    {
        // Speed upgrades count one "upgrade" task step; weapon and offline-earnings upgrades count
        // none.
        UnityDoDesSingle<TaskManager>.Get.RefreshTask(new TaskArgs()
                {
                    sign = "upgrade",
                    amount = 1
                }
            );
        GameDataModel.GetCurrRole().speedAttribute.level++;
        // Speed always equals the level after an upgrade; level 3 gives speed 3.
        GameDataModel.GetCurrRole().speedAttribute.speed = GameDataModel.GetCurrRole().speedAttribute.level;
        AddLevelSpeedViewAction?.Invoke(GameDataModel.GetCurrRole().speedAttribute.level,
                                GameDataModel.GetCurrRole().speedAttribute.speed,
                                GameDataModel.GetCurrRole().GetNextSpeedUpgradeCost.ToString());
        Save(GameDataModel);
    }

    #endregion

    #region 离线收益
    public Action<float,float,string> AddLevelOffLineEarningsViewAction;
    public Action<UpgradeEnum> AddLevelOffLineEarningsRefreshState;
    /// <summary>
    /// Same rule as RefreshAddWeapon, using the next offline-earnings cost.
    /// </summary>
    public void RefreshAddLevelOffLineEarnings() 
    {
        AddLevelOffLineEarningsRefreshState?.Invoke(
            Gold < GameDataModel.GetCurrRole().GetNextOfflineEarningsUpgradeCost ? 
            UpgradeEnum.unable : UpgradeEnum.goldUp);
    }
    /// <summary>
    /// Same ad and gold branches as UpWeapon, applied to the offline-earnings grade.
    /// </summary>
    public void UpOffline(bool isAds)
    {
        if (isAds)
        {
            AddOffLineEarningsSpeed();
            RefreshAddLevelOffLineEarnings();
            return;
        }
        if (Gold >= GameDataModel.GetCurrRole().GetNextOfflineEarningsUpgradeCost)
        {
            AddOffLineEarningsSpeed();
            Gold -= GameDataModel.GetCurrRole().GetCurrOfflineEarningsUpgradeCost;
            RefreshAddLevelOffLineEarnings();
        }
        
    }
    private void AddOffLineEarningsSpeed(int l = 1) 
    {
        GameDataModel.GetCurrRole().OfflineEarningsGrade += 1;
        // The grade fills both the level and value slots of the view.
        AddLevelOffLineEarningsViewAction?.Invoke(GameDataModel.GetCurrRole().OfflineEarningsGrade,
                                    GameDataModel.GetCurrRole().OfflineEarningsGrade,
                                    GameDataModel.GetCurrRole().GetNextOfflineEarningsUpgradeCost.ToString());
        Save(GameDataModel);
    }
    #endregion
    #endregion

    #region Camera
    /// <summary>
    /// float.MaxValue marks the size as not yet computed; it is computed once, from the screen
    /// aspect at first use, and never recomputed.
    /// </summary>
    private float cameraOrthSize = float.MaxValue;
    private float CameraOrthSize 
    {
        get 
        {
            if(cameraOrthSize == float.MaxValue)
            {
                //适配 横屏  需要的正交大小 
                //当排除屏幕顶部已经存在高度
                //再算取宽度为正交的大小
                //这样观察的宽度 绝对正确
                //widthScale  target / current
                float width = 20.25f;
                float widthScale = Screen.width * 1.0f / Screen.height;
                float initWidth = (width / widthScale / 2);
                // Example: 1080x1920 gives widthScale 0.5625 and initWidth 20.25 / 0.5625 / 2 =
                // 18, so the size is 18; 1080x2160 gives initWidth 20.25, so the size is 15.75.
                cameraOrthSize = 18 - (initWidth - 18);
            }
            return cameraOrthSize;
        }
    }
    /// <summary>
    /// Only grades above 15 move the camera: each grade over 15 adds 0.7 to the size and 0.2 to Y
    /// over 0.7 seconds. With a base of 18, grade 20 tweens to size 21.5 and Y -10.6.
    /// </summary>
    public void CameraZoomOut(Camera camera) 
    {
        if (GameDataModel.GetCurrRole().EquipWeapon.grade > 15)
        {
            camera.DOOrthoSize(CameraOrthSize + (GameDataModel.GetCurrRole().EquipWeapon.grade - 15) * 0.7f, 0.7f);
            camera.transform.DOMoveY(-11.6f + (GameDataModel.GetCurrRole().EquipWeapon.grade - 15) * 0.2f, 0.7f);
        }
    }

    /// <summary>
    /// Returns to the base size and a Y of -11.6, the values zoom-out would give at grade 15.
    /// </summary>
    public void CameraZoomIn(Camera camera,float time = .7f) 
    {
        camera.DOOrthoSize(CameraOrthSize, time);
        camera.transform.DOMoveY(-11.6f , time);
    }
    #endregion
    /// <summary>
    /// Creates the "weapon" pool from the Resources prefab with a cap of 1000 and 100 objects
    /// generated up front. It then pushes the current speed and earnings views, binds AdvanceRole
    /// to Advance and sends the gold total. Listeners must be assigned before this call to get
    /// these initial values, and a second call binds AdvanceRole twice.
    /// </summary>
    public void Init() 
    {
        var weaponRoot = Resources.Load<GameObject>("Weapon/zhuan");
        var pool = UnityDoDesSingle<GOPoolManager>.Get.CreatGOPool<BaseGOPool>("weapon");
        pool.prefab = weaponRoot;
        pool.maxCount = 1000;
        UnityDoDesSingle<GOPoolManager>.Get.GenerateGo("weapon", 100);
        AddLevelSpeedViewAction?.Invoke(GameDataModel.GetCurrRole().speedAttribute.level,
            GameDataModel.GetCurrRole().speedAttribute.speed,
            GameDataModel.GetCurrRole().GetNextSpeedUpgradeCost.ToString()); 
        AddLevelOffLineEarningsViewAction?.Invoke(GameDataModel.GetCurrRole().OfflineEarningsGrade,
            GameDataModel.GetCurrRole().OfflineEarningsGrade,
            GameDataModel.GetCurrRole().GetNextOfflineEarningsUpgradeCost.ToString());


        BindRoleUpGradeAction(RoleUpgradeType.Advance
            ,AdvanceRole
            );

        GlodUpdateAction?.Invoke(Gold);
    }
    #region 关于任务的实现
    /// <summary>
    /// Returns the saved Task with this id if one exists; otherwise it builds a new Task from the
    /// config entry and its conditions. It returns null when the id is not in the principal table.
    /// A newly built Task is not added to GameTaskModel.
    /// </summary>
    public Task GetPrincipalTaskModel(int id) 
    {
        if (PrincipalTaskDic.ContainsKey(id))
        {
            TaskTest taskShow = PrincipalTaskDic[id];
            // The first saved entry with a matching id wins.
            for (int i = 0; i < GameTaskModel.principalTask.Count; i++)
            {
                if (GameTaskModel.principalTask[i].id == id)
                    return GameTaskModel.principalTask[i];
            }
            var condition = ReturnCondition(taskShow);
            return new Task()
            {
                id = id,
                describe = taskShow.describe,
                condition = condition,
                awardGold = taskShow.awardGold,
                hbMoney = taskShow.hbMoney
            };
        }
        return null;
    }

    /// <summary>
    /// Same lookup as GetPrincipalTaskModel, against the everyday table and saved everyday list.
    /// </summary>
    public Task GetEverydayTaskModel(int id)
    {
        if (EverydayTaskDic.ContainsKey(id))
        {
            TaskTest taskShow = EverydayTaskDic[id];
            for (int i = 0; i < GameTaskModel.everydayTask.Count; i++)
            {
                if (GameTaskModel.everydayTask[i].id == id)
                    return GameTaskModel.everydayTask[i];
            }
            var condition = ReturnCondition(taskShow);
            return new Task()
            {
                id = id,
                describe = taskShow.describe,
                condition = condition,
                awardGold = taskShow.awardGold,
                hbMoney = taskShow.hbMoney
            };
        }
        return null;
    }

    /// <summary>
    /// Produces at most one condition, checking play, then turntable, then adv, and taking the
    /// first target above zero. For example, play 0 and turntable 3 give one "turntable" condition
    /// of 3, and all zeros give an empty list.
    /// </summary>
    List<TaskCondition> ReturnCondition(TaskTest taskTest)
    {
        List<TaskCondition> conditions = new List<TaskCondition>();
        if (taskTest.play_target_num > 0)
        {
            conditions.Add(new TaskCondition()
            {
                conditionSign = "play",
                targetAmount = taskTest.play_target_num,
            });
        }
        else if (taskTest.turntable_target_num > 0)
        {
            conditions.Add(new TaskCondition()
            {
                conditionSign = "turntable",
                targetAmount = taskTest.turntable_target_num,
            });
        }
        else if (taskTest.adv_target_num > 0)
        {
            conditions.Add(new TaskCondition()
            {
                conditionSign = "adv",
                targetAmount = taskTest.adv_target_num,
            });
        }
        return conditions;
    }
    public TaskTest GetTask(int taskId)
    {
        TaskTest show = null;
        // TryGetValue leaves show null when the id is absent, so the caller gets null instead of
        // an exception.
        PrincipalTaskDic.TryGetValue(taskId, out show);
        return show;
    }

    public TaskTest GetEverydayTask(int taskId)
    {
        TaskTest show = null;
        EverydayTaskDic.TryGetValue(taskId, out show);
        return show;
    }

    #endregion

    #region 角色
    public Dictionary<int, Role> RolesDic;
    private Dictionary<int, TaskTest> PrincipalTaskDic;
    private Dictionary<int, TaskTest> EverydayTaskDic;
    #endregion

    /// <summary>
    /// Builds the fixed two-entry role table and takes both task tables from Config; the saved
    /// records are read later, on first property access.
    /// </summary>
    public GameDataManager()
    {
        RolesDic = new Dictionary<int, Role>()
        {
            {1,new Role(){id = 1,roleName = "hui",roleLevelMax=6,mayUnlockRoleId=2,upgradeInterval = 2,newRolePath = "1"} },
            {2,new Role(){id = 2,roleName = "huang",roleLevelMax=6,mayUnlockRoleId=3,upgradeInterval = 2,newRolePath = "2"} },
        };
        PrincipalTaskDic = Config.PrincipalTaskDic;
        EverydayTaskDic = Config.EverydayTaskDic;
    }
    #region Save For Hack
    /// <summary>
    /// The PlayerPrefs key is the simple name of T, so each type has exactly one save slot.
    /// </summary>
    public static void Save<T>(T jsonclass,string path = null)
    {
        string str = JsonUtility.ToJson(jsonclass);
        PlayerPrefs.SetString(typeof(T).Name, str);
    }
    /// <summary>
    /// Reads the key FileName, or the type name when FileName is null, and falls back to a new T
    /// with constructor defaults when the key has never been written.
    /// </summary>
    public static T Read<T>(string FileName = null) where T : new()
    {
        FileName = FileName ?? typeof(T).Name;
        if (PlayerPrefs.HasKey(FileName))
        {
            return JsonUtility.FromJson<T>(PlayerPrefs.GetString(FileName));
        }
        else
        {
            return new T();
        }
    }

    #endregion
}
