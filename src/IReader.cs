/// <summary>
/// Write-only string indexer: callers assign a string value under a string key.
/// </summary>
public interface IReader
{
    string this[string key] { set; }
}
