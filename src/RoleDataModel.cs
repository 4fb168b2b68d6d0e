/*
 * Serializable save data for the current role: which role and form it has, how far it is toward
 * the next form, and its weapon, speed and offline-earnings grades. Upgrade costs are derived
 * through GameManager.UpgradeCostFormula. UpGrade advances form progress and reports whether the
 * role upgraded, finished its forms or has no further role to unlock. The small classes below hold
 * weapon, speed, role and cost records.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 升级的成本ID----DATA
/// </summary>
[Serializable]
public class RoleDataModel
{
    /// <summary>
    /// 当前的人物等级
    /// </summary>
    public int roleId = 1;
    /// <summary>
    /// 人物的变异到第几级===result
    /// </summary>
    public int roleGrade = 1;
    /// <summary>
    /// 当前的等级
    /// </summary>
    public int levelGrade = 1;
    /// <summary>
    /// 分段升级
    /// </summary>
    public int roleDisUpgradeSign = 1;
    /// <summary>
    /// 当前装备的武器
    /// </summary>
    public int weaponsId = 1;
    public EquipWeaponProperty EquipWeapon = new EquipWeaponProperty();

    /// <summary>
    /// Next costs price grade + 1: a weapon at grade 2 shows about 598 to reach grade 3.
    /// </summary>
    public int GetNextWeaponUpgradeCost => GameManager.Ins.UpgradeCostFormula(EquipWeapon.grade + 1);

    public int GetCurrWeaponUpgradeCost => GameManager.Ins.UpgradeCostFormula(EquipWeapon.grade);

    public int GetCurrSpeedUpgradeCost => GameManager.Ins.UpgradeCostFormula(speedAttribute.level);

    public int GetNextSpeedUpgradeCost => GameManager.Ins.UpgradeCostFormula(speedAttribute.level + 1);

    public int GetNextOfflineEarningsUpgradeCost => GameManager.Ins.UpgradeCostFormula(OfflineEarningsGrade + 1);

    public int GetCurrOfflineEarningsUpgradeCost => GameManager.Ins.UpgradeCostFormula(OfflineEarningsGrade);

    /// <summary>
    /// 离线收益等级
    /// </summary>
    public int OfflineEarningsGrade = 1;

    /// <summary>
    /// 最下使用的加速器
    /// </summary>
    public Speed speedAttribute = new Speed();

    /// <summary>
    /// 获取资源位置
    /// </summary>
    public string GetCurrRoleName => $"{GetCurrRole.roleName}/{roleGrade}"; 

    /// <summary>
    /// Resolved through GameDataManager's RolesDic on every read, keyed by roleId.
    /// </summary>
    public Role GetCurrRole => ClassSingle<GameDataManager>.Get.RolesDic[roleId];

    /// <summary>
    /// 升级、、、进化、、、进化不能在进化了 什么都不做
    /// </summary>
    public RoleUpgradeType UpGrade(int i=1)
    {
        RoleUpgradeType result = RoleUpgradeType.Not;
        // The progress counter starts at 1, so with upgradeInterval 5 the fourth call raises
        // roleGrade and resets the counter to 1.
        roleDisUpgradeSign ++;
        if (roleDisUpgradeSign == GetCurrRole.upgradeInterval)
        {
           
            roleGrade++;
            roleDisUpgradeSign = 1;
            result = RoleUpgradeType.Upgrade;
            // At roleLevelMax the role is finished: the result is Advance if RolesDic has the role
            // it unlocks, otherwise Max.
            if (roleGrade>= GetCurrRole.roleLevelMax)
            {
                Debug.Log("此人物以锻炼完毕");
                result = RoleUpgradeType.Advance;
                if (!ClassSingle<GameDataManager>.Get.RolesDic.ContainsKey(GetCurrRole.mayUnlockRoleId))
                {
                    result = RoleUpgradeType.Max;
                }
            }
        }
        return result;
    }
}
/// <summary>
/// 角色
/// </summary>
[Serializable]
public class Role
{
    /// <summary>
    /// 人物自己的id
    /// </summary>
    public int id = 1;
    /// <summary>
    /// 人物名字
    /// </summary>
    public string roleName;
    /// <summary>
    /// 最大等级
    /// </summary>
    public int roleLevelMax = 5;
    /// <summary>
    /// 距离几次升一级
    /// </summary>
    public int upgradeInterval = 5;
    /// <summary>
    /// 升级的解锁的人物
    /// </summary>
    public int mayUnlockRoleId = 2;
    /// <summary>
    /// 新充能界面包体
    /// </summary>
    public string newRolePath;
}
[Serializable]
public class EquipWeaponProperty
{
    public int grade = 1;
    /// <summary>
    /// The default weapon has base power 100; equipNum, not grade, feeds the score formula.
    /// </summary>
    public Weapon equipWeapon = new Weapon() { id = 1, Power = 100,GoPath= "dumbbell8_2" };
    public int equipNum = 1;
}
/// <summary>
/// 升级花销模型
/// </summary>
public class UpgradeCostModel
{
    public UpgradeCostModel()
    {
        UpgradeCostDic = new Dictionary<int, UpgradeCost>();
    }
    public Dictionary<int, UpgradeCost> UpgradeCostDic;
    public UpgradeCost GetUpgradeCost(int grade)
    {
        UpgradeCost cost = null;
        // Returns null for a grade with no entry.
        UpgradeCostDic.TryGetValue(grade, out cost);
        return cost;
    }
}

public class UpgradeCost
{
    public int grade =1;
    public int cost = 100;
}

/// <summary>
/// 武器
/// </summary>
[Serializable]
public class Weapon
{
    public int id;
    public string GoPath;
    public int Power;
}
[Serializable]
public class Speed
{
    public int level = 1;
    /// <summary>
    /// level feeds the score formula, and speed is added to the animator speed on hits.
    /// </summary>
    public float speed = 1;
}
[Serializable]
public class ExGroup
{
    public int Level;
    public string Name;
    public int ExNum;
}
