/*
 * Drives the main menu. On start it seeds default PlayerPrefs, restores the music and sound
 * toggles from the saved mute flags and applies them to the audio mixer, then loads a top banner
 * ad. The button handlers load scenes or show and hide the settings panel, and the banner is
 * destroyed together with the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class MainMenuController : MonoBehaviour {
    public Toggle musicToggle;
    public Toggle sfxToggle;
    public AudioMixer audioMixer;
    public GameObject pausePanel;

    private bool settingsShowed;

    private BannerView bannerView;
    // Use this for initialization
    void Start() {
        // Writes 1 only when the key is absent, so a value saved earlier is kept.
        if (!PlayerPrefs.HasKey("unlockminion")) {
            PlayerPrefs.SetInt("unlockminion", 1);
        }

        // GetInt returns 0 for a missing key, so a first launch takes the else branch: the toggle
        // is on and the flag is stored as 0.
        if (PlayerPrefs.GetInt("muteMusic") == 1) {
            musicToggle.isOn = false;
        }
        else {
            musicToggle.isOn = true;
            if (!PlayerPrefs.HasKey("muteMusic")) {
                PlayerPrefs.SetInt("muteMusic", 0);
            }
        }
        // Pushes the restored toggle state into the mixer and writes the flag again, so the mixer
        // matches the saved setting from the first frame.
        ToggledMusic();

        if (PlayerPrefs.GetInt("muteSFX") == 1) {
            sfxToggle.isOn = false;
        }
        else {
            sfxToggle.isOn = true;
            if (!PlayerPrefs.HasKey("muteSFX")) {
                PlayerPrefs.SetInt("muteSFX", 0);
            }
        }
        ToggledSFX();

        RequestBanner();
    }

    public void Classic() {
        SceneManager.LoadScene("Game");
    }

    public void Coop() {
        SceneManager.LoadScene("CoopSelect");
    }

    public void Unlock() {
        SceneManager.LoadScene("Unlock");
    }

    /// <summary>
    /// settingsShowed mirrors the panel's active state. Unsettings clears both, so the next
    /// Settings call opens the panel again.
    /// </summary>
    public void Settings() {
        if (settingsShowed) {
            pausePanel.SetActive(false);
            settingsShowed = false;
        } else {
            pausePanel.SetActive(true);
            settingsShowed = true;
        }
    }

    public void Unsettings() {
        pausePanel.SetActive(false);
        settingsShowed = false;
    }

    public void ToggledMusic() {
        if (musicToggle.isOn) {
            // Music plays at -10 dB when on; -80 dB serves as the muted level.
            audioMixer.SetFloat("MusicVolume", -10.0f);
            PlayerPrefs.SetInt("muteMusic", 0);
        }
        else {
            audioMixer.SetFloat("MusicVolume", -80.0f);
            PlayerPrefs.SetInt("muteMusic", 1);
        }
    }

    public void ToggledSFX() {
        if (sfxToggle.isOn) {
            // Sound effects play at 0 dB when on and drop to -80 dB when off.
            audioMixer.SetFloat("SFXVolume", 0.0f);
            PlayerPrefs.SetInt("muteSFX", 0);
        }
        else {
            audioMixer.SetFloat("SFXVolume", -80.0f);
            PlayerPrefs.SetInt("muteSFX", 1);
        }
    }

    private void RequestBanner() {
        string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    /// <summary>
    /// Releases the banner created in RequestBanner so it does not outlive the menu.
    /// </summary>
    private void OnDestroy() {
        bannerView.Destroy();
    }
}
