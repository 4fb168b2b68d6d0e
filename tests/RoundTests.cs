/*
 * Plays rounds through the command interface. Start moves the menu away, the power gauge sweeps
 * between 0 and 200, each Lift stops it and collects experience, and after three lifts a
 * settlement panel shows win or lose depending on whether experience reached the level bar. The
 * tests also check the perfect-stop effect and its larger gain, and that each upgrade button takes
 * gold and refuses once gold runs short.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests
{
    [Fact]
    public void WinningRoundLevelsUpSettlesAndPaysOnNext()
    {
        Game.Start();
        Game.Do("click start");
        Game.Lift();
        // One normal lift at level 1 gains 210 experience and lights only the first schedule
        // marker.
        Assert.Equal("210", Game.Shown("gainExp_text"));
        Assert.Equal("on", Game.Shown("Schedule1"));
        Assert.Equal("off", Game.Shown("Schedule2"));
        Game.Lift();
        Game.Lift();
        Assert.Equal("RGBA(0.000, 0.000, 0.000, 1.000)", Game.Shown("player/hui/1"));
        // After 3.5 more seconds the grade marker and the caidai object appear, and the settlement
        // panel follows 2 seconds later.
        Game.Do("wait 3.5");
        Assert.Equal("RGBA(1.000, 1.000, 1.000, 1.000)", Game.Shown("player/hui/2"));
        Assert.NotNull(GameObject.Find("player/caidai"));
        Assert.Null(Game.Shown("SettlementPanel(Clone)/headimage"));
        Game.Do("wait 2");
        Assert.Equal("win", Game.Shown("SettlementPanel(Clone)/headimage"));
        // The reward is 378 whether the round is won or lost, as the lost round below also shows.
        Assert.Equal("378", Game.Shown("SettlementPanel(Clone)/rewardNum_text"));
        Assert.Equal(2, Game.Data.GetCurrRole().levelGrade);
        Game.Do("click three");
        Assert.Equal("该功能暂未开放", Game.Shown("Canvas/Tooltip(Clone)/Text"));
        Game.Do("click next");
        Assert.Null(Game.Shown("SettlementPanel(Clone)/headimage"));
        // Next pays the 378 reward into a gold balance that started at 0. The bar resets to 0
        // against the level-2 target of 550.
        Assert.Equal("378", Game.Shown("glod_text"));
        Assert.Equal("[button]", Game.Shown("HomeMainPlane(Clone)/start"));
        Assert.Equal("0/550", Game.Shown("PlayController/LevelSlider"));
        Assert.Equal("[button]", Game.Shown("SpeedPlane/up_button"));
    }

    [Fact]
    public void ShortOfTheBarTheRoundIsLostAndTheLevelStays()
    {
        // Level 3 has a bar of 840, which three lifts do not reach, so the round is lost and
        // levelGrade stays 3.
        Game.Start(m => m.GetCurrRole().levelGrade = 3);
        Assert.Equal("840", Game.Shown("maxExp_text"));
        Game.Do("click start");
        Game.Lift();
        Game.Lift();
        Game.Lift();
        Game.Do("wait 2");
        Assert.Equal("lose", Game.Shown("SettlementPanel(Clone)/headimage"));
        Assert.Equal("378", Game.Shown("SettlementPanel(Clone)/rewardNum_text"));
        Assert.Equal(3, Game.Data.GetCurrRole().levelGrade);
        Assert.NotNull(Game.Shown("player/hui/1"));
    }

    [Fact]
    public void StartHidesTheMenuAndTheGaugeTurnsAtBothEnds()
    {
        Game.Start();
        var menu = GameObject.Find("MenuPanel(Clone)").transform;
        Game.Do("click start", "wait 0.3");
        // Within 0.3 seconds of the click, the menu has moved to y -400.
        Assert.Equal(-400, menu.position.y, 3);
        var gauge = PlayController.Ins.powerSlider.GetComponent<Slider>();
        var seen = new List<float>();
        // The gauge is sampled on 200 single steps. It must hit exactly 200 and then fall, and
        // later hit exactly 0 and then rise, so the sweep stops at each end of the slider's range
        // and turns back.
        for (int i = 0; i < 200; i++)
        {
            Host.Step();
            seen.Add(gauge.value);
        }
        int top = seen.IndexOf(200), bottom = seen.IndexOf(0);
        Assert.True(top > 0 && seen[top + 1] < 200);
        Assert.True(bottom > top && seen[bottom + 1] > 0);
    }

    [Fact]
    public void StopInTheRedZoneIsPerfect()
    {
        Game.Start();
        // At 0.8 seconds the gauge sits between 91 and 109, the red zone. The shown value has the
        // form value/max.
        Game.Do("click start", "wait 0.8");
        Assert.InRange(float.Parse(Game.Shown("PlayController/powerSlider").Split('/')[0]), 91, 109);
        Game.Do("click PlayController", "wait 4.2");
        Assert.NotNull(GameObject.Find("player/wanmeitexiao"));
        // At 4.2 seconds the perfect effect is showing but the gain has not reached 360. Two
        // seconds later the gain reads 360, against 210 for a normal lift, and the effect is gone.
        Assert.NotEqual("360", Game.Shown("gainExp_text"));
        Game.Do("wait 2");
        Assert.Equal("360", Game.Shown("gainExp_text"));
        Assert.Null(GameObject.Find("player/wanmeitexiao"));
    }

    [Fact]
    public void UpgradesArePaidAndRefusedWhenGoldIsShort()
    {
        // Gold of 207 is three times the level-1 cost of 69, so the weapon, speed and offline
        // upgrades take it down to 138, 69 and then 0.
        Game.Start(m => m.gold = 207);
        Game.Do("click ZhuankuaiPlane/up_button");
        Assert.Equal("138", Game.Shown("glod_text"));
        Assert.Equal("（2级）", Game.Shown("ZhuankuaiPlane/level_text"));
        Assert.Equal("4", Game.Shown("ZhuankuaiPlane/num_text"));
        Assert.Equal("598", Game.Shown("ZhuankuaiPlane/cost_text"));
        var head = GameObject.Find("player/hui/1/head0").transform;
        Assert.Equal(2, head.childCount);
        Assert.Equal(0.68f, head.GetChild(1).localPosition.y, 3);
        Assert.Equal(2, GameObject.Find("player/hui/1/head1").transform.childCount);

        Game.Do("click SpeedPlane/up_button");
        Assert.Equal(2, Game.Data.GetCurrRole().speedAttribute.level);
        Assert.Equal(2, Game.Data.GetCurrRole().speedAttribute.speed);
        Assert.Equal("（2级）", Game.Shown("SpeedPlane/level_text"));
        Assert.Equal("2", Game.Shown("SpeedPlane/num_text"));
        Assert.Equal("69", Game.Shown("glod_text"));
        Game.Do("click LXSYPlane/up_button");
        Assert.Equal(2, Game.Data.GetCurrRole().OfflineEarningsGrade);
        Assert.Equal("598", Game.Shown("LXSYPlane/cost_text"));
        Assert.Equal("0", Game.Shown("glod_text"));

        // With gold at 0, the button refuses the click. Even after RefreshState makes it look
        // clickable, the direct Up calls passing false leave every grade and the gold unchanged.
        Assert.Equal("SpeedPlane/up_button not interactable\n", Game.Do("click SpeedPlane/up_button"));
        GameObject.Find("SpeedPlane").GetComponent<UpgradePlane>().RefreshState(UpgradeEnum.advUp);
        Assert.Equal("[button]", Game.Shown("SpeedPlane/up_button"));
        ClassSingle<GameDataManager>.Get.UpWeapon(false);
        ClassSingle<GameDataManager>.Get.UpSpeed(false);
        ClassSingle<GameDataManager>.Get.UpOffline(false);
        Assert.Equal(2, Game.Data.GetCurrRole().EquipWeapon.grade);
        Assert.Equal(2, Game.Data.GetCurrRole().speedAttribute.level);
        Assert.Equal(2, Game.Data.GetCurrRole().OfflineEarningsGrade);
        Assert.Equal(0, Game.Data.gold);
    }
}
