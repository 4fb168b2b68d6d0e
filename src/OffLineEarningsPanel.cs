/*
 * Offline earnings popup. Open shows the gold from OffLineEarningsData and hooks up both buttons;
 * the get button adds that gold through GameDataManager and hides the panel.
 */
using UnityEngine.UI;
using UnityEngine;

public class OffLineEarningsData : BaseUIData
{
    public int gold;
}
public class OffLineEarningsPanel : BaseUI
{
    public Button threeGet;
    public Button get;
    public Text goldText;

    public override string UIPrefabName => nameof(OffLineEarningsPanel);

    public override string UIDescribe => string.Empty;

    public override void Open(BaseUIData data = null)
    {
        base.Open(data);

        OffLineEarningsData  uidata= data as OffLineEarningsData;

        goldText.text = uidata.gold.ToString();

        // Listeners are added on each Open and removed in Hide, so one open-and-hide cycle leaves
        // a single handler on each button.
        threeGet.onClick.AddListener(() => { Tooltip.ShowTooltip("该功能暂未开放"); });

        get.onClick.AddListener(() => { ClassSingle<GameDataManager>.Get.AddGlod(uidata.gold);UnityDoDesSingle<UIManager>.Get.HideUI<OffLineEarningsPanel>();  });

    }

    public override void Hide()
    {
        base.Hide();
        threeGet.onClick.RemoveAllListeners();
        get.onClick.RemoveAllListeners();
    }

}
