using UnityEngine;

/// <summary>
/// Has no behaviour; its empty Unity callbacks do nothing.
/// </summary>
public class RunGame : MonoBehaviour
{
   
    void Awake()
    {

    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
