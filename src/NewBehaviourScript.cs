/*
 * Forwards four parameterless calls to the UIManager singleton to hide HomeUI, pop the last
 * stacked screen, open HomeUI at Default level with no data, or clear it.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Hide()
    {
        UnityDoDesSingle<UIManager>.Get.HideUI<HomeUI>();
    }

    public void Pop()
    {
        UnityDoDesSingle<UIManager>.Get.HideStackLastUI();
    }
    public void open()
    {
        UnityDoDesSingle<UIManager>.Get.OpenUI<HomeUI>(null,UILevel.Default);
    }
    public void clear()
    {
        UnityDoDesSingle<UIManager>.Get.ClearUI<HomeUI>();
    }
}
