/*
 * A BaseUI screen using the "HomeUI" prefab that runs the base behavior at each lifecycle step,
 * then logs a message.
 */
using UnityEngine;

public class HomeUI : BaseUI
{
    public override string UIPrefabName { get=>"HomeUI"; }
    public override string UIDescribe { get=>""; }

    public override void Init()
    {
        base.Init();
        Debug.Log("UI初始化了额 ");
    }

    public override void Clear()
    {
        base.Clear();
        Debug.Log("被删除");
    }

    public override void Hide()
    {
        base.Hide();
        Debug.Log("被关闭");
    }

    public override void Open(BaseUIData data)
    {
        base.Open(data);
        Debug.Log("被打开");
    }
}
