/*
 * Static task definitions keyed by id. Config's static constructor fills one dictionary with main
 * tasks (ids 1–15) and one with daily tasks (ids 101–110), all as TaskTest entries. Each entry
 * sets exactly one target field, for plays, turntable spins or video views, plus a gold reward.
 * GameTaskModel holds the player's main and daily Task lists as the locally saved model.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One task definition. Fields left unset stay 0 or false, and those zero values mark the goals a
/// task does not use.
/// </summary>
[System.Serializable]
public class TaskTest
{
    public int id;//唯一标识
    public string describe;//描述
    public int play_target_num;//游戏通过target
    public int upgrade_target_num;//升级目标target
    /// <summary>
    /// Target counts for video views and turntable spins, used by daily tasks 107–110 and 101–103.
    /// </summary>
    public int adv_target_num;
    public int turntable_target_num;
    /// <summary>
    /// Reward amounts. TaskGo shows awardGold when it is above 0, and otherwise shows hbMoney if
    /// that is above 0.
    /// </summary>
    public int awardGold;
    public int hbMoney;
    /// <summary>
    /// Set to true on daily tasks 104, 106 and 107–110.
    /// </summary>
    public bool isMustLookAds;//需要看完广告才能用
}

/// <summary>
/// 游戏数据模型 保存到本地的数据
/// </summary>
[System.Serializable]
public class GameTaskModel
{
    /// <summary>
    /// The lists start empty rather than null, so a new model can be iterated or appended to at
    /// once.
    /// </summary>
    public List<Task> principalTask = new List<Task>();
    public List<Task> everydayTask = new List<Task>();
}

/// <summary>
/// 基础配置数据
/// </summary>
public static class Config
{
    public static Dictionary<int, TaskTest> PrincipalTaskDic;
    public static Dictionary<int, TaskTest> EverydayTaskDic;

    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so each id here must be unique; each key matches
    /// the id field of its entry.
    /// </summary>
    static Config()
    {
        PrincipalTaskDic = new Dictionary<int, TaskTest>();
        // Main task targets rise from 5 plays to 2000, but the rewards (100 to 500 gold) do not
        // rise in step: task 3 (20 plays) gives 100, while task 2 (10 plays) gives 200.
        PrincipalTaskDic.Add(1, new TaskTest { id = 1, describe = "锻炼5次", play_target_num = 5, awardGold = 100 });
        PrincipalTaskDic.Add(2, new TaskTest { id = 2, describe = "锻炼10次", play_target_num = 10, awardGold = 200 });
        PrincipalTaskDic.Add(3, new TaskTest { id = 3, describe = "锻炼20次", play_target_num = 20, awardGold = 100 });
        PrincipalTaskDic.Add(4, new TaskTest { id = 4, describe = "锻炼30次", play_target_num = 30, awardGold = 200 });
        PrincipalTaskDic.Add(5, new TaskTest { id = 5, describe = "锻炼40次", play_target_num = 40, awardGold = 200 });
        PrincipalTaskDic.Add(6, new TaskTest { id = 6, describe = "锻炼50次", play_target_num = 50, awardGold = 200 });
        PrincipalTaskDic.Add(7, new TaskTest { id = 7, describe = "锻炼60次", play_target_num = 60, awardGold = 200 });
        PrincipalTaskDic.Add(8, new TaskTest { id = 8, describe = "锻炼80次", play_target_num = 80, awardGold = 200 });
        PrincipalTaskDic.Add(9, new TaskTest { id = 9, describe = "锻炼100次", play_target_num = 100, awardGold = 200 });
        PrincipalTaskDic.Add(10, new TaskTest { id = 10, describe = "锻炼150次", play_target_num = 150, awardGold = 200 });
        PrincipalTaskDic.Add(11, new TaskTest { id = 11, describe = "锻炼200次", play_target_num = 200, awardGold = 500 });
        PrincipalTaskDic.Add(12, new TaskTest { id = 12, describe = "锻炼300次", play_target_num = 300, awardGold = 500 });
        PrincipalTaskDic.Add(13, new TaskTest { id = 13, describe = "锻炼500次", play_target_num = 500, awardGold = 500 });
        PrincipalTaskDic.Add(14, new TaskTest { id = 14, describe = "锻炼1000次", play_target_num = 1000, awardGold = 500 });
        PrincipalTaskDic.Add(15, new TaskTest { id = 15, describe = "锻炼2000次", play_target_num = 2000, awardGold = 500 });

        EverydayTaskDic = new Dictionary<int, TaskTest>();
        // Daily tasks 101–103 count turntable spins, 104–106 count cleared levels and 107–110
        // count video views.
        EverydayTaskDic.Add(101, new TaskTest { id = 101, describe = "玩大转盘2次", turntable_target_num = 2, awardGold = 100 });
        EverydayTaskDic.Add(102, new TaskTest { id = 102, describe = "玩大转盘5次", turntable_target_num = 5, awardGold = 100 });
        EverydayTaskDic.Add(103, new TaskTest { id = 103, describe = "玩大转盘10次", turntable_target_num = 10, awardGold = 200 });
        EverydayTaskDic.Add(104, new TaskTest { id = 104, describe = "今日过5关", play_target_num = 5, awardGold = 500 ,isMustLookAds = true });
        EverydayTaskDic.Add(105, new TaskTest { id = 105, describe = "今日过10关", play_target_num = 10, awardGold = 200 });
        EverydayTaskDic.Add(106, new TaskTest { id = 106, describe = "今日过20关", play_target_num = 20, awardGold = 600 , isMustLookAds = true });
        EverydayTaskDic.Add(107, new TaskTest { id = 107, describe = "今日看视频2次", adv_target_num = 2, awardGold = 600, isMustLookAds = true });
        EverydayTaskDic.Add(108, new TaskTest { id = 108, describe = "今日看视频5次", adv_target_num = 5, awardGold = 700, isMustLookAds = true });
        EverydayTaskDic.Add(109, new TaskTest { id = 109, describe = "今日看视频10次", adv_target_num = 10, awardGold = 800, isMustLookAds = true });
        EverydayTaskDic.Add(110, new TaskTest { id = 110, describe = "今日看视频20次", adv_target_num = 20, awardGold = 1000, isMustLookAds = true });
    }
}
