using UnityEngine;
/// <summary>
/// 继承mono组件的单例基类
/// </summary>
/// <typeparam name="T"></typeparam>
public class UnityDoDesSingle<T> : MonoBehaviour where T : Component
{
    private static T _ins;
    /// <summary>
    /// Finds a GameObject named after T, or creates one; either survives scene loads.
    /// GetComponent gives null if a found object lacks T.
    /// </summary>
    public static T Get
    {
        get
        {
            if (_ins == null)
            {
                GameObject obj = GameObject.Find(typeof(T).Name);
                if (obj == null)
                {
                    obj = new GameObject();
                    obj.name = typeof(T).Name;
                    _ins = obj.AddComponent<T>();
                }
                else
                {
                    _ins = obj.GetComponent<T>();
                }
                DontDestroyOnLoad(obj);
            }
            return _ins;
        }
    }
}
