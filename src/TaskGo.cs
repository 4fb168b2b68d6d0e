/*
 * One row in the task list. InitRefresh claims a Task and fills in its description, reward and
 * progress. BindAction subscribes the row to TaskManager's progress and completion events, and
 * GetAward claims the reward and unsubscribes. GetTaskData must be assigned before InitRefresh,
 * which calls it. Each handler ignores tasks whose id differs from the row's own, so many rows can
 * share the same events.
 */
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TaskGo : MonoBehaviour
{

    /// <summary>
    /// 0未完成   1已完成   2已领取
    /// </summary>
    public Sprite[] getAwardButSprite;
    public Text describe;
    public Text award;//奖励
    public Text toState;//进度
    public Button getAward;
    public Slider schedule;

    private Task mytask;

    public delegate TaskTest GetTaskdelegate(int taskId);

    public GetTaskdelegate GetTaskData;

    public void InitRefresh(Task task)
    {
        // The first task passed in becomes the row's task and adds the click listener once. Later
        // calls with a different id return early.
        if (mytask == null)
        {
            mytask = task;
            getAward.onClick.AddListener(GetAward);
        }
        if (task.id != mytask.id) return;
        getAward.interactable = false;
        describe.text = task.describe;
        if (GetTaskData(task.id).awardGold > 0)
        {
            award.text = GetTaskData(task.id).awardGold.ToString();
        }else if(GetTaskData(task.id).hbMoney > 0)
        {
            award.text = GetTaskData(task.id).hbMoney.ToString();
        }
        // Only the first condition drives the bar and the label: 3 done out of 5 shows "3/5".
        schedule.maxValue = task.condition[0].targetAmount;
        schedule.value = task.condition[0].nowAmount;
        toState.text = string.Format("{0}/{1}", task.condition[0].nowAmount, task.condition[0].targetAmount);
    }

    public void Refresh(Task task)
    {
        if (task.id != mytask.id) return;
        schedule.value = task.condition[0].nowAmount;
        toState.text = string.Format("{0}/{1}", task.condition[0].nowAmount, task.condition[0].targetAmount);
    }

    public void Accomplish(Task task)
    {
        if (task.id != mytask.id) return;
        // A finished task moves to the top of its list and its button becomes clickable. GetAward
        // then sends the row to the bottom.
        transform.SetAsFirstSibling();
        getAward.interactable = true;
    }

    private void GetAward()
    {
        UnityDoDesSingle<TaskManager>.Get.GetAward(mytask);
        RemoveAction();
        transform.SetAsLastSibling();
        getAward.interactable = false;
    }

    public void BindAction()
    {
        UnityDoDesSingle<TaskManager>.Get.RefreshTaskView += Refresh;
        UnityDoDesSingle<TaskManager>.Get.RefreshFinishTaskView += Accomplish;
    }

    private void RemoveAction()
    {
        UnityDoDesSingle<TaskManager>.Get.RefreshTaskView -= Refresh;
        UnityDoDesSingle<TaskManager>.Get.RefreshFinishTaskView -= Accomplish;
    }

}
