/*
 * Plays the scenes that come after the menu. Each test starts its own run, through a new Host or
 * through Engine.Begin, which resets the static engine.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The scenes after the menu, built by the example's scene classes and played by its host.</summary>
public class SceneTests {
    /// <summary>
    /// The sprite must be faded out in the first frame, still short of opaque 0.2 s before the
    /// given time, and opaque by that time.
    /// </summary>
    [Theory]
    [InlineData("Menu", 2.4f)]
    [InlineData("End", 0.7f)]
    public void FadeInTakesTheSpriteFromTransparentToOpaque (string scene, float seconds) {
        Host host = new Host(scene);
        SpriteRenderer sprite = (scene == "Menu" ? host.menu.logo : host.end.image).GetComponent<SpriteRenderer>();
        host.Run(Host.Frame);
        Assert.True(sprite.color.a < 0.1f);
        host.Run(seconds - 0.2f);
        Assert.True(sprite.color.a < 1);
        host.Run(0.2f);
        Assert.True(sprite.color.a >= 1);
    }

    [Fact]
    public void PlayerEnteringTheGoalLoadsEnd () {
        Host host = new Host("Game");
        // The constructor's Build alone does this: building Game meets the player with the goal,
        // End becomes active, and Build's loop adds it too.
        Assert.Equal(new[] { "Game", "End" }, host.scenes);
    }

    [Fact]
    public void OnlyThePlayerEndsTheGame () {
        // Built without Host, because Host would meet the player with the goal before the tag
        // could be changed.
        Engine.Begin("Game");
        GameScene game = new GameScene();
        game.player.tag = "Untagged";
        Engine.Meet(game.player, game.goal);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void VideoEndLoadsTheNamedScene () {
        Host host = new Host("History");
        // The clip is 4 s long, so at 3.9 s History is still the only scene loaded, and by 4.1 s
        // Game has loaded.
        host.Run(3.9f);
        Assert.Equal(new[] { "History" }, host.scenes);
        host.Run(0.2f);
        Assert.Equal("Game", host.scenes[1]);
    }
}
