/*
 * Backs the pause menu: it toggles pause through Time.timeScale, reloads scenes for restart and
 * return home, stores the music and effects mute toggles in PlayerPrefs, and plays a rewarded
 * video whose completion calls GameController.Revive. A home-click counter kept in PlayerPrefs
 * shows an interstitial on every fifth trip home. Start loads that interstitial in advance only
 * when the coming click will be the fifth.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class PauseMenuController : MonoBehaviour
{
	#region Public Fields
	public GameController gameController;
	public Button reviveButton;

	[SerializeField]
	string placementId = null;
	[SerializeField]
	string homePlacementId = null;
	#endregion

	#region Inspector

	public Toggle musicToggle;
	public Toggle sfxToggle;
	public AudioMixer audioMixer;
	public GameObject pausePanel;
	#endregion

	#region Private Fields
	private bool gamePaused = false;
	private int homeButtonClicks;
	private bool videoShowed = false;
	private InterstitialAd interstitial;
	#endregion
	#region MonoBehavior

	// Use this for initialization
	void Start () 
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so sound starts enabled when nothing is
		// stored.
		if (PlayerPrefs.GetInt ("muteMusic") == 1) {
			musicToggle.isOn = false;
		} else {
			musicToggle.isOn = true;
		}
		ToggledMusic ();
		if (PlayerPrefs.GetInt ("muteSFX") == 1) {
			sfxToggle.isOn = false;
		} else {
			sfxToggle.isOn = true;
		}
		ToggledSFX ();

		homeButtonClicks = PlayerPrefs.GetInt ("homeButtonClicks");
		// With 4 stored clicks, the next Home call makes 5, and that call shows the ad.
		if ((homeButtonClicks + 1) % 5 == 0) {
			RequestInterstitial ();
		}
	}

	private void Update()
	{
		// Checked every frame, so the button enables as soon as the placement is ready.
		reviveButton.interactable = Advertisement.isInitialized && Advertisement.IsReady (placementId);
	}

	private void OnDestroy()
	{
		// The interstitial is a native object outside the scene, so it is released when the scene
		// unloads.
		if (interstitial != null) {
			interstitial.Destroy ();
		}
	}
		
	#endregion

	#region Public Methods

	/// <summary>
	/// This flag is separate from GameController.gamePaused. Setting Time.timeScale to 0 stops
	/// deltaTime-driven motion without touching that static flag.
	/// </summary>
	public void Pause()
	{
		if (gamePaused) 
		{
			pausePanel.SetActive (false);
			Time.timeScale = 1;
			gamePaused = false;
		} 
		else 
		{
			pausePanel.SetActive (true);
			Time.timeScale = 0;
			gamePaused = true;
		}
	}

	public void Unpause()
	{
		pausePanel.SetActive (false);
		Time.timeScale = 1;
		gamePaused = false;
	}

	public void Restart()
	{
		// Time.timeScale and the static pause flag both carry over across scene loads, so each is
		// set explicitly for the new scene.
		Time.timeScale = 1;
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
		GameController.gamePaused = true;
	}

	public void Revive()
	{
		Advertisement.Show (placementId, new ShowOptions {
			resultCallback = result => {
				switch(result)
				{
				case ShowResult.Finished:
					// Marks this scene so that the following Home call neither counts a click nor
					// shows an interstitial.
					videoShowed = true;
					gameController.Revive ();
					break;
				case ShowResult.Skipped:
					Debug.LogWarning ("Video was skipped.");
					break;
				case ShowResult.Failed:
					Debug.LogError ("Video failed to show.");
					break;
				}				
			}
		});
	}

	public void Home()
	{
		Time.timeScale = 1;
		if (!videoShowed) {
			homeButtonClicks++;
			PlayerPrefs.SetInt ("homeButtonClicks", homeButtonClicks);
			if (homeButtonClicks % 5 == 0) {
				if (interstitial.IsLoaded()) {
					interstitial.Show();
				}
			}
		}
		SceneManager.LoadScene ("Main");
		GameController.gamePaused = true;
	}

	public void ToggledMusic()
	{
		if (musicToggle.isOn) 
		{
			// Mixer levels are in decibels, and -80 dB is the mixer's floor, which acts as mute.
			audioMixer.SetFloat ("MusicVolume", -10f);
			PlayerPrefs.SetInt ("muteMusic", 0);
		} 
		else 
		{
			audioMixer.SetFloat ("MusicVolume", -80f);
			PlayerPrefs.SetInt ("muteMusic", 1);
		}
	}

	public void ToggledSFX()
	{
		if (sfxToggle.isOn)
		{
			audioMixer.SetFloat ("SFXVolume", 0f);
			PlayerPrefs.SetInt ("muteSFX", 0);
		}
		else
		{
			audioMixer.SetFloat ("SFXVolume", -80f);
			PlayerPrefs.SetInt ("muteSFX", 1);
		}
	}

	private void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder()
			.Build();
		interstitial.LoadAd(request);
	}
	#endregion
}
