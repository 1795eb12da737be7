/*
 * Exercises the pause panel in Classic play: time scale on pause and resume, the saved
 * homeButtonClicks counter, and the visit on which Home shows an interstitial. It also checks
 * reviving after a finished video and restarting from pause.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTests {
    [Fact]
    public void PauseStopsTimeAndHomeShowsAnAdOnEveryFifthVisit() {
        // Starting from 3, the first Home makes the counter 4 and shows no ad. The second makes it
        // 5 and shows one.
        Play.Classic(("homeButtonClicks", 3));
        Engine.Click("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Engine.Find("pausePanel"));
        Engine.Click("Unpause");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Engine.Find("pausePanel"));
        Engine.Click("Pause");
        Assert.DoesNotContain("interstitial", Play.Output(() => Engine.Click("Home")));
        Engine.Click("Classic");
        Engine.Click("Pause");
        Assert.Contains("interstitial shown", Play.Output(() => Engine.Click("Home")));
        // After leaving from the paused state, time scale is back at 1.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(5, PlayerPrefs.GetInt("homeButtonClicks"));
    }

    [Fact]
    public void AFinishedVideoRevivesWithFourFifthsOfTheScoreAndHomeThenCountsNothing() {
        var game = Play.Classic(("homeButtonClicks", 4));
        // Running, holding input and running another minute brings play to the point where Revive
        // is interactable, with an enemy within radius 4 of the origin (squared distance under
        // 16).
        Engine.Run(4);
        Engine.Hold(10);
        Engine.Run(60);
        // The revived score is the floor of 80 percent of the old one; for example, 100 becomes
        // 80.
        int before = game.score, after = Mathf.FloorToInt(before * 0.8f);
        Assert.True(Play.Get<Button>("Revive").interactable);
        Assert.Contains(Play.All<Enemy>().Select(e => e.transform.position), p => p.x * p.x + p.y * p.y < 16);
        Engine.Click("Revive");
        // About halfway through, the score sits midway between the two values and play is still
        // paused. For 100 and 80, floor(80 + 20 * 0.5) = 90. After 3 seconds in all, the score
        // equals after and nearby enemies are gone.
        Engine.Run(1.48f);
        Assert.Equal(Mathf.FloorToInt(after + (before - after) * 0.5f), game.score);
        Assert.True(GameController.gamePaused);
        Engine.Run(1.52f);
        Assert.Equal(after, game.score);
        Assert.False(GameController.gamePaused);
        Assert.DoesNotContain(Play.All<Enemy>().Select(e => e.transform.position), p => p.x * p.x + p.y * p.y < 16);
        // Home after a revive leaves the counter at 4 and shows no ad.
        Engine.Click("Pause");
        Assert.DoesNotContain("interstitial", Play.Output(() => Engine.Click("Home")));
        Assert.Equal(4, PlayerPrefs.GetInt("homeButtonClicks"));
    }

    [Fact]
    public void RestartReloadsTheScenePaused() {
        // Restart reloads with gamePaused set and time scale at 1, so introText shows again.
        Play.Classic();
        Engine.Run(4);
        Assert.False(GameController.gamePaused);
        Engine.Click("Pause");
        Engine.Click("Restart");
        Assert.True(GameController.gamePaused);
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Engine.Find("introText"));
    }
}
