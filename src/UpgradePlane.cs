/*
 * One upgrade row. UpdateView writes the level, value and cost text, and RefreshState sets the
 * icon, the cost visibility and the button state for an UpgradeEnum.
 */
using UnityEngine.UI;
using UnityEngine;

public class UpgradePlane : MonoBehaviour
{
    public Text level_text;
    public Text num_text;
    public Text cost_text;
    public Button up_button;
    public Sprite[] sprites;
    public Image icon;
    
    /// <summary>
    /// 更新Ui
    /// </summary>
    /// <param name="l">等级</param>
    /// <param name="n">值</param>
    /// <param name="cost">费用</param>
    public void UpdateView(float l, float n, string cost)
    {
        // Level 3 shows （3级）, and a null cost shows as empty text.
        level_text.text = string.Format("（{0}级）", l);
        num_text.text = string.Format("{0}", n);
        cost_text.text = cost??"" ;
    }

    public void RefreshState(UpgradeEnum upgradeEnum)
    {
        // sprites needs at least three entries: 0 for goldUp, 1 for advUp and 2 for unable. advUp
        // hides the cost but keeps the button usable; unable shows the cost and disables the
        // button.
        switch (upgradeEnum)
        {
            case UpgradeEnum.unable:
                this.icon.sprite = this.sprites[2];
                cost_text.gameObject.SetActive(true);
                up_button.interactable = false;
                break;
            case UpgradeEnum.goldUp:
                this.icon.sprite = this.sprites[0];
                cost_text.gameObject.SetActive(true);
                up_button.interactable = true;
                break;
            case UpgradeEnum.advUp:
                this.icon.sprite = this.sprites[1];
                cost_text.gameObject.SetActive(false);
                up_button.interactable = true;
                break;
            default:
                break;
        }
    }

}
