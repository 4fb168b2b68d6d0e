using UnityEngine;

public abstract class BaseUI : MonoBehaviour
{
    public abstract string UIPrefabName { get; }

    public abstract string UIDescribe{ get; }
   

    /// <summary>
    /// 初始化
    /// </summary>
    public virtual void Init()
    {
    }

    /// <summary>
    /// 隐藏UI
    /// </summary>
    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示UI
    /// </summary>
    public virtual void Open(BaseUIData data = null)
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 清理方法
    /// </summary>
    public virtual void Clear()
    {

    }
}
