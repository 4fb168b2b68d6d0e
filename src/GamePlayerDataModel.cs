/*
 * Serializable player record: gold, balance, level counters, the isMax flag and a list of role
 * records, with the current role chosen by CurrRoleIndex. A new record starts at level 1 with one
 * default role.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 保存角色数据
/// </summary>
public class GamePlayerDataModel 
{
    
    public int gold;  //金币数量
    public int HBMoney;//红包余额
    public int LevelGrade;//关卡等级
    public int CurrRoleIndex;//当前进行中的角色 role_index 范围 0-2
    public bool isMax;//是否打开盲盒
    public List<RoleDataModel> RoleS;
    public GamePlayerDataModel()
    {
        LevelGrade = 1;
        RoleS = new List<RoleDataModel>()
        {
            new RoleDataModel()
        };
    }

    public RoleDataModel GetCurrRole() 
    {
        // Throws ArgumentOutOfRangeException when CurrRoleIndex is outside the list.
        return RoleS[CurrRoleIndex];
    }
    
    public int GetCurrExGroup()
    {
        return (int)GameManager.Ins.LevelNumValueFormula(GetCurrRole().levelGrade);
    }
    public void AddLevelGrade(int i = 1) 
    {
        LevelGrade += i;
        GetCurrRole().levelGrade++;
    }
}
