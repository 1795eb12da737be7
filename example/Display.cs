/*
 * Renders the current scene as text: a header with the scene name and time, then one line per
 * object from Engine.Objects that carries a text, toggle, slider, button, image or PlayerButton.
 * After those come the mixer's two volumes, each Player ship's angle and colour, and the objects
 * with colliders counted by name. Path labels each object by its parents below the outermost one.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The screen as text: the scene, the active texts, toggles, sliders and buttons, the mixer, the
/// ships and the objects in play.
/// </summary>
public static class Display {
    public static string Screen() {
        var screen = new StringBuilder();
        screen.AppendLine("--- " + SceneManager.GetActiveScene().name + " at " + Time.time.ToString("0.00") + " s");
        var live = Engine.Objects();
        foreach (var go in live) {
            var text = go.GetComponent<Text>();
            var toggle = go.GetComponent<Toggle>();
            var slider = go.GetComponent<Slider>();
            var button = go.GetComponent<Button>();
            // The chain shows each object once, as the first component that matches, so a Text
            // wins over a Button on the same object.
            if (text != null) {
                screen.AppendLine("  " + Path(go) + ": " + text.text);
            } else if (toggle != null) {
                screen.AppendLine("  " + Path(go) + " [" + (toggle.isOn ? "on" : "off") + "]");
            } else if (slider != null) {
                screen.AppendLine("  " + Path(go) + " = " + slider.value.ToString("0"));
            } else if (button != null) {
                screen.AppendLine("  <" + Path(go) + ">" + (button.interactable ? "" : " (disabled)"));
            } else if (go.GetComponent<Image>() != null) {
                screen.AppendLine("  " + Path(go) + (go.GetComponent<Image>().color.a < 1 ? " (faded)" : ""));
            } else if (go.GetComponent<PlayerButton>() != null) {
                screen.AppendLine("  <" + Path(go) + "> (hold)");
            }
        }
        float music, sfx;
        // The line appears only when both volumes are read; && skips the second GetFloat if the
        // first fails.
        if (Scenes.mixer.GetFloat("MusicVolume", out music) && Scenes.mixer.GetFloat("SFXVolume", out sfx)) {
            screen.AppendLine("  mixer: MusicVolume " + music + " dB, SFXVolume " + sfx + " dB");
        }
        foreach (var player in live.Select(o => o.GetComponent<Player>()).Where(p => p != null)) {
            var colour = player.childObject.GetComponent<SpriteRenderer>().color;
            screen.AppendLine("  ship " + player.gameObject.name + " at " + player.transform.eulerAngles.z.ToString("0") + " deg, colour " + colour.r.ToString("0.#") + "," + colour.g.ToString("0.#") + "," + colour.b.ToString("0.#"));
        }
        // GroupBy keeps the order in which each name first appears, so three colliders named Enemy
        // give "Enemy x3" and a single one gives just its name.
        var inPlay = live.Where(o => o.GetComponent<Collider2D>() != null).GroupBy(o => o.name).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key);
        if (inPlay.Any()) {
            screen.AppendLine("  in play: " + string.Join(", ", inPlay));
        }
        return screen.ToString();
    }

    /// <summary>The object's name under its canvas, e.g. settingsPanel/musicToggle.</summary>
    static string Path(GameObject go) {
        string path = go.name;
        // The walk goes up only while the parent itself has a parent, so the outermost object is
        // left out: musicToggle under settingsPanel under Canvas gives settingsPanel/musicToggle,
        // and an object with no parent gives its own name.
        for (var t = go.transform.parent; t != null && t.parent != null; t = t.parent) {
            path = t.gameObject.name + "/" + path;
        }
        return path;
    }
}
