/*
 * Serializable task data. TaskArgs is a progress event (a sign and an amount). TaskCondition holds
 * the progress for one sign toward a target. Task groups its conditions with rewards and a claimed
 * flag, and TaskManager updates these objects in place.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class TaskArgs
{
    public string sign;
    public int amount;
}

[Serializable]
public class TaskCondition
{
    public int nowAmount;
    public int targetAmount;
    public string conditionSign;
    public bool isFinish;
}

[Serializable]
public class Task
{
    public int id;
    public string sign;

    public string describe;

    public List<TaskCondition> condition = new List<TaskCondition>();

    public List<TaskCondition> award = new List<TaskCondition>();
    public bool IsGet = false;

    public int awardGold = 0;
    public int hbMoney=0;
    /// <summary>
    /// Looked up by id through the shared GameDataManager on every read.
    /// </summary>
    public TaskTest GetTaskData
    {
        get
        {
            return ClassSingle<GameDataManager>.Get.GetTask(id);
        }
    }
}
