/*
 * Holds one parent transform per UILevel and instantiates a UI prefab under the chosen one;
 * UIManager uses the object returned.
 */
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// 描述：ui加载层
/// </summary>
public class UIRoot : MonoBehaviour
{
    public Transform Default;
    public Transform Top;
    public Transform Middle;

    public GameObject AddUI(GameObject ui, UILevel uILevel= UILevel.Default)
    {
        GameObject uIObject=null;
        switch (uILevel)
        {
            case UILevel.Default:
                 uIObject = Instantiate(ui,Default);
                break;
            case UILevel.Top:
                uIObject = Instantiate(ui, Top);
                break;
            case UILevel.Middle:
                uIObject = Instantiate(ui, Middle);
                break;
            // A UILevel value outside the three cases instantiates nothing and returns null.
            default:
                break;
        }
        
        return uIObject;
    }

}
