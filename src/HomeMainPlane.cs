/*
 * Main home screen panel. Init records where the upgrade menu, power slider and head rest, wires
 * the start button and the gold label, and binds the child UpgradeMenu. Open tweens those elements
 * to their home layout and opens MenuPanel in the Middle layer. StartGame reverses that layout,
 * hides MenuPanel and starts a run through PlayController. Init must run before Open, because Open
 * reads the recorded positions.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏首页
/// </summary>
public class HomeMainPlane : BaseUI
{
    public Text glod_text;
    public Text hbMoney_text;

    public Button start;

    public Button openMy;

    public Transform upmenu;
    public Transform powerSlider;
    public Transform head;

    UpgradeMenu upgradeMenu;

    public override string UIPrefabName => "MainPlane";

    public override string UIDescribe => "游戏主界面";

    public override void Init()
    {
        base.Init();
        upgradeMenu = GetComponentInChildren<UpgradeMenu>();
        upgradeMenu?.Bind();

        // These positions are captured once, so later tweens can return each element to its
        // original spot in the layout.
        upPoint = upmenu.position;
        powerPoint = powerSlider.position;
        headPoint = head.position;

        start.onClick.AddListener(() => {
            StartGame();
        });

        openMy.onClick.AddListener(() => { Tooltip.ShowTooltip("该功能暂未开放"); });

        // Each gold update that GameDataManager raises writes the new amount straight into
        // glod_text.
        ClassSingle<GameDataManager>.Get.GlodUpdateAction += (n) =>
        {
            glod_text.text = n.ToString();
        };
    }

    public override void Open(BaseUIData data)
    {
        base.Open(data);

        start.gameObject.SetActive(true);

        upmenu.DOMove(upPoint, 0.6f).SetEase(Ease.OutCirc);
        powerSlider.DOMoveY(Screen.height + 400, 0.1f).SetEase(Ease.OutCirc);
        // The slider is parked 400 units above its recorded position, and StartGame tweens it back
        // down to powerPoint.
        powerSlider.position = powerPoint + Vector3.up * 400;
        head.DOMove(headPoint, 0.3f);

        UnityDoDesSingle<UIManager>.Get.OpenUI<MenuPanel>(null, UILevel.Middle);

    }

    Vector3 upPoint;
    Vector3 powerPoint;
    Vector3 headPoint;

    /// <summary>
    /// 开始游戏
    /// 隐藏ui...
    /// </summary>
    public void StartGame()
    {
        // The head moves 400 units up and the upgrade menu moves to y = -400, the reverse of the
        // tweens in Open.
        head.DOMove(headPoint+Vector3.up*400, 0.3f);
        upmenu.DOMoveY(-400, 0.3f).SetEase(Ease.OutCirc);
        powerSlider.DOMove(powerPoint, 0.4f).SetEase(Ease.OutCirc); ;

        UnityDoDesSingle<UIManager>.Get.HideUI<MenuPanel>();

        PlayController.Ins.IsRestPwoerNum = false;
        PlayController.Ins.OneStartGame();

        start.gameObject.SetActive(false);

    }

}
