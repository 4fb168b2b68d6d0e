/*
 * Popup announcing a newly unlocked role. Open loads the role's sprite from Resources, and the
 * acknowledge button hides the panel through UIManager.
 */
using UnityEngine;

public class NewRoleData : BaseUIData
{
    public Role role;
}
public class NewRolePanel : BaseUI
{
    public UnityEngine.UI.Button IKnow;
    public UnityEngine.UI.Image roleImage;

    public override string UIPrefabName => "NewRolePanel";

    public override string UIDescribe => "解锁新人物提示页面 有新的减肥顾客";
    public override void Init()
    {
        base.Init();
        IKnow?.onClick.AddListener(() => { UnityDoDesSingle<UIManager>.Get.HideUI<NewRolePanel>(); });
    }
    public override void Open(BaseUIData data = null)
    {
        base.Open(data);
        NewRoleData newRoleData = data as NewRoleData;
        // Open expects a NewRoleData, and the sprite path is "RoleImage/" followed by the role's
        // newRolePath.
        roleImage.sprite = Resources.Load<Sprite>("RoleImage/"+ newRoleData.role.newRolePath);
        roleImage.SetNativeSize();
    }
}
