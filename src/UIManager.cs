/*
 * Scene-wide UI manager that keeps one instance per panel type. On first use, OpenUI<T> loads
 * "UIPrefab/" plus the type name from Resources, places the prefab in a UIRoot layer, calls Init
 * once and then opens it. Opened panels are pushed on a stack so HideStackLastUI can close the
 * most recent one, while HideUI and ClearUI pop a panel only when it is on top. ClearUI calls
 * Clear, and when the panel is on top it also forgets and destroys it, so a later OpenUI builds a
 * new one.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 描述：UI管理器
/// </summary>
public class UIManager : UnityDoDesSingle<UIManager>
{
    public const string UIPrefabPath = "UIPrefab/";

    /// <summary>
    /// Found in Awake; OpenUI needs it to place newly created panels.
    /// </summary>
    private UIRoot uIRoot;

    // 存放生成的ui
    private Dictionary<Type, BaseUI> ExistUI = new Dictionary<Type, BaseUI>();


    // 栈存储opne的ui界面
    private Stack<BaseUI> Stack = new Stack<BaseUI>();

    private void Awake()
    {
        uIRoot = FindObjectOfType<UIRoot>();
    }


    /// <summary>
    /// 显示指定ui 。
    /// </summary>
    /// <param name="data">数据对象</param>
    /// <param name="uILevel">ui层级</param>
    /// <typeparam name="T"></typeparam>
    ///
    public T OpenUI<T>(BaseUIData data = null, UILevel uILevel = UILevel.Default) where T:BaseUI
    {
        Type type = typeof(T);
        if (ExistUI.TryGetValue(type, out BaseUI baseUI))
        {
            OpenUI(baseUI, data);
            return baseUI as T;
        }
        else
        {
            // The prefab name must equal the class name, so TaskPanel loads "UIPrefab/TaskPanel".
            GameObject ui = Resources.Load<GameObject>(UIPrefabPath + type.Name);
            ui = uIRoot.AddUI(ui, uILevel);
            // uILevel is used only here, when the panel is created; reopening an existing panel
            // keeps its first layer.
            T t = ui.GetComponent<BaseUI>() as T;
            t.Init();
            OpenUI(t, data);
            // ExistUI.Add throws on a duplicate key, but the type was checked and found absent
            // above.
            ExistUI.Add(type, t);
            return t;
        }
    }


    /// <summary>
    /// 关闭指定UI
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public void HideUI<T>() where T : BaseUI
    {
        Type type = typeof(T);
        if (ExistUI.TryGetValue(type, out BaseUI baseUI))
        {
            HideUI(baseUI);
        }
        else
        {
            Debug.LogWarning(type.Name + " --- 此UI还未被打开过 ");
        }
    }


    /// <summary>
    /// 清除指定UI
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public void ClearUI<T>() where T : BaseUI
    {
        Type type = typeof(T);
        if (ExistUI.TryGetValue(type, out BaseUI baseUI))
        {
            ClearUI(baseUI);
        }
        else
        {
            Debug.LogWarning(type.Name + " --- 此UI还未被打开过 ");
        }
    }


    /// <summary>
    /// 关闭UI栈的最后一个UI
    /// </summary>
    public void HideStackLastUI()
    {
        if (Stack.Count <= 0) return;
        var ui = Stack.Pop();
        // This calls Hide directly, because the pop has already taken the panel off the stack.
        ui.Hide();
    }


    /// <summary>
    /// 获取指定的Panel，不能用于判断界面是否显示，可以用于修改一些客观参数等
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public T GetPanel<T>() where T : BaseUI
    {
        Type type = typeof(T);
        if (ExistUI.TryGetValue(type, out BaseUI baseUI))
        {
            return baseUI as T;
        }
        else
        {
            Debug.LogWarning(type.Name + " --- 此UI还未被打开过 ");
            // A panel that has never been opened is built by opening and then hiding it, which
            // also runs its Init, Open and Hide.
            var panel = OpenUI<T>();
            HideUI<T>();
            return panel;
        }
    }

    /// <summary>
    /// 打开UI界面。
    /// </summary>
    /// <param name="ui"></param>
    /// <param name="data"></param>
    private void OpenUI(BaseUI ui,BaseUIData data=null)
    {
        ui.Open(data);
        // A panel already on top is not pushed again.
        if (Stack.Count == 0 || Stack.Peek() != ui) Stack.Push(ui);
    }

    /// <summary>
    /// 隐藏UI界面
    /// </summary>
    /// <param name="ui"></param>
    private void HideUI(BaseUI ui)
    {
        ui.Hide();
        // The stack is popped only if this panel is on top; a panel hidden from lower down stays
        // in the stack.
        if (Stack.Count > 0 && Stack.Peek() == ui) Stack.Pop();
    }


    /// <summary>
    /// 关闭UI界面
    /// </summary>
    /// <param name="ui"></param>
    private void ClearUI(BaseUI ui)
    {
        ui.Clear();
        // Panels are matched by GameObject name. A panel that is not on top is cleared but stays
        // in ExistUI and in the scene.
        if (Stack.Count > 0 && Stack.Peek().name == ui.name)
        {
            Stack.Pop();
            ExistUI.Remove(ui.GetType());
            Destroy(ui.gameObject);
        }
    }
}
