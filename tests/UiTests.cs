/*
 * Builds UI pieces through UILayer or in code, advances frames and checks their visible state. The
 * fade and tip tests set Time.timeScale to 0 first, so they pass only if those animations run on
 * unscaled time. The last test checks that the unlock prompt's OK button lifts a pause and goes
 * home.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
    [Fact]
    public void FadeRunsBothWaysInRealTimeAndCallsBack()
    {
        TestGame.Reset();
        Time.timeScale = 0;
        string calls = "";
        // A show-fade starts opaque, fades within a second and destroys itself, and the callback
        // receives false.
        UILayer.ShowFade(true, show => calls += show);
        TestGame.Frames(0.05f);
        Image shown = TestGame.Find("Fade(Clone)").GetComponent<Image>();
        Assert.InRange(shown.color.a, 0.9f, 1);
        TestGame.Frames(1);
        Assert.True(shown == null);
        Assert.Equal("False", calls);

        // A hide-fade starts clear and reaches alpha 1, then stays, and the callback receives
        // true.
        UILayer.ShowFade(false, show => calls += show);
        TestGame.Frames(0.05f);
        Image hidden = TestGame.Find("Fade(Clone)").GetComponent<Image>();
        Assert.InRange(hidden.color.a, 0, 0.1f);
        TestGame.Frames(1);
        Assert.Equal(1, hidden.color.a);
        Assert.Equal("FalseTrue", calls);
        TestGame.Frames(0.1f);
        Assert.True(hidden != null);
    }

    [Fact]
    public void TextTipsShowTheirTipAndGoAwayWhilePaused()
    {
        TestGame.Reset();
        Time.timeScale = 0;
        UILayer.ShowTextTips(TextTips.Tips.NotSoul);
        TestGame.Frames(0.05f);
        TextTips tips = TestGame.Find("TextTips(Clone)").GetComponent<TextTips>();
        // The tip should fade in over 1.5 s and be destroyed by 3 s.
        Assert.Equal("Not enough souls!", tips.m_Text.text);
        Assert.InRange(tips.m_Group.alpha, 0, 0.2f);
        TestGame.Frames(1.5f);
        Assert.Equal(1, tips.m_Group.alpha);
        TestGame.Frames(1.5f);
        Assert.True(tips == null);
    }

    [Fact]
    public void NoTouchHidesAtStartAndAfterItsTime()
    {
        TestGame.Reset();
        NoTouch block = Build.Add<NoTouch>("NoTouch", TestGame.Root.transform);
        TestGame.Frames(0.05f);
        Assert.False(block.gameObject.activeSelf);
        // Show(0.5) hides after half a second: the block is active at 0.4 s and inactive at 0.55
        // s.
        block.Show(0.5f);
        TestGame.Frames(0.4f);
        Assert.True(block.gameObject.activeSelf);
        TestGame.Frames(0.15f);
        Assert.False(block.gameObject.activeSelf);
        // Hide followed by a timeless Show must cancel the pending timed hide, so the block is
        // still up 0.6 s later.
        block.Show(0.5f);
        block.Hide();
        block.Show();
        TestGame.Frames(0.6f);
        Assert.True(block.gameObject.activeSelf);
    }

    [Fact]
    public void ImageGrayTurnsTheSpriteGreyAndBack()
    {
        TestGame.Reset();
        Texture2D texture = new Texture2D(2, 1);
        texture.SetPixels(new[] { new Color(1, 0, 0, 0.5f), new Color(0, 0, 1) });
        GameObject go = Build.Obj("Icon");
        go.SetActive(false);
        Image image = go.AddComponent<Image>();
        image.sprite = Sprite.Create(texture, new Rect(0, 0, 2, 1), Vector2.zero);
        ImageGray gray = go.AddComponent<ImageGray>();
        go.SetActive(true);
        Assert.Same(texture, image.sprite.texture);
        gray.IsGray = true;
        // Grey is 0.299 r + 0.587 g + 0.114 b with alpha kept: the red half-transparent pixel
        // gives 0.299 at alpha 0.5, and the blue one gives 0.114. The source texture is unchanged,
        // and turning grey off restores it.
        Color[] pixels = image.sprite.texture.GetPixels();
        Assert.Equal(new Color(0.299f, 0.299f, 0.299f, 0.5f).ToString(), pixels[0].ToString());
        Assert.Equal(0.114f, pixels[1].g, 4);
        Assert.Equal(1, texture.GetPixels()[0].r);
        gray.IsGray = false;
        Assert.Same(texture, image.sprite.texture);
    }

    [Fact]
    public void UIDoTweenReplaysItsAnimations()
    {
        TestGame.Reset();
        GameObject go = Build.Obj("Panel");
        DOTweenAnimation anim = go.AddComponent<DOTweenAnimation>();
        anim.endValueV3 = new Vector3(2, 2, 2);
        go.AddComponent<UIDoTween>().m_Animation.Add(anim);
        // The tween should reach scale 2 by 1.1 s. RePlay snaps back to 1 at once, is partway at
        // 0.5 s and is done by 1.05 s.
        TestGame.Frames(1.1f);
        Assert.Equal(2, go.transform.localScale.x, 3);
        go.GetComponent<UIDoTween>().RePlay();
        Assert.Equal(1, go.transform.localScale.x);
        TestGame.Frames(0.5f);
        Assert.InRange(go.transform.localScale.x, 1.5f, 1.9f);
        TestGame.Frames(0.55f);
        Assert.Equal(2, go.transform.localScale.x, 3);
    }

    [Fact]
    public void UnlockGotoResumesAndGoesHome()
    {
        TestGame.Reset();
        TestGame.Boot();
        // Pausing sets time scale to 0. OK should restore it to 1, play Ok1 and reach HomeScene by
        // the next frame.
        Build.World().PauseGame();
        UILayer.ShowUnlockGoto();
        TestGame.Frames(0.05f);
        TestGame.Click("UnlockGoto(Clone)", "OK");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Ok1", Build.LastSound);
        TestGame.Frames(0.05f);
        Assert.Equal("HomeScene", SceneManager.GetActiveScene().name);
    }
}
