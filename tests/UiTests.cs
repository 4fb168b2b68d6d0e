/*
 * Exercises the panel lifecycle of the UI manager, the timed tooltip, several message-driven hooks
 * with the power gauge, and the tap that throws the ball, by sending clicks, messages and waits
 * through Game.Do and checking the scene afterwards.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UiTests
{
    static GameObject HomeUI => GameObject.Find("Default/HomeUI(Clone)");

    [Fact]
    public void PanelsOpenOnceAreReusedPoppedAndMadeAgainAfterAClear()
    {
        Game.Start();
        Game.Do("send NewBehaviourScript open");
        var first = HomeUI;
        Assert.NotNull(first);
        // GameObject.Find returns only active objects, so Hide and Pop deactivate the panel;
        // reopening hands back the same instance.
        Game.Do("send NewBehaviourScript Hide");
        Assert.Null(HomeUI);
        Game.Do("send NewBehaviourScript open");
        Assert.Same(first, HomeUI);
        Game.Do("send NewBehaviourScript Pop");
        Assert.Null(HomeUI);
        // Clear destroys the cached panel, which Unity's overloaded == then reports as null, and
        // the next open builds exactly one new copy.
        Game.Do("send NewBehaviourScript open", "send NewBehaviourScript clear");
        Assert.True(first == null);
        Game.Do("send NewBehaviourScript open");
        Assert.NotNull(HomeUI);
        Assert.NotSame(first, HomeUI);
        Assert.Single(GameObject.Find("Default").transform.Cast<Transform>(), t => t.name == "HomeUI(Clone)");

        // GetPanel returns the panel without showing it and gives the same instance on repeat
        // calls.
        var panel = UnityDoDesSingle<UIManager>.Get.GetPanel<MyPanel>();
        Assert.NotNull(panel);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Same(panel, UnityDoDesSingle<UIManager>.Get.GetPanel<MyPanel>());
    }

    [Fact]
    public void TooltipRisesFadesAndGoes()
    {
        Game.Start();
        Game.Do("click openMy");
        var tip = GameObject.Find("Canvas/Tooltip(Clone)");
        Assert.Equal("该功能暂未开放", Game.Shown("Canvas/Tooltip(Clone)/Text"));
        // Timeline from the click: the tip holds still for 1 s, has risen 100 by 1.5 s while still
        // opaque, is near half alpha at 1.76 s and is gone by 2.02 s.
        float y = tip.transform.position.y;
        Game.Do("wait 1");
        Assert.Equal(y, tip.transform.position.y);
        Game.Do("wait 0.5");
        Assert.Equal(y + 100, tip.transform.position.y, 3);
        Assert.Equal(1, tip.GetComponent<CanvasGroup>().alpha);
        Game.Do("wait 0.26");
        Assert.InRange(tip.GetComponent<CanvasGroup>().alpha, 0.4f, 0.6f);
        Game.Do("wait 0.26");
        Assert.True(tip == null);

        // Both the task button and the OpenMyPanel message raise the same notice, so two tooltip
        // lines appear in Commands.Show.
        Game.Do("click task", "send MenuPanel(Clone) OpenMyPanel");
        Assert.Equal(2, Commands.Show().Split('\n').Count(l => l.StartsWith("Canvas/Tooltip(Clone)/Text: 该功能暂未开放")));
    }

    [Fact]
    public void NamedHooksAndTheGauge()
    {
        Game.Start();
        // Each upgrade brings its level to 2, and together they leave gold at 0.
        Game.Do("send GameManager UpWeapon", "send GameManager UpSpeed");
        Assert.Equal(2, Game.Data.GetCurrRole().EquipWeapon.grade);
        Assert.Equal(2, Game.Data.GetCurrRole().speedAttribute.level);
        Assert.Equal(0, Game.Data.gold);
        // The slider shows current over maximum power, here 1 of 300.
        Game.Do("send PlayController SetMaxPower 300");
        Assert.Equal("1/300", Game.Shown("PlayController/powerSlider"));
        Assert.Equal("300", Game.Shown("powerSlider/maxPower_text"));
        GameObject.Find("player").transform.Find("caidai").gameObject.SetActive(true);
        // hideGo deactivates its own object, so player/caidai can no longer be found.
        Game.Do("send caidai hideGo");
        Assert.Null(GameObject.Find("player/caidai"));

        var power = PlayController.Ins.powerSlider;
        power.maxPower = 200;
        // Three spans on a maximum of 200; the wait lets the gauge build its segments, which gives
        // one blue and two green.
        power.SetArticlePower(new ArticleScope(100, 120), new ArticleScope(0, 50), new ArticleScope(150, 200));
        Game.Do("wait 1.1");
        var blue = Assert.Single(power.blueParant.Cast<Transform>());
        // The expected fills equal a third of a span's share of maxPower: 20/200/3 ≈ 0.0333 for
        // the 20-wide span and 50/200/3 ≈ 0.0833 for a 50-wide one.
        Assert.Equal(0.0333f, blue.GetChild(0).GetComponent<UnityEngine.UI.Image>().fillAmount, 4);
        Assert.Equal(0, blue.rotation.eulerAngles.z, 3);
        var green = power.greenParant.Cast<Transform>().ToArray();
        Assert.Equal(2, green.Length);
        Assert.Equal(0.08325f, green[1].GetChild(0).GetComponent<UnityEngine.UI.Image>().fillAmount, 4);
        Assert.Equal(90, green[0].rotation.eulerAngles.z, 3);
        Assert.Equal(-45, green[1].rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void ATapThrowsTheBall()
    {
        Game.Start();
        // A click with no target and a short wait are enough to throw the ball, after which qiu
        // shows (2.00, 7.00).
        Game.Do("click", "wait 0.02");
        Assert.Equal("(2.00, 7.00)", Game.Shown("qiu"));
        // Zeroing the velocity first means the second reading comes from a new throw, showing that
        // a click on my throws the ball as well.
        GameObject.Find("qiu").GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Game.Do("click my", "wait 0.02");
        Assert.Equal("(2.00, 7.00)", Game.Shown("qiu"));
    }
}
