/// <summary>
/// 单例类 没有使用gameobject组件的基类
/// </summary>
public class ClassSingle<T> where T : new()
{
    private static T _ins;
    /// <summary>
    /// Builds the instance with the parameterless constructor on first read and returns that same
    /// instance on later reads.
    /// </summary>
    public static T Get
    {
        get
        {
            if (_ins == null)
            {
                _ins = new T();
            }
            return _ins;
        }
    }
}
