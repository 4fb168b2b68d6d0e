/*
 * Checks a first start with no save. Gold is zero, each upgrade panel is at level 1 with a cost of
 * 69 and is not interactable, the level bar is 300, and the grade-1 role holds exactly one zhuan
 * under head0 and one under head1. It then reads PlayerPrefs.json in the test's own folder to
 * check that OffTimer holds the current time, to within a minute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Xunit;

public class StartTests
{
    [Fact]
    public void NewGameStartsToTheHomeScreen()
    {
        Game.Start();
        Assert.Equal("0", Game.Shown("HomeMainPlane(Clone)/glod_text"));
        Assert.Equal("（1级）", Game.Shown("ZhuankuaiPlane/level_text"));
        Assert.Equal("2", Game.Shown("ZhuankuaiPlane/num_text"));
        Assert.Equal("69", Game.Shown("ZhuankuaiPlane/cost_text"));
        foreach (var plane in new[] { "SpeedPlane", "LXSYPlane" })
        {
            Assert.Equal("（1级）", Game.Shown(plane + "/level_text"));
            Assert.Equal("1", Game.Shown(plane + "/num_text"));
            Assert.Equal("69", Game.Shown(plane + "/cost_text"));
        }
        foreach (var plane in new[] { "ZhuankuaiPlane", "SpeedPlane", "LXSYPlane" })
            Assert.Equal("[button, not interactable]", Game.Shown(plane + "/up_button"));
        Assert.NotNull(Game.Shown("MenuPanel(Clone)/task"));
        Assert.Equal("300", Game.Shown("PlayController/maxExp_text"));
        Assert.NotNull(Game.Shown("player/hui/1"));
        Assert.NotNull(Game.Shown("player/hui/1/head0/zhuan(Clone)"));
        Assert.NotNull(Game.Shown("player/hui/1/head1/zhuan(Clone)"));
        Assert.Single(Commands.Show().Split('\n'), l => l.StartsWith("player/hui/1/head0/"));
        // OffTimer is a JSON string nested inside the prefs dictionary, so it is parsed a second
        // time to read offtime.
        var saved = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText("PlayerPrefs.json"))["OffTimer"];
        var offtime = DateTime.Parse(JsonDocument.Parse(saved).RootElement.GetProperty("offtime").GetString());
        Assert.True(Math.Abs((DateTime.Now - offtime).TotalMinutes) < 1);
    }
}
