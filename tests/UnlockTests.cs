/*
 * Opens the unlock screen from a fresh start and inspects the direct children of the controller's
 * content. There is one button per entry in Scenes.powers plus a trailing ComingSoon slot. The
 * tests check name versus score text and image fade by lock state, the Home button, and the
 * horizontal layout.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UnlockTests {
    /// <summary>
    /// Only direct children of content count, so nested text and image objects are left out.
    /// </summary>
    static GameObject[] Row() {
        Play.Start();
        Engine.Click("Unlock");
        var content = Play.All<UnlockController>()[0].content;
        return Engine.Objects().Where(o => o.transform.parent == content).ToArray();
    }

    [Fact]
    public void UnlockedPowersShowTheirNameAndLockedOnesTheirScoreFaded() {
        var row = Row();
        var buttons = row.Select(o => o.GetComponent<UnlockButton>()).ToArray();
        Assert.Equal(Scenes.powers.Length + 1, row.Length);
        Assert.Equal("Minion", buttons[0].nameText.text);
        Assert.True(buttons[0].descText.gameObject.activeInHierarchy);
        Assert.False(buttons[0].unlockAtText.gameObject.activeInHierarchy);
        // The unlocked image is opaque. Locked images use alpha 50/255, compared to three decimal
        // places.
        Assert.Equal(1, buttons[0].minionImage.color.a);
        for (int i = 1; i < Scenes.powers.Length; i++) {
            Assert.Equal(Scenes.powers[i].score.ToString(), buttons[i].scoreText.text);
            Assert.True(buttons[i].scoreText.gameObject.activeInHierarchy);
            Assert.False(buttons[i].nameText.gameObject.activeInHierarchy);
            Assert.Equal(50 / 255f, buttons[i].minionImage.color.a, 3);
        }
        Assert.Equal("ComingSoon", row.Last().name);
        // Home returns to the main menu, where Classic exists again.
        Engine.Click("Home");
        Assert.NotNull(Engine.Find("Classic"));
    }

    [Fact]
    public void ButtonsSitSideBySideAcrossTheRow() {
        var row = Row();
        // Content is 1200 wide and each slot is 200 wide: slot i spans 200*i to 200*i+200 from the
        // left. For i = 2, offsetMin is 400 and offsetMax is -(1200 - 400 - 200) = -600.
        Assert.Equal(1200, Play.All<UnlockController>()[0].content.sizeDelta.x);
        for (int i = 0; i < row.Length; i++) {
            var slot = (RectTransform)row[i].transform;
            Assert.Equal(200 * i, slot.offsetMin.x);
            Assert.Equal(-(1200 - 200 * i - 200), slot.offsetMax.x);
        }
    }
}
