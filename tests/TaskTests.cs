/*
 * Drives task acceptance, progress reports and reward claims through the task manager, then checks
 * both the saved task model and what the task panel and menu badge show, including that progress
 * stays between zero and each target.
 */
using UnityEngine;
using Xunit;

public class TaskTests
{
    static TaskManager Tasks => UnityDoDesSingle<TaskManager>.Get;

    /// <summary>
    /// Reads the describe text of the i-th row under parent, so the tests can check row order.
    /// </summary>
    static string Row(int i) => GameObject.Find("parent").transform.GetChild(i).Find("describe").GetComponent<UnityEngine.UI.Text>().text;

    [Fact]
    public void AcceptedTasksProgressAndAreClaimedThroughTheirRow()
    {
        Game.Start();
        Tasks.AcceptTask(2);
        Tasks.AcceptTask(1);
        Tasks.AcceptTask(104, true);
        // Accepting 1 twice and accepting 104 with true still leaves two principal tasks, so the
        // repeat adds nothing and 104 is not among them; its row appears under everyParent.
        Tasks.AcceptTask(1);
        Assert.Equal(2, ClassSingle<GameDataManager>.Get.GameTaskModel.principalTask.Count);
        // No badge is shown before any progress.
        Assert.Null(Game.Shown("taskNumTotip/num"));
        Tasks.RefreshTask(new TaskArgs { sign = "play", amount = 5 });
        // After five plays the badge reads 2, and claiming one reward below drops it to 1.
        Assert.Equal("2", Game.Shown("MenuPanel(Clone)/taskNumTotip/num"));

        UnityDoDesSingle<UIManager>.Get.OpenUI<TaskPanel>();
        Assert.Equal("锻炼5次", Row(0));
        Assert.Equal("锻炼10次", Row(1));
        Assert.Equal("100", Game.Shown("parent/TaskGo(Clone)/award"));
        Assert.Equal("5/5", Game.Shown("parent/TaskGo(Clone)/toState"));
        Assert.Equal("5/5", Game.Shown("parent/TaskGo(Clone)/schedule"));
        Assert.Equal("[button]", Game.Shown("parent/TaskGo(Clone)/getAward"));
        Assert.Equal("今日过5关", Game.Shown("everyParent/TaskGo(Clone)/describe"));

        // Claiming adds the 100 award to gold and moves the claimed row from first place to
        // second.
        Game.Do("click parent/TaskGo(Clone)/getAward");
        Assert.Equal("100", Game.Shown("glod_text"));
        Assert.Equal("1", Game.Shown("MenuPanel(Clone)/taskNumTotip/num"));
        Assert.Equal("锻炼5次", Row(1));
        UnityDoDesSingle<UIManager>.Get.ClearUI<TaskPanel>();
        UnityDoDesSingle<UIManager>.Get.OpenUI<TaskPanel>();
        // After a clear and reopen, no row sits at the scene root and the claimed row keeps second
        // place.
        Assert.Null(GameObject.Find("/TaskGo(Clone)"));
        Assert.Equal("锻炼5次", Row(1));
        // The claimed flag survives a restart, so it is saved.
        Game.Restart();
        Assert.True(ClassSingle<GameDataManager>.Get.GetPrincipalTaskModel(1).IsGet);
    }

    [Fact]
    public void ProgressStaysWithinZeroAndTheTarget()
    {
        Game.Start();
        Tasks.AcceptTask(2);
        var condition = ClassSingle<GameDataManager>.Get.GetPrincipalTaskModel(2).condition[0];
        // A negative amount on an empty counter leaves it at 0, and a report with a different sign
        // does not touch it.
        Tasks.RefreshTask(new TaskArgs { sign = "play", amount = -5 });
        Assert.Equal(0, condition.nowAmount);
        Tasks.RefreshTask(new TaskArgs { sign = "upgrade", amount = 4 });
        Assert.Equal(0, condition.nowAmount);
        Tasks.RefreshTask(new TaskArgs { sign = "play", amount = 4 });
        Assert.Equal(4, condition.nowAmount);
        Assert.False(condition.isFinish);
        // Overshooting clamps at the target of 10 and marks the condition finished; a later
        // negative amount undoes neither.
        Tasks.RefreshTask(new TaskArgs { sign = "play", amount = 20 });
        Assert.Equal(10, condition.nowAmount);
        Assert.True(condition.isFinish);
        Tasks.RefreshTask(new TaskArgs { sign = "play", amount = -3 });
        Assert.Equal(10, condition.nowAmount);
        Assert.True(condition.isFinish);
    }
}
