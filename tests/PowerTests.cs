/*
 * Checks power pickups by shooting them with Play.Shoot in Classic and Coop play. It covers the
 * ship swapping to a timed form and back, the timer slider, PowerUp extending the form, the Larve
 * form's two shot kinds, spell shots crediting their caster, and score-based unlocks at game over.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PowerTests {
    [Fact]
    public void AShotPickupSwapsTheShipForATimedFormAndTheNextBatchWaits() {
        Play.Classic();
        // Shooting the pickup replaces Player with Minion, sets the slider to 100 and leaves no
        // other pickups.
        Play.Shoot(Play.Await<Power>());
        Assert.NotNull(Engine.Find("Minion"));
        Assert.Null(Engine.Find("Player"));
        Assert.Equal(100, Play.Get<Slider>("timeSlider").value);
        Assert.Empty(Play.All<Power>());
        // There is still no pickup at 7.9 seconds. By 10.1 seconds the form has ended, two pickups
        // are back and the slider is gone.
        Engine.Run(7.9f);
        Assert.Empty(Play.All<Power>());
        Engine.Run(2.2f);
        Assert.Equal(2, Play.All<Power>().Length);
        Assert.NotNull(Engine.Find("Player"));
        Assert.Null(Engine.Find("Minion"));
        Assert.Null(Engine.Find("timeSlider"));
    }

    [Fact]
    public void InCoopEachTimedFormRevertsItsOwnShip() {
        Play.Start();
        Engine.Click("Coop");
        Engine.Click("Players2");
        // Ship 0 and ship 1 each take a pickup in turn. Two seconds later ship 0 is Player again
        // while ship 1 is still Minion, so each form keeps its own timer.
        Play.Shoot(Play.Await<Power>(), 0);
        Play.Shoot(Play.Await<Power>(), 1);
        Engine.Run(2);
        Assert.Equal(new[] { "Player", "Minion" }, Play.All<Player>().OrderBy(p => p.playerId).Select(p => p.gameObject.name));
    }

    [Fact]
    public void AShotPowerUpAddsTenSecondsToTimerAndForm() {
        Play.Classic();
        Play.Shoot(Play.Await<Power>());
        // A PowerUp shot during the form raises activeTime to 20, so both the form and the slider
        // outlast 12 seconds.
        Play.Shoot(Play.Await<PowerUp>());
        Assert.Equal(20, Play.Get<Player>("Minion").activeTime);
        Engine.Run(12);
        Assert.NotNull(Engine.Find("Minion"));
        Assert.NotNull(Engine.Find("timeSlider"));
    }

    [Fact]
    public void TheFingerFormFiresRangedAndMeleeShots() {
        // With minion locked and larve unlocked, the pickup gives the Larve form. Holding input
        // for 0.2 seconds yields both a Shot and a MeleeShot.
        Play.Classic(("unlockminion", 0), ("unlocklarve", 1));
        Play.Shoot(Play.Await<Power>());
        Engine.Hold(0.2f);
        Assert.NotNull(Engine.Find("Larve"));
        Assert.NotNull(Engine.Find("Shot"));
        Assert.NotNull(Engine.Find("MeleeShot"));
    }

    [Fact]
    public void AShotSpellPickupCastsItAndItsKillsCreditTheCaster() {
        Play.Start(("unlockminion", 0), ("unlockerupt", 1));
        Engine.Click("Coop");
        Engine.Click("Players2");
        // The second player (id 1) shoots the spell pickup. After 0.3 seconds, the single Spell
        // and every EruptShot carry id 1.
        Play.Shoot(Play.Await<PowerSpell>(), 1);
        Engine.Run(0.3f);
        Assert.Equal(1, Play.All<Spell>().Single().playerId);
        var erupt = Play.All<Shot>().Where(s => s.gameObject.name == "EruptShot").ToArray();
        Assert.NotEmpty(erupt);
        Assert.All(erupt, s => Assert.Equal(1, s.playerId));
        // Placing one EruptShot on an enemy for a frame changes only player2Score.
        erupt[0].transform.position = Play.Await<Enemy>().transform.position;
        Engine.Frame();
        Assert.Equal("0", Play.Get<Text>("player1Score").text);
        Assert.NotEqual("0", Play.Get<Text>("player2Score").text);
    }

    [Fact]
    public void GameOverUnlocksOnlyTheFirstPowerReachedOnceAndNeverInCoop() {
        var game = Play.Classic();
        // A score of 250 at game over unlocks erupt and shows ERUPT UNLOCKED. Raising the score to
        // 1000 afterwards still leaves unlockduo at 0.
        game.score = 250;
        game.GameOver();
        Engine.Frame();
        Assert.Equal("ERUPT UNLOCKED", Play.Get<Text>("gameOverText").text);
        Assert.Equal(1, PlayerPrefs.GetInt("unlockerupt"));
        game.score = 1000;
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("unlockduo"));
        // Start clears prefs again, so in two-player Coop the same 250 shows GAME OVER and leaves
        // unlockerupt at 0.
        Play.Start();
        Engine.Click("Coop");
        Engine.Click("Players2");
        game = Play.All<GameController>()[0];
        game.score = 250;
        game.GameOver();
        Engine.Frame();
        Assert.Equal("GAME OVER", Play.Get<Text>("gameOverText").text);
        Assert.Equal(0, PlayerPrefs.GetInt("unlockerupt"));
    }
}
