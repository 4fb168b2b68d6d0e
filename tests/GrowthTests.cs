/*
 * Checks role growth through GameDataManager.AddLevelGrade and through a played round. Grades
 * climb to 5, the next call advances to a second role, and the last role's top grade holds across
 * further calls and a restart. An advance earned in a round shows the new-role panel. A third test
 * checks that a heavy weapon stack changes both cameras during a lift. Each test seeds a save
 * through the Game.Start callback, then reads results from the data model or from the strings that
 * show prints.
 */
using UnityEngine;
using Xunit;

public class GrowthTests
{
    [Fact]
    public void GradesRiseThenTheNextRoleComesThenTheTopGradeHolds()
    {
        Game.Start(m =>
        {
            // Grade 4 lets one call reach 5, so the second call advances instead of upgrading.
            m.GetCurrRole().roleGrade = 4;
            // Speed level 3 shows on the panel after the upgrade, and the display falls back to
            // level 1 once the second role is current.
            m.GetCurrRole().speedAttribute.level = 3;
        });
        var data = ClassSingle<GameDataManager>.Get;
        Assert.Equal(RoleUpgradeType.Upgrade, data.AddLevelGrade());
        Assert.Equal(5, Game.Data.GetCurrRole().roleGrade);
        Assert.Equal("RGBA(0.000, 0.000, 0.000, 1.000)", Game.Shown("player/hui/4"));
        Assert.Equal("（3级）", Game.Shown("SpeedPlane/level_text"));

        Assert.Equal(RoleUpgradeType.Advance, data.AddLevelGrade());
        Assert.Equal(2, Game.Data.RoleS.Count);
        Assert.Equal(2, Game.Data.GetCurrRole().roleId);
        Assert.Equal("（1级）", Game.Shown("SpeedPlane/level_text"));

        // The second role climbs from grade 1 to 5 in four calls. After that, isMax is set and
        // every later call returns Not, with the grade held at 5.
        for (int grade = 2; grade <= 5; grade++)
        {
            Assert.Equal(RoleUpgradeType.Upgrade, data.AddLevelGrade());
            Assert.Equal(grade, Game.Data.GetCurrRole().roleGrade);
        }
        Assert.Equal(RoleUpgradeType.Not, data.AddLevelGrade());
        Assert.True(Game.Data.isMax);
        Assert.Equal(5, Game.Data.GetCurrRole().roleGrade);
        Assert.Equal(RoleUpgradeType.Not, data.AddLevelGrade());
        Assert.Equal(5, Game.Data.GetCurrRole().roleGrade);
        Game.Restart();
        Assert.Equal(2, Game.Data.RoleS.Count);
        Assert.NotNull(Game.Shown("player/huang/5"));
    }

    [Fact]
    public void AdvanceInARoundShowsTheNewRole()
    {
        // Grade 5 makes the level-up won in this round an advance, so the new-role panel follows
        // the three lifts.
        Game.Start(m => m.GetCurrRole().roleGrade = 5);
        Game.Do("click start");
        for (int i = 0; i < 3; i++) Game.Lift();
        Game.Do("wait 3");
        Assert.Equal("RoleImage/2", Game.Shown("NewRolePanel(Clone)/roleImage"));
        var image = (RectTransform)GameObject.Find("NewRolePanel(Clone)/roleImage").transform;
        Assert.Equal(420, image.sizeDelta.x);
        Assert.Equal(640, image.sizeDelta.y);
        Assert.Equal("win", Game.Shown("SettlementPanel(Clone)/headimage"));
        Assert.Equal("RGBA(1.000, 1.000, 1.000, 1.000)", Game.Shown("player/huang/1"));
        Assert.Null(Game.Shown("player/hui/5"));
        Assert.NotNull(GameObject.Find("player/caidai"));
        Game.Do("click IKnow");
        Assert.Null(Game.Shown("NewRolePanel(Clone)/roleImage"));
        Game.Do("click next");
        Assert.Equal("（1级）", Game.Shown("ZhuankuaiPlane/level_text"));
        Assert.Equal("300", Game.Shown("maxExp_text"));
    }

    [Fact]
    public void HeavyStackZoomsTheCamerasOutForALift()
    {
        Game.Start(m => m.GetCurrRole().EquipWeapon.grade = 20);
        Game.Do("click start", "wait 0.3", "click PlayController", "wait 1");
        // With weapon grade 20, both cameras show the same widened size and lowered y one second
        // into the lift. Four seconds later, both read 18 and -11.6.
        Assert.Equal("size 21.5, y -10.6", Game.Shown("playerCamera"));
        Assert.Equal("size 21.5, y -10.6", Game.Shown("bgCamera"));
        Game.Do("wait 4");
        Assert.Equal("size 18, y -11.6", Game.Shown("playerCamera"));
        Assert.Equal("size 18, y -11.6", Game.Shown("bgCamera"));
    }
}
