/*
 * Task list panel. Init subscribes AddTask to TaskManager's accept event and then asks TaskManager
 * to refresh all task views; Clear removes the subscription. AddTask builds a TaskGo row under
 * either the daily or the main parent and gives it the matching lookup.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;

public class TaskPanel : BaseUI
{

    public GameObject taskGo;
    public Transform parent;
    public Transform everyParent;


    public override string UIPrefabName => nameof(TaskPanel);

    public override string UIDescribe => string.Empty;

    public override void Init()
    {
        base.Init();
        // The subscription comes before the refresh, so any accept events raised during the
        // refresh reach AddTask.
        Initialize();
        UnityDoDesSingle<TaskManager>.Get.RefreshAllTaskView();
    }

    public void Initialize()
    {
        UnityDoDesSingle<TaskManager>.Get.AcceptTaskRefreshView += AddTask;
    }

    public override void Clear()
    {
        base.Clear();
        UnityDoDesSingle<TaskManager>.Get.AcceptTaskRefreshView -= AddTask;
    }

    /// <summary>
    /// 添加任务绑定
    /// </summary>
    /// <param name="task"></param>
    /// <param name="isevery"></param>
    public GameObject AddTask(Task task, bool isevery)
    {
        GameObject go;
        if (isevery)
        {
            go = Instantiate(taskGo, everyParent);
            // The order of row setup matters: the lookup delegate is set before InitRefresh, which
            // calls it, and BindAction comes last so that updates reach a row that is already set
            // up.
            go.GetComponent<TaskGo>().GetTaskData = new TaskGo.GetTaskdelegate(ClassSingle<GameDataManager>.Get.GetEverydayTask);
        }
        else
        {
            go = Instantiate(taskGo, parent);
            go.GetComponent<TaskGo>().GetTaskData = new TaskGo.GetTaskdelegate(ClassSingle<GameDataManager>.Get.GetTask);
        }
        go.GetComponent<TaskGo>().InitRefresh(task);
        go.GetComponent<TaskGo>().BindAction();

        return go;
    }

}
