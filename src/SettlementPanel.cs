using UnityEngine;
using UnityEngine.UI;

public class SettlementPanel : BaseUI
{
    public Sprite[] winloseSprite;//0赢 1输
    public Button three;
    public Button next;
    public Image headimage;
    public Text rewardNum_text;
    public override string UIPrefabName
    {
        get
        {
            return "SettlementPanel";
        }
    }


    public override string UIDescribe
    {
        get
        {
            return "结算页面";
        }
    }


    public override void Init()
    {
        base.Init();
    }

    public override void Open(BaseUIData data = null)
    {
        base.Open(data);
        // Iswin chooses index 0 or 1 of winloseSprite for the header, and rewarnum is both shown
        // in the label and granted as gold.
        SettlementPanelData mdata = data as SettlementPanelData;
        if (mdata.Iswin)
        {
            headimage.sprite = winloseSprite[0];
        }
        else
        {
            headimage.sprite = winloseSprite[1];
        }
        // Clearing listeners first keeps a reopened panel from stacking handlers; otherwise one
        // click on next would grant the reward once per earlier Open.
        three.onClick.RemoveAllListeners();
        next.onClick.RemoveAllListeners();
        three.onClick.AddListener(delegate
        {
            Tooltip.ShowTooltip("该功能暂未开放");
        });
        next.onClick.AddListener(delegate
        {
            // Gold is granted only on this click, after GoMain, using the amount captured from
            // this Open's data.
            GameManager.Ins.GoMain();
            ClassSingle<GameDataManager>.Get.AddGlod(mdata.rewarnum);
        });
        rewardNum_text.text = mdata.rewarnum.ToString();
    }
}
