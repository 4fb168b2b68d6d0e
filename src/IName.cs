/// <summary>
/// Contract for an object that exposes a readable and writable UI name string.
/// </summary>
public interface IName
{
    string UIName { get; set; }
}
