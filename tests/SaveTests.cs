/*
 * Checks offline earnings and what survives a restart. A saved OffTimer 30 minutes in the past
 * opens the earnings panel at 150, and get adds that to gold once. Earnings at grade 2 stop at two
 * hours. Upgrades, level, gold and task progress made before Game.Restart show again after it.
 */
using System;
using Xunit;

public class SaveTests
{
    [Fact]
    public void TimeAwayOpensThePanelAndGetPaysIt()
    {
        Game.Start(m => m.gold = 100, DateTime.Now.AddMinutes(-30));
        Assert.Equal("150", Game.Shown("OffLineEarningsPanel(Clone)/goldText"));
        Game.Do("click threeGet");
        Assert.Equal("该功能暂未开放", Game.Shown("Canvas/Tooltip(Clone)/Text"));
        Game.Do("click get");
        Assert.Null(Game.Shown("OffLineEarningsPanel(Clone)/goldText"));
        Assert.Equal("250", Game.Shown("glod_text"));
        Game.Restart();
        // The panel does not reopen after the restart and gold stays 250, so the payout is made
        // only once.
        Assert.Null(Game.Shown("OffLineEarningsPanel(Clone)/goldText"));
        Assert.Equal("250", Game.Shown("glod_text"));
    }

    [Fact]
    public void EarningsStopAtTwoHours()
    {
        Game.Start(m => m.GetCurrRole().OfflineEarningsGrade = 2, DateTime.Now.AddHours(-5));
        // 150 for 30 minutes at grade 1 and 960 for the capped 120 minutes at grade 2 come to 5
        // and 8 gold a minute.
        Assert.Equal("960", Game.Shown("OffLineEarningsPanel(Clone)/goldText"));
    }

    [Fact]
    public void ProgressSurvivesARestart()
    {
        Game.Start(m => m.gold = 207);
        Game.Do("click ZhuankuaiPlane/up_button", "click SpeedPlane/up_button", "click LXSYPlane/up_button");
        UnityDoDesSingle<TaskManager>.Get.AcceptTask(2);
        ClassSingle<GameDataManager>.Get.AddLevelGrade();
        Game.Restart();
        foreach (var plane in new[] { "ZhuankuaiPlane", "SpeedPlane", "LXSYPlane" })
            Assert.Equal("（2级）", Game.Shown(plane + "/level_text"));
        Assert.Equal("0", Game.Shown("glod_text"));
        Assert.Equal("550", Game.Shown("maxExp_text"));
        Assert.NotNull(Game.Shown("player/hui/2"));
        Assert.Equal(2, Game.Data.LevelGrade);
        var task = Assert.Single(ClassSingle<GameDataManager>.Get.GameTaskModel.principalTask);
        // AcceptTask(2) followed by one AddLevelGrade leaves the single principal task at
        // nowAmount 1 after the restart.
        Assert.Equal(1, task.condition[0].nowAmount);
    }
}
