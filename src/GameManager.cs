/*
 * Central game flow: on start it opens the home panel, initializes game data and the play
 * controller, then pays offline earnings. It also holds the score, gold, offline and upgrade-cost
 * formulas that PlayController and RoleDataModel call through the static Ins. It runs the move to
 * the settlement panel as a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    static GameManager ins;
    public static GameManager Ins;

    public ArticleScope HBMoneyAward = new ArticleScope(500, 700);

    public ArticleScope OnLineMoneyAward = new ArticleScope(500, 700);

    public const int DiamondAward = 80;

    public const int OneHBAward = 7400;

    private void Awake()
    {
        // Set in Awake so other scripts can reach this instance through Ins once the scene's Awake
        // calls have run.
        Ins = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        UnityDoDesSingle<UIManager>.Get.OpenUI<HomeMainPlane>();
        ClassSingle<GameDataManager>.Get.Init();
        // PlayControllerInit reads the current role and exp group through GameDataManager, so it
        // comes after that manager's Init.
        PlayController.Ins.PlayControllerInit();
        OffLineEarnings();
    }
    private void OffLineEarnings()
    {
        double minutes = OffLineTimer.Up();
        Debug.LogWarning(minutes);
        if (minutes > 1)
        {
            UnityDoDesSingle<UIManager>.Get.OpenUI<OffLineEarningsPanel>(new OffLineEarningsData() { gold = OfflineEarningsFormula((int)minutes)});
        }
        // Runs whether or not the panel opened, and only after the minutes have been read.
        OffLineTimer.Off();
    }

    public void GoMain()
    {
        UnityDoDesSingle<UIManager>.Get.OpenUI<HomeMainPlane>();
        UnityDoDesSingle<UIManager>.Get.HideUI<SettlementPanel>();
        PlayController.Ins.Init();
    }
    public IEnumerator GoSettlement(float power,bool iswin=false,float awaitTime=0)
    {
        yield return new WaitForSeconds(awaitTime);
        UnityDoDesSingle<UIManager>.Get.HideUI<HomeMainPlane>();
        // The reward shown is (int)(power * 0.6), so 360 power gives 216.
        UnityDoDesSingle<UIManager>.Get.OpenUI<SettlementPanel>(new SettlementPanelData() { Iswin= iswin,rewarnum=(int)GoldFormula(power)});
    }

    public void UpWeapon()
    {
        ClassSingle<GameDataManager>.Get.AddWeapon(1);
    }
    public void UpSpeed()
    {
        ClassSingle<GameDataManager>.Get.AddLevelSpeed(1);
    }

    public float ScoreComputationalFormula(Rank rank)
    {
        // Any rank other than perfect, including win, takes the 0.7 factor. With the default
        // 100-power weapon, equipNum 1 and speed level 1 the base is 300, so perfect gives 360 and
        // win gives 210.
        float power = rank == Rank.perfect ? 1.2f : 0.7f;
        return ScoreComputationalFormula(ClassSingle<GameDataManager>.Get.GameDataModel.GetCurrRole().EquipWeapon.equipNum, ClassSingle<GameDataManager>.Get.GameDataModel.GetCurrRole().speedAttribute.level)*power;
    }
    /// <summary>
    /// 成绩换算公式
    /// </summary>
    private float ScoreComputationalFormula(int wraponGrade, int speedGrade)
    {
        // Base power plus twice the base power per weapon grade, scaled by 1.0 at speed grade 1
        // and 0.1 more per grade. With power 100, weapon grade 2 and speed grade 3 this is 500 *
        // 1.2 = 600.
        return (ClassSingle<GameDataManager>.Get.GameDataModel.GetCurrRole().EquipWeapon.equipWeapon.Power + wraponGrade * 2 * ClassSingle<GameDataManager>.Get.GameDataModel.GetCurrRole().EquipWeapon.equipWeapon.Power) * (speedGrade * 0.1f + 0.9f);
    }
    public float GoldFormula(float num)
    {
        return num * 0.6f;
    }
    public float LevelNumValueFormula(int grade)
    {
       // Uses one grade for both weapon and speed, still with the current weapon's base power.
       return ScoreComputationalFormula(grade, grade);
    }
    public int OfflineEarningsFormula(int minute)
    {
        // Minutes are capped at 120, and each minute pays 5 at grade 1 plus 3 more per grade. So
        // 200 minutes at grade 3 pays 120 * 11 = 1320.
        minute = minute >= 120 ? 120 : minute;
        return minute * (5 + (ClassSingle<GameDataManager>.Get.GameDataModel.GetCurrRole().OfflineEarningsGrade - 1) * 3);
    }
    public int UpgradeCostFormula(int grade)
    {
       // Read for grades 2 and up (grades start at 1): grade 2 costs 69 and each grade after adds
       // about 529. Grade 1 would give about -460.
       return (int)(((1.15f - 1.15f * (grade - 1) * 1.15f) / (1 - 1.15f))*60);
    }
}
public class HideGo : MonoBehaviour
{
    /// <summary>
    /// Only deactivates the object this component sits on.
    /// </summary>
    public void hideGo()
    {
        gameObject.SetActive(false);
    }
}
