/*
 * Checks the menu scene by driving the shared static engine through the example's Host. xUnit
 * makes a new MenuTests for each test, so each test gets a new Host, whose Engine.Begin clears the
 * objects, the pending calls and PlayerPrefs. Each test starts after 2.5 s on the clock, with the
 * logo already faded in. Hovers are played with Engine.Meet and Part or with Host.RestOn. The
 * checks read sprites, animator flags, sounds, PlayerPrefs and the host's list of loaded scenes.
 */
using UnityEngine;
using Xunit;

// The engine is one per process, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The menu scene as the example builds it, faded in and driven through the engine's clock and triggers.</summary>
public class MenuTests {
    /// <summary>
    /// Field initializers run before the constructor body, so host.menu is already built when the
    /// constructor reads it.
    /// </summary>
    readonly Host host = new Host("Menu");
    readonly MenuScene menu;

    public MenuTests () {
        menu = host.menu;
        host.Run(2.5f);
    }

    float LogoAlpha () {
        return menu.logo.GetComponent<SpriteRenderer>().color.a;
    }

    /// <summary>
    /// Each close button is parented to its panel, so this gives the panel that a close button
    /// belongs to.
    /// </summary>
    GameObject PanelOf (string closeButton) {
        return menu.buttons[closeButton].transform.parent.gameObject;
    }

    [Fact]
    public void HoverZoomsTheButtonAndRaisesItsFlag () {
        GameObject hover = menu.buttons["Credit"].GetComponent<Button>().button_hover;
        // Meet calls OnTriggerEnter at once; the half-second Run gives the zoom time to play.
        Engine.Meet(menu.cursor, menu.buttons["Credit"]);
        host.Run(0.5f);
        Assert.True(hover.activeSelf);
        // Compared to 6 decimal places. The resting value, 0.1710697, is the scale that
        // MenuScene.AddButton gives the hover sprite.
        Assert.Equal(0.194809f, hover.transform.localScale.x, 6);
        // The hover raises a PlayerPrefs flag named after the button, and leaving sets it back to
        // 0.
        Assert.Equal(1, PlayerPrefs.GetInt("MsgCredit"));
        Engine.Part(menu.cursor, menu.buttons["Credit"]);
        host.Run(0.5f);
        Assert.False(hover.activeSelf);
        Assert.Equal(0.1710697f, hover.transform.localScale.x, 6);
        Assert.Equal(0, PlayerPrefs.GetInt("MsgCredit"));
    }

    [Fact]
    public void CursorPlaysItsFeedbackAndLeavesAfterASelection () {
        Animator animator = menu.mouseHover.GetComponent<Animator>();
        AudioSource sound = menu.cursor.GetComponent<AudioSource>();
        Engine.Meet(menu.cursor, menu.buttons["About"]);
        // No Run comes between these steps: the sound and the animator flag change inside the
        // trigger call itself.
        Assert.True(sound.isPlaying);
        Assert.True(animator.GetBool("MouseHover"));
        Engine.Part(menu.cursor, menu.buttons["About"]);
        Assert.False(sound.isPlaying);
        Assert.True(animator.GetBool("MouseLeave"));
        // After a full rest on About, the cursor's animator is left in MouseLeave and not in
        // MouseHover.
        host.RestOn("About", Host.Rest);
        Assert.False(animator.GetBool("MouseHover"));
        Assert.True(animator.GetBool("MouseLeave"));
    }

    [Fact]
    public void PlayDimsTheMusicAndLoadsHistoryAfterTheDwell () {
        Engine.Meet(menu.cursor, menu.buttons["Play"]);
        // 4.9 s after the hover, the music is silent and black2 covers the menu, but History has
        // not loaded. It loads within the next 0.3 s.
        host.Run(4.9f);
        Assert.True(menu.black2.activeSelf);
        Assert.Equal(0f, menu.music.volume);
        Assert.Equal(new[] { "Menu" }, host.scenes);
        host.Run(0.3f);
        Assert.Equal(new[] { "Menu", "History" }, host.scenes);
    }

    [Theory]
    [InlineData("Credit", "CloseCredit")]
    [InlineData("About", "CloseAbout")]
    public void PanelOpensAndClosesBackToTheMenu (string word, string closeButton) {
        // Host.Rest is 3 s, longer than the 2 s dwell, so the panel opens before RestOn makes the
        // cursor leave.
        host.RestOn(word, Host.Rest);
        Assert.True(PanelOf(closeButton).activeSelf);
        Assert.True(LogoAlpha() <= 0);
        // Compared to 5 decimal places. The layout starts at a height of 0 in MenuScene and is
        // back at 0 once the panel closes.
        Assert.Equal(0.3843442f, menu.layout.transform.localScale.y, 5);
        Assert.True(menu.click.isPlaying);
        host.RestOn(closeButton, Host.Rest);
        Assert.False(PanelOf(closeButton).activeSelf);
        Assert.Equal(0f, menu.layout.transform.localScale.y, 5);
        Assert.True(LogoAlpha() >= 1);
        Assert.True(menu.buttons[word].activeSelf);
        Assert.True(menu.mouseHover.GetComponent<Animator>().GetBool("MouseLeave"));
    }

    [Fact]
    public void ExitPanelReturnsOnNoAndQuitsOnYes () {
        host.RestOn("Exit", Host.Rest);
        host.RestOn("No", Host.Rest);
        Assert.False(PanelOf("No").activeSelf);
        Assert.True(LogoAlpha() >= 1);
        Assert.True(Application.isPlaying);
        host.RestOn("Exit", Host.Rest);
        Assert.True(PanelOf("Yes").activeSelf);
        // Yes ends the run. After that, Host.Run does nothing, because its loop checks
        // Application.isPlaying.
        host.RestOn("Yes", Host.Rest);
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void LeavingBeforeTheDwellOpensNothing () {
        // A 1 s rest is shorter than the dwell. The extra Run shows that nothing opens after the
        // cursor has left.
        host.RestOn("Credit", 1f);
        host.Run(Host.Rest);
        Assert.False(PanelOf("CloseCredit").activeSelf);
        Assert.False(menu.black.activeSelf);
        Assert.True(LogoAlpha() >= 1);
    }

    [Fact]
    public void HoversOnTheMenuAreIgnoredWhileBlackIsActive () {
        // Setting black active by hand stands for an open panel. Hovers on the menu buttons then
        // give no sprite, no sound, no flag and no fade.
        menu.black.SetActive(true);
        Engine.Meet(menu.cursor, menu.buttons["Play"]);
        host.Run(Host.Rest);
        Assert.False(menu.buttons["Play"].GetComponent<Button>().button_hover.activeSelf);
        Assert.False(menu.cursor.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("MsgPlay"));
        Assert.False(menu.black2.activeSelf);
    }
}
