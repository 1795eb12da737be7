/*
 * Drives the main menu through the Play and Engine helpers and checks what the player would see
 * and what gets saved. It covers audio mixer levels, saved mute prefs, the settings panel, ad
 * initialization, canvas scale and leaving for the Unlock scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests {
    /// <summary>
    /// Reads an exposed parameter from the shared mixer in Scenes. In these tests a muted channel
    /// reads -80 and audible music reads -10.
    /// </summary>
    static float Volume(string name) {
        Scenes.mixer.GetFloat(name, out float volume);
        return volume;
    }

    [Fact]
    public void SavedMuteShowsAndTheToggleSavesItWhileSettingsFlipsThePanel() {
        // A saved muteMusic of 1 must already show the toggle off and the music at -80 before any
        // click.
        Play.Start(("muteMusic", 1));
        var menu = Play.All<MainMenuController>()[0];
        Assert.False(menu.musicToggle.isOn);
        Assert.Equal(-80, Volume("MusicVolume"));
        Engine.Click("Settings");
        Assert.True(menu.pausePanel.activeSelf);
        // Turning music back on restores -10 and also writes 0 to muteMusic.
        Engine.Click("musicToggle");
        Assert.Equal(-10, Volume("MusicVolume"));
        Assert.Equal(0, PlayerPrefs.GetInt("muteMusic"));
        // Settings flips the panel, so a second click hides it. Unsettings also closes it.
        Engine.Click("Settings");
        Assert.False(menu.pausePanel.activeSelf);
        Engine.Click("Settings");
        Engine.Click("Unsettings");
        Assert.False(menu.pausePanel.activeSelf);
    }

    [Fact]
    public void FirstLaunchSavesDefaultsAndLeavingDropsTheBanner() {
        // With empty prefs, the first launch writes unlockminion and both mute keys.
        Play.Start();
        Assert.Equal(1, PlayerPrefs.GetInt("unlockminion"));
        Assert.True(PlayerPrefs.HasKey("muteMusic") && PlayerPrefs.HasKey("muteSFX"));
        Assert.True(Advertisement.isInitialized);
        Engine.Frame();
        Assert.Equal(2, Play.All<Canvas>()[0].scaleFactor);
        Engine.Click("Settings");
        Engine.Click("sfxToggle");
        Assert.Equal(-80, Volume("SFXVolume"));
        Assert.Equal(1, PlayerPrefs.GetInt("muteSFX"));
        // Console output is captured so the banner removal is seen on the same click that makes
        // Unlock the active scene.
        Assert.Contains("banner destroyed", Play.Output(() => Engine.Click("Unlock")));
        Assert.Equal("Unlock", SceneManager.GetActiveScene().name);
    }
}
