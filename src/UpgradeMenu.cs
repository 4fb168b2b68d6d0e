/*
 * Binds three upgrade rows to GameDataManager. Each row's button calls its upgrade method with
 * false, and each row's UpdateView and RefreshState are subscribed to the matching data events.
 * Bind ends by asking GameDataManager to refresh all three values, so the rows show current data
 * at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeMenu : MonoBehaviour
{
    public UpgradePlane ZhuankuaiPlane;
    public UpgradePlane SpeedPlane;
    public UpgradePlane LXSYPlane;

    /// <summary>
    /// 绑定Model数据
    /// </summary>
    public void Bind()
    {

        // The view actions and button listeners are cleared first, so a repeated Bind does not
        // stack duplicate handlers on them.
        ClassSingle<GameDataManager>.Get.EquipWeaponViewAction = null;
        ClassSingle<GameDataManager>.Get.AddLevelSpeedViewAction = null;
        ClassSingle<GameDataManager>.Get.AddLevelOffLineEarningsViewAction = null;

        ZhuankuaiPlane.up_button.onClick.RemoveAllListeners();
        SpeedPlane.up_button.onClick.RemoveAllListeners();
        LXSYPlane.up_button.onClick.RemoveAllListeners();

        ZhuankuaiPlane.up_button.onClick.AddListener(() => { ClassSingle<GameDataManager>.Get.UpWeapon(false); });
        ClassSingle<GameDataManager>.Get.EquipWeaponViewAction += ZhuankuaiPlane.UpdateView;
        ClassSingle<GameDataManager>.Get.AddWeaponRefreshState += ZhuankuaiPlane.RefreshState;

        SpeedPlane.up_button.onClick.AddListener(() => { ClassSingle<GameDataManager>.Get.UpSpeed(false); });
        ClassSingle<GameDataManager>.Get.AddLevelSpeedViewAction += SpeedPlane.UpdateView;
        ClassSingle<GameDataManager>.Get.AddLevelSpeedRefreshState += SpeedPlane.RefreshState;

        LXSYPlane.up_button.onClick.AddListener(() => { ClassSingle<GameDataManager>.Get.UpOffline(false); });
        ClassSingle<GameDataManager>.Get.AddLevelOffLineEarningsViewAction += LXSYPlane.UpdateView;
        ClassSingle<GameDataManager>.Get.AddLevelOffLineEarningsRefreshState += LXSYPlane.RefreshState;

        // These calls run after the subscriptions above, so any view updates the refreshes push
        // reach the rows.
        ClassSingle<GameDataManager>.Get.RefreshAddLevelOffLineEarnings();
        ClassSingle<GameDataManager>.Get.RefreshAddSpeed();
        ClassSingle<GameDataManager>.Get.RefreshAddWeapon();
    }

}
