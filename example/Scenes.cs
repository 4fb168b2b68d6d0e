// The host's scenes and Resources, in place of Unity's scene and prefab files (DESIGN.md):
// each field that holds a part gets an object of its own, named after the field.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Registers the Resources and the scenes, and builds the first scene.</summary>
    public static void Boot()
    {
        // LoadScene looks builders up in this table, so every scene must be registered here before
        // it is loaded by name.
        Host.Scenes["first"] = BuildFirst;
        Host.Scenes["main"] = BuildMain;
        // Resources.Add takes each prefab out of the scene's roots, so LoadScene, which destroys
        // the roots, leaves the prefabs registered here in place.
        AddResources();
        Host.LoadScene("first");
    }

    static GameObject Go(string name, Transform parent, bool rect = false)
    {
        // With rect set, the object is built with a RectTransform; otherwise it gets the plain
        // Transform.
        var go = new GameObject(name, rect ? new[] { typeof(RectTransform) } : new Type[0]);
        // A null parent leaves the object at the top of the hierarchy; passing false keeps its
        // local position, rotation and scale rather than its world ones.
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// Each component gets an object of its own, named after the field it fills, so Show and the
    /// send command can find it by that name.
    /// </summary>
    static T Add<T>(string name, Transform parent) where T : Component => Go(name, parent).AddComponent<T>();

    static Text Text(string name, Transform parent, string text = "")
    {
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    static GameObject Hidden(string name, Transform parent)
    {
        var go = Go(name, parent);
        // Host.Step runs only the scripts of objects active in the hierarchy, so scripts on a
        // hidden object and on its children get no Start or Update until it is turned on.
        go.SetActive(false);
        return go;
    }

    static Sprite Art(string name) => new Sprite(name, 100, 100);

    static T Prefab<T>(string path) where T : Component
    {
        // The object takes the last segment of the path: "UIPrefab/HomeMainPlane" gives
        // HomeMainPlane, and a path with no slash, such as "Tooltip", is used whole because
        // LastIndexOf returns -1.
        var go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        Resources.Add(path, go);
        return go.AddComponent<T>();
    }

    static void BuildFirst()
    {
        var loader = Go("AsyncLoadScene", null).AddComponent<AsyncLoadScene>();
        // The slider hangs under the loader and is set on its field while the scene is built,
        // before any frame runs, so the loader's Start already sees it.
        loader.progressValue = Add<Slider>("progressValue", loader.transform);
    }

    static void BuildMain()
    {
        Go("GameManager", null).AddComponent<GameManager>();
        var canvas = Go("Canvas", null, true);
        canvas.AddComponent<CanvasScaler>();
        var root = Add<UIRoot>("UIRoot", canvas.transform);
        // UIRoot's three layers are children of the root, built with RectTransforms like the
        // canvas.
        root.Default = Go("Default", root.transform, true).transform;
        root.Top = Go("Top", root.transform, true).transform;
        root.Middle = Go("Middle", root.transform, true).transform;

        var player = Go("player", null);
        // Each role gets five hidden grade objects named "1" to "5", such as player/huang/2, each
        // with its own animator, renderer and a weapon switcher holding two head objects.
        foreach (var role in new[] { "hui", "huang" })
        {
            var r = Go(role, player.transform);
            for (int grade = 1; grade <= 5; grade++)
            {
                var g = Hidden(grade.ToString(), r.transform);
                g.AddComponent<Animator>();
                g.AddComponent<SpriteRenderer>();
                g.AddComponent<PlayerSwitchWeapons>().head = new[] { Go("head0", g.transform), Go("head1", g.transform) };
            }
        }
        Hidden("wanmeitexiao", player.transform);
        // Both effects start hidden; only caidai carries HideGo.
        Hidden("caidai", player.transform).AddComponent<HideGo>();

        foreach (var name in new[] { "playerCamera", "bgCamera" })
        {
            var camera = Add<Camera>(name, null);
            // Both cameras start alike: orthographic size 18, at y = -11.6 and z = -10.
            camera.orthographicSize = 18;
            camera.transform.position = new Vector3(0, -11.6f, -10);
        }
        Go("NewBehaviourScript", null).AddComponent<NewBehaviourScript>();
        var ball = Go("qiu", null);
        // The ball's Rigidbody2D is what Show prints as its velocity.
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<qiu>();
    }

    static void AddResources()
    {
        var home = Prefab<HomeMainPlane>("UIPrefab/HomeMainPlane");
        var t = home.transform;
        home.glod_text = Text("glod_text", t, "0");
        home.hbMoney_text = Text("hbMoney_text", t, "0");
        home.start = Add<Button>("start", t);
        home.openMy = Add<Button>("openMy", t);
        home.head = Go("head", t).transform;
        var menu = Add<UpgradeMenu>("UpgradeMenu", t);
        // upmenu holds the transform of the UpgradeMenu child, whose three upgrade planes are
        // built by Plane.
        home.upmenu = menu.transform;
        menu.ZhuankuaiPlane = Plane("ZhuankuaiPlane", menu.transform);
        menu.SpeedPlane = Plane("SpeedPlane", menu.transform);
        menu.LXSYPlane = Plane("LXSYPlane", menu.transform);
        // The gauge returned by Play sits two levels down, at PlayController/powerSlider;
        // HomeMainPlane gets its transform, while PlayController gets its RandArticlePower.
        home.powerSlider = Play(t);

        var menuPanel = Prefab<MenuPanel>("UIPrefab/MenuPanel");
        menuPanel.task = Add<Toggle>("task", menuPanel.transform);
        menuPanel.my = Add<Toggle>("my", menuPanel.transform);
        menuPanel.taskNumTotip = Hidden("taskNumTotip", menuPanel.transform);
        // The count text is reached only through the hidden tip's children, because no field holds
        // it.
        Text("num", menuPanel.taskNumTotip.transform, "0");

        var settlement = Prefab<SettlementPanel>("UIPrefab/SettlementPanel");
        settlement.winloseSprite = new[] { Art("win"), Art("lose") };
        settlement.three = Add<Button>("three", settlement.transform);
        settlement.next = Add<Button>("next", settlement.transform);
        settlement.headimage = Add<Image>("headimage", settlement.transform);
        settlement.rewardNum_text = Text("rewardNum_text", settlement.transform);

        var offline = Prefab<OffLineEarningsPanel>("UIPrefab/OffLineEarningsPanel");
        offline.threeGet = Add<Button>("threeGet", offline.transform);
        offline.get = Add<Button>("get", offline.transform);
        offline.goldText = Text("goldText", offline.transform);

        var newRole = Prefab<NewRolePanel>("UIPrefab/NewRolePanel");
        newRole.IKnow = Add<Button>("IKnow", newRole.transform);
        newRole.roleImage = Go("roleImage", newRole.transform, true).AddComponent<Image>();

        var row = Prefab<TaskGo>("UIPrefab/TaskGo");
        row.getAwardButSprite = new[] { Art("unfinished"), Art("finished"), Art("claimed") };
        row.describe = Text("describe", row.transform);
        row.award = Text("award", row.transform);
        row.toState = Text("toState", row.transform);
        row.getAward = Add<Button>("getAward", row.transform);
        row.schedule = Add<Slider>("schedule", row.transform);
        var tasks = Prefab<TaskPanel>("UIPrefab/TaskPanel");
        // The registered TaskGo prefab is also handed to TaskPanel as its taskGo, so both refer to
        // one object.
        tasks.taskGo = row.gameObject;
        tasks.parent = Go("parent", tasks.transform).transform;
        tasks.everyParent = Go("everyParent", tasks.transform).transform;

        // MyPanel and HomeUI need no fields filled; HomeUI only gets a title text.
        Prefab<MyPanel>("UIPrefab/MyPanel");
        Text("title", Prefab<HomeUI>("UIPrefab/HomeUI").transform, "HomeUI");
        Prefab<SpriteRenderer>("Weapon/zhuan");
        Text("Text", Prefab<CanvasGroup>("Tooltip").transform);
        // The role images are registered as sprites, not objects, so Resources.Add leaves the
        // scene's roots alone for them.
        Resources.Add("RoleImage/1", new Sprite("RoleImage/1", 400, 600));
        Resources.Add("RoleImage/2", new Sprite("RoleImage/2", 420, 640));
    }

    static UpgradePlane Plane(string name, Transform parent)
    {
        var plane = Add<UpgradePlane>(name, parent);
        plane.level_text = Text("level_text", plane.transform);
        plane.num_text = Text("num_text", plane.transform);
        plane.cost_text = Text("cost_text", plane.transform);
        plane.up_button = Add<Button>("up_button", plane.transform);
        plane.icon = Add<Image>("icon", plane.transform);
        // Each plane gets its own three placeholder sprites, in the order gold, adv, unable.
        plane.sprites = new[] { Art("gold"), Art("adv"), Art("unable") };
        return plane;
    }

    /// <summary>PlayController, its tap area and the gauge; returns the gauge for HomeMainPlane.</summary>
    static Transform Play(Transform parent)
    {
        var go = Go("PlayController", parent);
        go.AddComponent<Button>();
        var play = go.AddComponent<PlayController>();
        var t = go.transform;
        play.gainExp_text = Text("gainExp_text", t, "0");
        play.maxExp_text = Text("maxExp_text", t, "0");
        play.currPowerNum_text = Text("currPowerNum_text", t, "0");
        play.ScheduleIdentification = new[] { Add<Toggle>("Schedule1", t), Add<Toggle>("Schedule2", t), Add<Toggle>("Schedule3", t) };
        play.LevelSlider = Add<Slider>("LevelSlider", t);
        play.fakeSlider = Add<Slider>("fakeSlider", t);
        play.Win_Ani = Hidden("Win_Ani", t);

        var gauge = Go("powerSlider", t, true);
        gauge.AddComponent<Slider>();
        // The gauge object carries both a Slider and RandArticlePower; the settings are fixed
        // here: speed 0.01, with angles running from 90 to -90.
        var power = gauge.AddComponent<RandArticlePower>();
        var g = gauge.transform;
        power.speed = 0.01f;
        power.minAngle = 90;
        power.maxAngle = -90;
        power.text = Text("text", g);
        power.maxPower_text = Text("maxPower_text", g);
        power.zhizhen = Go("zhizhen", g).transform;
        power.greengo = Strip("greengo", g);
        power.bluego = Strip("bluego", g);
        // These casts rely on rect: true, which makes the object's transform a RectTransform.
        power.greenParant = (RectTransform)Go("greenParant", g, true).transform;
        power.blueParant = (RectTransform)Go("blueParant", g, true).transform;
        play.powerSlider = power;
        return g;
    }

    /// <summary>
    /// A strip is a RectTransform with one Image child; greengo and bluego are built alike.
    /// </summary>
    static RectTransform Strip(string name, Transform parent)
    {
        var strip = Go(name, parent, true);
        Go("Image", strip.transform, true).AddComponent<Image>();
        return (RectTransform)strip.transform;
    }
}
