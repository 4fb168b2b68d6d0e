// The player's commands (DESIGN.md): wait, click, send and show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>Carries out one command line and returns what it prints.</summary>
    public static string Run(string line)
    {
        // Runs of spaces count as one separator, so "  send  a  b" gives three words, and a line
        // of only spaces gives none.
        var parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return "";
        switch (parts[0])
        {
            case "wait":
                // Host.Run steps Math.Round(seconds / 0.02) frames, so "wait 1" runs 50 frames and
                // "wait 0.005" runs none; the invariant culture makes "0.5" parse the same
                // whatever the machine's locale.
                Host.Run(float.Parse(parts[1], CultureInfo.InvariantCulture));
                return "";
            case "click":
                return Click(parts.Length > 1 ? parts[1] : null);
            case "send":
                var target = GameObject.Find(parts[1]);
                if (target == null) return parts[1] + " not found\n";
                // The optional fourth word reaches the target's method as a double, and without it
                // the argument is null; the cast to object gives both branches one type.
                target.SendMessage(parts[2], parts.Length > 3 ? double.Parse(parts[3], CultureInfo.InvariantCulture) : (object)null);
                return $"sent {parts[2]} to {parts[1]}\n";
            case "show":
                return Show();
            default:
                return "unknown command: " + parts[0] + "\n";
        }
    }

    static string Click(string name)
    {
        // The tap is queued before the name is looked up, so the next frame sees the mouse down
        // even when the name is not found or not interactable.
        Host.Tap();
        if (name == null) return "clicked\n";
        var go = GameObject.Find(name);
        if (go == null) return name + " not found\n";
        var button = go.GetComponent<Button>();
        var toggle = go.GetComponent<Toggle>();
        // A Button is checked in preference to a Toggle when an object has both; an object with
        // neither skips this check and is still reported as clicked.
        if (((Selectable)button ?? toggle) is Selectable s && !s.interactable) return name + " not interactable\n";
        try
        {
            button?.onClick.Invoke();
            if (toggle != null) toggle.isOn = !toggle.isOn;
        }
        catch (Exception e)
        {
            // A listener that throws is logged, and the command still reports the click.
            Debug.LogError(e);
        }
        return "clicked " + name + "\n";
    }

    /// <summary>
    /// Up to two decimals with none trailing: 3 gives "3", 0.5 gives "0.5" and 1.256 gives "1.26".
    /// </summary>
    static string F(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

    /// <summary>The screen as text: a line for each active object that shows something.</summary>
    public static string Show()
    {
        var sb = new StringBuilder();
        foreach (var go in Host.SceneObjects().Where(g => g.activeInHierarchy))
        {
            var v = new List<string>();
            if (go.GetComponent<Text>() is Text t) v.Add(t.text);
            if (go.GetComponent<Slider>() is Slider s) v.Add(F(s.value) + "/" + F(s.maxValue));
            if (go.GetComponent<Toggle>() is Toggle tg) v.Add(tg.isOn ? "on" : "off");
            if (go.GetComponent<Button>() is Button b) v.Add(b.interactable ? "[button]" : "[button, not interactable]");
            if (go.GetComponent<Image>() is Image i && i.sprite != null) v.Add(i.sprite.name);
            if (go.GetComponent<SpriteRenderer>() is SpriteRenderer r) v.Add(r.color.ToString());
            if (go.GetComponent<Camera>() is Camera c) v.Add($"size {F(c.orthographicSize)}, y {F(c.transform.position.y)}");
            if (go.GetComponent<Rigidbody2D>() is Rigidbody2D rb) v.Add(rb.velocity.ToString());
            // Objects with none of these components print no line.
            if (v.Count == 0) continue;
            var path = go.name;
            // Walks up the parents to build the full path from the root, so the loading slider
            // prints as AsyncLoadScene/progressValue.
            for (var p = go.transform.parent; p != null; p = p.parent) path = p.name + "/" + path;
            sb.Append(path).Append(": ").AppendLine(string.Join(" ", v));
        }
        return sb.ToString();
    }
}
