/*
 * Classic-mode tests drive the game through the Engine host. Each one starts with Play.Classic and
 * advances time with Engine.Run (50 frames per second at the 0.02 step) or Engine.Hold. It then
 * checks script state, objects found by name and the scores posted to PlayGamesPlatform.
 */
using System.Linq;
using System.Threading.Tasks;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class ClassicTests {
    [Fact]
    public void AfterTheIntroHoldingFiresAndKillsScore() {
        var game = Play.Classic();
        // Four seconds are 200 frames; by then the test expects the intro to be gone and play to
        // be unpaused.
        Engine.Run(4);
        Assert.False(GameController.gamePaused);
        Assert.Null(Engine.Find("introText"));
        Assert.Equal(1, Play.All<Animator>()[0].GetInteger("state"));
        Vector3 camera = Engine.Find("Main Camera").transform.position, ship = Play.All<Player>()[0].childObject.transform.position;
        // A squared distance of at most 0.25 puts the camera within 0.5 units of the ship in x and
        // y.
        Assert.InRange((camera.x - ship.x) * (camera.x - ship.x) + (camera.y - ship.y) * (camera.y - ship.y), 0, 0.25f);
        // With no name this holds the whole screen for 250 frames, then releases it for one frame.
        Engine.Hold(5);
        Assert.NotEmpty(Play.All<Shot>());
        Assert.True(game.score > 0);
    }

    [Fact]
    public void AnInvaderAtThePlanetEndsTheGameAndTheBoardKeepsTheScore() {
        var game = Play.Classic();
        Engine.Run(4);
        Engine.Hold(5);
        Engine.Run(60);
        Assert.True(game.gameOver);
        foreach (var name in new[] { "gameOverText", "Revive", "Restart", "Home", "Leaderboard" }) {
            Assert.NotNull(Engine.Find(name));
        }
        // The final score must be the one posted to the classic board, and clicking Leaderboard
        // must print that board's id followed by the score.
        Assert.Equal(game.score, PlayGamesPlatform.Instance.scores[GPGSIds.leaderboard_classic]);
        Assert.Contains(GPGSIds.leaderboard_classic + ": " + game.score, Play.Output(() => Engine.Click("Leaderboard")));
    }

    [Fact]
    public void PastTheResetScoreWavesStartOverWithMoreLives() {
        var game = Play.Classic();
        game.score = 2500;
        var spawner = Play.Await<Spawner>();
        // A budget of 10500 and 3 lives are the values the test expects the spawn rules to give
        // for a score of 2500.
        Assert.Equal(10500, spawner.score);
        Assert.Equal(3, spawner.enemyLives);
        Assert.NotEmpty(Play.All<EnemyBig>());
    }

    [Fact]
    public void AResetThatCutsThePointBudgetWaitsForWavesToEnd() {
        var game = Play.Classic();
        var spawns = Play.All<SpawnController>()[0];
        spawns.resetSpawnerScore = 50000;
        spawns.additionWaveScore = 5000;
        spawns.additionPointScore = 20000;
        game.score = 49999;
        Play.Await<Spawner>();
        Engine.Run(2.1f);
        Assert.Equal(2, Play.All<Spawner>().Length);
        game.score = 50000;
        // Ten seconds of wall time bound this four-second run, so a run that never ends fails the
        // test instead of stalling the suite.
        Assert.True(Task.Run(() => Engine.Run(4)).Wait(10000));
        Assert.Equal(2, Play.All<Spawner>().Length);
    }

    [Fact]
    public void AKillScoresLessTheLongerTheInvaderLived() {
        var game = Play.Classic();
        Play.Shoot(Play.Await<Enemy>());
        int early = game.score;
        Assert.InRange(early, 95, 100);
        var enemy = Play.Await<Enemy>();
        Engine.Run(7);
        Play.Shoot(enemy);
        // An invader shot at once scores 95 to 100, and one shot after 7 more seconds adds exactly
        // 10.
        Assert.Equal(10, game.score - early);
    }

    [Fact]
    public void EachHitStripsABigInvadersShareOfParts() {
        var game = Play.Classic();
        game.score = 1500;
        var big = Play.Await<EnemyBig>();
        Play.Shoot(big);
        Assert.Equal(3, big.enemyParts.Count);
        Assert.Equal(1500, game.score);
        Play.Shoot(big);
        Assert.False(big);
        Assert.True(game.score > 1500);
    }

    [Fact]
    public void AShotEndsAfterItsLivesOrAtTheBoundaryUnlessItPiercesOrHasALifeSpan() {
        Play.Classic();
        Engine.Run(4);
        var shot = Play.All<PlayerShoot>()[0].shot;
        var erupt = Play.All<SpellController>()[0].spells[0].GetComponent<SpellErupt>().shot;
        var single = Object.Instantiate(shot).GetComponent<Shot>();
        var piercing = Object.Instantiate(erupt).GetComponent<Shot>();
        single.ShotCollided();
        piercing.ShotCollided();
        piercing.ShotCollided();
        Assert.False(single.active);
        Assert.True(piercing.active);
        // Both shots are placed at y 10.5. After 10 frames the plain shot is inactive, while the
        // erupt shot stays active until about two seconds later.
        var leaving = Object.Instantiate(shot, new Vector3(0, 10.5f), Quaternion.identity);
        var lasting = Object.Instantiate(erupt, new Vector3(0, 10.5f), Quaternion.identity);
        Engine.Run(0.2f);
        Assert.False(leaving.activeSelf);
        Assert.True(lasting.activeSelf);
        Engine.Run(2);
        Assert.False(lasting.activeSelf);
    }
}
