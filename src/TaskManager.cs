/*
 * Tracks accepted main-line and daily tasks in the shared GameTaskModel and reports changes to the
 * UI through delegates. AcceptTask adds a task once and saves. RefreshTask applies a progress
 * event to every condition, then checks each task for completion. GetAward marks a task claimed
 * and grants its gold. After each of these, RefreshTaskTotip receives the number of finished but
 * unclaimed tasks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class TaskManager : UnityDoDesSingle<TaskManager>
{
    public delegate GameObject RefreshView(Task task, bool isEvery);

    //任务创建视图委托

    public RefreshView AcceptTaskRefreshView;
    //任务数据发生变化的委托

    public Action<Task> RefreshTaskView;

    //任务完成的哦委托
    public Action<Task> RefreshFinishTaskView;

    //刷新任务图标数量
    public Action<int> RefreshTaskTotip;

    public GameTaskModel TaskModel 
    {
        get { return ClassSingle<GameDataManager>.Get.GameTaskModel; }
        set { ClassSingle<GameDataManager>.Get.GameTaskModel = value; }
    }
    //主线的列表
    List<Task> principaltasks
    {
        get { return TaskModel.principalTask; }
    }

    //每日的列表
    List<Task> everydaytasks
    {
        get { return TaskModel.everydayTask; }
    }

    public void AcceptTask(int taskId, bool isEvery = false)
    {
        if (isEvery)
        {
            //如果传入这个双级任务那么就加入到每日任务
            Task task = ClassSingle<GameDataManager>.Get.GetEverydayTaskModel(taskId);
            // Task does not override Equals, so Contains compares references and skips a task only
            // when the lookup returns an instance already in the list.
            if (!everydaytasks.Contains(task))
            {
                Debug.Log(task.id);
                everydaytasks.Add(task);
                Save();
            }
        }
        else
        {
            //如果不是,那么就是主线任务
            Task task = ClassSingle<GameDataManager>.Get.GetPrincipalTaskModel(taskId);
            if (!principaltasks.Contains(task))
            {
                principaltasks.Add(task);
                Save();
            }
        }

        RefreshTaskTotip?.Invoke(FinishTaskNum());
    }
    //计算完成现在完成任务的数量
    int FinishTaskNum()
    {
        int num = 0;
        foreach (Task item in principaltasks)
        {
            if (item.condition[0].isFinish && !item.IsGet)
            {
                num++;
            }
        }
        foreach (Task item in everydaytasks)
        {
            if (item.condition[0].isFinish && !item.IsGet)
            {
                num++;
            }
        }
        return num;
    }

    //刷新所有任务图片
    public void RefreshAllTaskView()
    {
        getAwardGoList.Clear();
        foreach (Task item in principaltasks)
        {
            GameObject sGo= AcceptTaskRefreshView?.Invoke(item, false);
            if (item.IsGet)
            {
                getAwardGoList.Add(sGo);
            }
            else
            {
                CheackFinishTask(item);
            }

        }
        foreach (Task item in everydaytasks)
        {
            Debug.Log(item.id);
            GameObject sGo = AcceptTaskRefreshView?.Invoke(item, true);
            if (item.IsGet)
            {
                getAwardGoList.Add(sGo);
            }
            else if(item.condition[0].isFinish && !item.IsGet)
            {
                sGo.transform.SetAsFirstSibling();
                CheackFinishTask(item);

            }
            else
            {
                CheackFinishTask( item);
            }
        }
        foreach (var item in getAwardGoList)
        {
            item.transform.SetAsLastSibling();
        }
    }

    List<GameObject> getAwardGoList = new List<GameObject>();
    /// <summary>
    /// Each task is checked right after its conditions are updated, so views and completion
    /// callbacks see the new amounts.
    /// </summary>
    public void RefreshTask(TaskArgs args)
    {
        //循环遍历数据修改任务条件中的数据
        foreach (Task item in principaltasks)
        {
            RefreshData(item, args);
            CheackFinishTask(item);
        }
        foreach (Task item in everydaytasks)
        {
            RefreshData(item, args);
            CheackFinishTask(item);
        }
    }
    //修改每个任务条件数据
    void RefreshData(Task item, TaskArgs args)
    {
        
            foreach (TaskCondition condition in item.condition)
            {
            if (args.sign == condition.conditionSign)
            {
                // Progress changes only while below the target. With target 5, current 3 and
                // amount 4, the value becomes 7, is clamped to 5 and marks the condition finished;
                // later events then leave it alone. Negative amounts lower progress but never
                // below 0.
                if (condition.nowAmount < condition.targetAmount)
                {
                    condition.nowAmount += args.amount;
                    if (condition.nowAmount < 0)
                        condition.nowAmount = 0;
                    if (condition.nowAmount >= condition.targetAmount)
                    {
                        condition.nowAmount = condition.targetAmount;
                        condition.isFinish = true;
                    }
                    else
                    {
                        condition.isFinish = false;
                    }
                    Save();
                }
            }

            }
        
    }
    //判断是否可以完成
    void CheackFinishTask(Task item)
    {
        //调用修改任务视图委托
        RefreshTaskView?.Invoke(item);
        //遍历条件查看是否全部完成
        foreach (TaskCondition condition in item.condition)
        {
            // An unfinished condition, or a task already claimed, ends the check, so FinishTask
            // runs only when every condition is finished and the reward is unclaimed; a task with
            // no conditions passes.
            if (!condition.isFinish||item.IsGet)
            {
                return;
            }
        }

        FinishTask(item);
        RefreshTaskTotip?.Invoke(FinishTaskNum());
    }
    //完成任务
    void FinishTask(Task item)
    {
        RefreshFinishTaskView?.Invoke(item);
    }

    //获得奖励
    public void GetAward(Task item)
    {
        if (principaltasks.Contains(item))
        {
            principaltasks[principaltasks.IndexOf(item)].IsGet = true;
            Debug.Log("包括");
            Save();
        }
        else if (everydaytasks.Contains(item))
        {
            everydaytasks[everydaytasks.IndexOf(item)].IsGet = true;
            Debug.Log("包括");
            Save();
        }
        RefreshTaskTotip?.Invoke(FinishTaskNum());
        //给玩家加金币
        ClassSingle<GameDataManager>.Get.Gold += item.awardGold;
    }
    //保存数据
    public void Save()
    {
        GameDataManager.Save(TaskModel);
    }
}
