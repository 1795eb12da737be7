/*
 * Co-op tests start from the menu and click Coop and then a player-count button. They check ship
 * spacing and colours, firing and scoring for each player through the Player buttons, and which
 * leaderboard receives the score. Turn measures a ship's signed turn over one frame.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoopTests {
    static PlayerController Coop(int players) {
        Play.Start();
        Engine.Click("Coop");
        Engine.Click("Players" + players);
        return Play.All<PlayerController>()[0];
    }

    /// <summary>The ship's turn over the next frame, in degrees.</summary>
    static float Turn(int playerId) {
        var ship = Play.All<Player>().Single(p => p.playerId == playerId).transform;
        float before = ship.eulerAngles.z;
        Engine.Frame();
        // This wraps the change into -180 to 180: going from 350 to 10 gives (10-350+540)%360-180
        // = 20.
        return (ship.eulerAngles.z - before + 540) % 360 - 180;
    }

    [Fact]
    public void ThreePlayersGetShipsSpacedRoundThePlanetInTheirColours() {
        var controller = Coop(3);
        var ships = Play.All<Player>();
        // Three ships are 120 degrees apart, rounded to whole degrees.
        Assert.Equal(new[] { 0.0, 120.0, 240.0 }, ships.Select(s => System.Math.Round(s.transform.eulerAngles.z)));
        Assert.Equal(controller.playerColors.Take(3), ships.Select(s => s.childObject.GetComponent<SpriteRenderer>().color));
        Assert.Equal(3, Play.All<PlayerButton>().Length);
        Assert.NotNull(Engine.Find("player3Score"));
        Assert.Null(Engine.Find("player4Score"));
    }

    [Fact]
    public void HoldingPlayer2FiresAndScoresOnlyForShip2AndItsReleaseFlipsOnlyIt() {
        Coop(2);
        Engine.Run(4);
        Engine.Hold(4, "Player2");
        Assert.NotEmpty(Play.All<Shot>());
        // Player ids start at 0, so the Player2 button drives ship 1.
        Assert.All(Play.All<Shot>(), s => Assert.Equal(1, s.playerId));
        Assert.Equal("0", Play.Get<Text>("player1Score").text);
        Assert.NotEqual("0", Play.Get<Text>("player2Score").text);
        Engine.Run(1);
        Assert.True(Turn(0) < 0);
        Assert.True(Turn(1) > 0);
    }

    [Fact]
    public void AReleaseWithoutAPressFlipsNothing() {
        Coop(2);
        Engine.Run(4);
        // This calls the release handler directly, with no press before it.
        Play.Get<PlayerButton>("Player1").OnPointerUp(null);
        Engine.Run(1);
        Assert.True(Turn(0) < 0);
    }

    [Theory]
    [InlineData(2, GPGSIds.leaderboard_coop_2_players)]
    [InlineData(3, GPGSIds.leaderboard_coop_3_players)]
    [InlineData(4, GPGSIds.leaderboard_coop_4_players)]
    public void TheCoopBoardFollowsThePlayerCount(int players, string board) {
        Coop(players);
        var game = Play.All<GameController>()[0];
        game.score = 7;
        game.GameOver();
        Engine.Frame();
        Assert.Equal(7, PlayGamesPlatform.Instance.scores[board]);
    }
}
