using UnityEngine;

/// <summary>
/// Empty component kept as a scene or prefab marker.
/// </summary>
public class TaskView : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }
}
