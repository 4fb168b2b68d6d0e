/// <summary>
/// 评级
/// </summary>
public enum Rank
{
    /// <summary>
    /// Result rating of a round, ordered from worst to best.
    /// </summary>
    lose,
    win,
    perfect
}

/// <summary>
/// 人物升级类型
/// </summary>
public enum RoleUpgradeType
{
    Not,
    Upgrade,
    Advance,
    Max
}

/// <summary>
/// ui层级
/// </summary>
public enum UILevel
{
    /// <summary>
    /// Chooses which UIRoot parent a panel is created under.
    /// </summary>
    Default,
    Top,
    Middle
}

/// <summary>
/// 升级状态
/// </summary>
public enum UpgradeEnum
{
    /// <summary>
    /// unable disables the button, goldUp pays with gold, advUp pays by watching an ad.
    /// </summary>
    unable,
    goldUp,
    advUp
}
