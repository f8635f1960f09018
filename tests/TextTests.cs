/*
 * Tests the title language and three fading texts. Each scene is built by Scenes, and the shared
 * player loop is then advanced frame by frame. Fade checks count the step taken on enable plus one
 * step for each frame run.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The title scene and the fading texts, built as the example builds them. A script that fades starts
// its first step when it is switched on, then takes one step each frame.
public class TextTests
{
    private static void Frames(int count)
    {
        // Turns a frame count into seconds for the player loop.
        PlayerLoop.Run(count * PlayerLoop.FrameLength);
    }

    [Theory]
    [InlineData("ko-KR", "소녀전차")]
    [InlineData("fr-FR", "The GIRL's TANK")]
    public void TitleFollowsTheSystemLanguage(string culture, string title)
    {
        CultureInfo before = CultureInfo.CurrentUICulture;
        // The culture is restored in finally so that later tests see the original one even if an
        // assert fails.
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        try
        {
            LanguageSetting setting = Scenes.BuildTitle(out Image touchToStart);
            Frames(1);
            Assert.Equal(title, setting.m_TitleText.text);
            Assert.Equal(title, setting.m_TitleTextShadow.text);
        }
        finally
        {
            CultureInfo.CurrentUICulture = before;
        }
    }

    [Fact]
    public void TouchToStartFadesByPointEightOver20FramesAndBack()
    {
        Scenes.BuildTitle(out Image image);
        // The step on enable already lowers alpha by 0.04; 19 more frames give 1 - 20 × 0.04 =
        // 0.2.
        Assert.Equal(0.96f, image.color.a, 4);
        Frames(19);
        Assert.Equal(0.2f, image.color.a, 4);
        Frames(20);
        Assert.Equal(1f, image.color.a, 4);
        Frames(20);
        Assert.Equal(0.2f, image.color.a, 4);

        // Switched off mid-fade, it starts again from full alpha.
        image.gameObject.SetActive(false);
        image.gameObject.SetActive(true);
        Assert.Equal(0.96f, image.color.a, 4);
    }

    [Fact]
    public void GameOverFadesFromWhiteOver100FramesThenLoadsTheStartScene()
    {
        Scenes.BuildGame(0, 0);
        Text text = Scenes.ShowGameOver();
        // The step on enable plus 99 frames is 100 steps of 0.01, bringing alpha from 1 to 0 while
        // the object stays on.
        Frames(99);
        Assert.Equal((1f, 1f, 1f), (text.color.r, text.color.g, text.color.b));
        Assert.Equal(0f, text.color.a, 3);
        Assert.True(text.gameObject.activeSelf);
        Assert.Equal("game", SceneManager.GetActiveScene().name);

        // The hundredth frame switches the text off and loads the start scene.
        Frames(1);
        Assert.False(text.gameObject.activeSelf);
        Assert.Equal("start", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void NotiTextFadesOver50FramesThenHidesWithItsAlphaBackAtOne()
    {
        GameManager game = Scenes.BuildGame(0, 0);
        Frames(1);
        Text text = game.notiText.GetComponent<Text>();
        game.notiText.SetActive(true);
        // The step on enable plus 48 frames gives 1 - 49 × 0.02 = 0.02.
        Frames(48);
        Assert.Equal(0.02f, text.color.a, 4);
        Assert.True(game.notiText.activeSelf);

        Frames(1);
        Assert.False(game.notiText.activeSelf);
        Assert.Equal(1f, text.color.a);

        game.notiText.SetActive(true);
        Assert.Equal(0.98f, text.color.a, 4);
    }
}
