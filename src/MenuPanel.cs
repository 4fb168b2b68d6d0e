/*
 * Bottom menu bar. Open slides it up to its recorded Y and Hide slides it down to y = -400.
 * Turning on either toggle shows a not-yet-available tooltip, and a badge shows the pending-task
 * count that TaskManager sends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MenuPanel : BaseUI
{
    public Toggle task;
    public Toggle my;
    public GameObject taskNumTotip;
    public override string UIPrefabName => "MenuPanel";

    public override string UIDescribe => "下方菜单栏";

    public override void Init()
    {
        base.Init();

        point = transform.position;

        task.onValueChanged.AddListener((bool b) => { if (b) Tooltip.ShowTooltip("该功能暂未开放"); });

        my.onValueChanged.AddListener((bool b) => { if (b) Tooltip.ShowTooltip("该功能暂未开放"); });

        UnityDoDesSingle<TaskManager>.Get.RefreshTaskTotip += RefreshTaskTotip;
    }

    Vector3 point;

    public override void Open(BaseUIData data = null)
    {
        base.Open(data);
        transform.DOMoveY(point.y, 0.3f).SetEase(Ease.OutCirc);
    }

    /// <summary>
    /// Hiding only tweens the bar to y = -400, rather than calling base.Hide.
    /// </summary>
    public override void Hide()
    {
        transform.DOMoveY(-400, 0.3f).SetEase(Ease.OutCirc);
    }

    /// <summary>
    /// A count above zero shows the badge with that number, so 3 shows "3". Zero or a negative
    /// count hides the badge.
    /// </summary>
    void RefreshTaskTotip(int num)
    {
        if (num > 0)
        {
            taskNumTotip.SetActive(true);
            taskNumTotip.GetComponentInChildren<Text>().text = num.ToString();
        }
        else
        {
            taskNumTotip.SetActive(false);
        }
    }

    public void OpenMyPanel()
    {
        my.isOn = true;
    }

}
