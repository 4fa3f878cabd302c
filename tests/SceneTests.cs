/*
 * Builds scene components in code under the test scene's root, drives them with fixed frame steps
 * and checks their visible state, save files and the active scene. Each test calls TestGame.Reset
 * first, and Boot when audio or saves are needed. Objects are created inactive, their fields are
 * wired, and then they are activated, so each component's start-up sees the wiring.
 */
using System.Collections.Generic;
using DragonBones;
using Transform = UnityEngine.Transform;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
    /// <summary>
    /// Builds the story inactive so every StoryScene field, including one UIStep per text in the
    /// given order, is set before the component wakes.
    /// </summary>
    static StoryScene Story(params string[] texts)
    {
        GameObject go = Build.Obj("Story", TestGame.Root.transform);
        go.SetActive(false);
        StoryScene story = go.AddComponent<StoryScene>();
        // The replay test expects the button to show the second entry, Back, when LookStory is
        // set.
        story.m_String = new List<string> { "Skip", "Back" };
        story.m_BtnText = Build.Add<Text>("Btn", go.transform);
        story.m_StepList = new List<UIStep>();
        foreach (string text in texts)
        {
            UIStep step = Build.Add<UIStep>("Step", go.transform);
            step.m_CanvasGroup = step.gameObject.AddComponent<CanvasGroup>();
            step.m_Text = step.gameObject.AddComponent<Text>();
            step.m_Text.text = text;
            story.m_StepList.Add(step);
        }
        go.SetActive(true);
        return story;
    }

    [Fact]
    public void StoryTypesItsStepsInOrderThenFadesToSelection()
    {
        TestGame.Reset("StoryScene");
        TestGame.Boot();
        StoryScene story = Story("Hello", "World!");
        Text first = story.m_StepList[0].m_Text, last = story.m_StepList[1].m_Text;
        // At 0.3 s the test expects: three characters of the first step typed, the second step
        // still empty, the story flag in GlobalData.json, Select music playing and a fade-in
        // partway done.
        TestGame.Frames(0.3f);
        Assert.Equal("Hel", first.text);
        Assert.Equal("", last.text);
        Assert.Contains("\"StoryStutas\":true", TestGame.SaveFile("GlobalData.json"));
        Assert.Equal("Select", AudioController.Instance.m_BGMAudioSource.clip.name);
        Assert.InRange(TestGame.Find("Fade(Clone)").GetComponent<Image>().color.a, 0.1f, 0.99f);
        TestGame.Frames(1);
        Assert.Null(TestGame.Find("Fade(Clone)"));

        // Cumulative times: at 6.8 s the first step is hidden and the second is partly typed. At
        // 10 s it reads World! with no fade. At 10.5 s a fade exists and the last step stays
        // visible. At 11.5 s SelectScene is active.
        TestGame.Frames(5.5f);
        Assert.False(first.gameObject.activeSelf);
        Assert.StartsWith("W", last.text);
        Assert.InRange(last.text.Length, 1, 5);
        TestGame.Frames(3.2f);
        Assert.Equal("World!", last.text);
        Assert.Null(TestGame.Find("Fade(Clone)"));
        TestGame.Frames(0.5f);
        Assert.NotNull(TestGame.Find("Fade(Clone)"));
        Assert.True(last.gameObject.activeSelf);
        TestGame.Frames(1);
        Assert.Equal("SelectScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StoryReplaySkipsBackHome()
    {
        TestGame.Reset("StoryScene");
        TestGame.Boot();
        // With LookStory set, the story is a replay, so the button reads Back and skipping returns
        // home.
        ConfigData.Instance.LookStory = true;
        StoryScene story = Story("Hello", "World!");
        TestGame.Frames(0.1f);
        Assert.Equal("Back", story.m_BtnText.text);
        story.ClickedSkipBtn();
        Assert.Equal("Back", Build.LastSound);
        // The scene is unchanged 0.95 s after the click and HomeScene is active 0.1 s later, so
        // the switch comes just over a second after the click.
        TestGame.Frames(0.95f);
        Assert.Equal("StoryScene", SceneManager.GetActiveScene().name);
        TestGame.Frames(0.1f);
        Assert.Equal("HomeScene", SceneManager.GetActiveScene().name);
        Assert.False(ConfigData.Instance.LookStory);
        // Frames(20, 0.1f) runs 200 steps of 0.1 s, checking that no later story step loads
        // another scene.
        TestGame.Frames(20, 0.1f);
        Assert.Equal("HomeScene", SceneManager.GetActiveScene().name);
    }

    static SpriteRenderer Strip(Transform parent, float y)
    {
        SpriteRenderer r = Build.Add<SpriteRenderer>("Strip", parent);
        r.gameObject.AddComponent<ObjectAttr>();
        r.transform.localPosition = new Vector3(0, y, 0);
        return r;
    }

    /// <summary>
    /// Only the red and blue channels are compared, which is enough to tell pure red from pure
    /// blue.
    /// </summary>
    static bool Near(Color a, Color b) => Mathf.Abs(a.r - b.r) + Mathf.Abs(a.b - b.b) < 0.1f;

    [Fact]
    public void BackgroundScrollsLoopsCyclesColoursAndSpeedsUp()
    {
        TestGame.Reset();
        Color red = new Color(1, 0, 0), blue = new Color(0, 0, 1);
        GameObject go = Build.Obj("BackGround");
        go.SetActive(false);
        BackGround bg = go.AddComponent<BackGround>();
        // At speed -10 the object moves down 10 units per second, so it is at y = -20 after 2 s in
        // all.
        bg.m_Speed = -10;
        bg.m_Color = new List<Color> { red, blue };
        SpriteRenderer low = Strip(go.transform, 0), high = Strip(go.transform, 10.24f);
        go.SetActive(true);
        // Both strips share one colour at 0.9 s and the other colour a second later; which colour
        // comes first is not fixed.
        TestGame.Frames(0.9f);
        Color now = Near(low.color, red) ? red : blue;
        Assert.True(Near(low.color, now) && Near(high.color, now));
        TestGame.Frames(1);
        Assert.True(Near(low.color, now.r == 1 ? blue : red));
        TestGame.Frames(0.1f);

        // At root y -20 the low strip, which started at 0, has been lifted two strip heights to
        // 20.48 while the high one is still at 10.24. At root y -21 the high strip's world y would
        // be -10.76, and it has jumped to 30.72, so the strips leapfrog.
        Assert.Equal(-20f, go.transform.position.y, 2);
        Assert.Equal(20.48f, low.transform.localPosition.y, 2);
        Assert.Equal(10.24f, high.transform.localPosition.y, 2);
        TestGame.Frames(0.1f);
        Assert.Equal(30.72f, high.transform.localPosition.y, 2);

        // After these calls the test expects ten times the base speed half a second on (10 units
        // per 0.1 s), then back to 10 units per second a second later.
        bg.SetMultipleRate("0.1-1-0.1");
        bg.SetMultipleRate("1");
        TestGame.Frames(0.5f);
        float y = go.transform.position.y;
        TestGame.Frames(0.1f);
        Assert.Equal(y - 10, go.transform.position.y, 2);
        TestGame.Frames(1);
        y = go.transform.position.y;
        TestGame.Frames(0.1f);
        Assert.Equal(y - 1, go.transform.position.y, 2);
    }

    [Fact]
    public void CameraAndCanvasFitTheScreen()
    {
        TestGame.Reset();
        try
        {
            // Worked case: 5.12 × 2340 / 1920 = 6.24. The camera is raised by size - 5.12 (0, then
            // 1.12), so its bottom edge stays at -5.12.
            foreach (var (w, h, size, match) in new[] { (1080, 1920, 5.12f, 1f), (1080, 2340, 6.24f, 0f) })
            {
                Screen.width = w;
                Screen.height = h;
                GameObject cam = Build.Obj("Camera");
                cam.SetActive(false);
                Camera camera = cam.AddComponent<Camera>();
                cam.AddComponent<GameCamera>();
                cam.SetActive(true);
                Assert.Equal(size, camera.orthographicSize, 3);
                Assert.Equal(size - 5.12f, cam.transform.position.y, 3);
                Assert.Equal(-1, cam.transform.position.z);
                GameObject canvas = Build.Obj("Canvas");
                canvas.SetActive(false);
                CanvasScaler scaler = canvas.AddComponent<CanvasScaler>();
                canvas.AddComponent<CanvasFit>();
                canvas.SetActive(true);
                Assert.Equal(match, scaler.matchWidthOrHeight);
            }
        }
        finally
        {
            // Screen size is global, so it is restored even when an assertion fails.
            Screen.width = 1080;
            Screen.height = 1920;
        }
    }

    [Fact]
    public void StarsTwinkleLayersTrailsAndFallenPickupsAreSet()
    {
        TestGame.Reset();
        GameObject stars = Build.Obj("Stars");
        stars.SetActive(false);
        stars.AddComponent<Star>();
        Image star = Build.Add<Image>("Star", stars.transform);
        stars.SetActive(true);
        GameObject group = Build.Obj("Group");
        // Children are expected to be sorted by name: Static1 goes to layer 9 and Moving keeps
        // layer 0.
        GameObject still = Build.Obj("Static1", group.transform), moving = Build.Obj("Moving", group.transform);
        group.AddComponent<GroupObstacleAttr>();
        Assert.Equal(9, still.layer);
        Assert.Equal(0, moving.layer);
        TrailRenderer trail = Build.Add<TrailRenderer>("Trail", null);
        trail.gameObject.AddComponent<RendererSortingOrder>();
        Gem gem = Build.Add<Gem>("Gem", null), lowGem = Build.Add<Gem>("Gem", null);
        Soul soul = Build.Add<Soul>("Soul", null), lowSoul = Build.Add<Soul>("Soul", null);
        // Pickups just above y -20 should survive and those just below should be destroyed by 0.3
        // s.
        gem.transform.position = soul.transform.position = new Vector3(0, -19.9f, 0);
        lowGem.transform.position = lowSoul.transform.position = new Vector3(0, -20.1f, 0);

        TestGame.Frames(0.3f);
        Assert.True(star.color.a < 1);
        Assert.Equal(1, trail.sortingOrder);
        // Unity's overloaded == makes a destroyed component equal null.
        Assert.True(gem != null && soul != null && lowGem == null && lowSoul == null);
        float lo = 1, hi = 0;
        // Forty samples 0.05 s apart cover two seconds, during which the star alpha must dip under
        // 0.1 and rise over 0.7.
        for (int i = 0; i < 40; i++)
        {
            TestGame.Frames(0.05f);
            lo = System.Math.Min(lo, star.color.a);
            hi = System.Math.Max(hi, star.color.a);
        }
        Assert.True(lo < 0.1f && hi > 0.7f);
    }

    [Fact]
    public void ItemVisualsLoadByPathAndId()
    {
        TestGame.Reset();
        Transform root = TestGame.Root.transform;
        GirlStutas girl = Build.Add<GirlStutas>("Girl", root);
        Build.Obj("NoClear", girl.transform);
        girl.Path = "UI";
        girl.ID = 10002;
        BalloonStutas balloon = Build.Add<BalloonStutas>("Balloon", root);
        balloon.Path = "UI";
        balloon.ID = 10001;
        ShieldStutas shield = Build.Add<ShieldStutas>("Shield", root);
        shield.Path = "UI";
        shield.ID = 10003;
        ProtectStutas protect = Build.Add<ProtectStutas>("Protect", root);
        protect.Path = "Game";
        protect.ID = 10001;
        // One frame lets each component load the prefab named by its ID under its Path. Clones are
        // named after the ID, and the protect object should deactivate itself.
        TestGame.Frames(0.05f);
        Assert.Equal("normal", girl.m_Girl.GetComponentInChildren<UnityArmatureComponent>().animation.lastAnimationName);
        Assert.Equal("10002(Clone)", girl.m_Girl.name);
        Assert.Same(balloon.transform, balloon.m_Balloon.transform.parent);
        Assert.Equal("10001(Clone)", balloon.m_Balloon.name);
        Assert.Equal("10003(Clone)", shield.m_Shield.name);
        Assert.Equal("10001(Clone)", protect.m_Protect.name);
        Assert.False(protect.gameObject.activeSelf);

        // Reloading swaps the clone: the girl keeps NoClear plus the new 10000 clone, and the
        // balloon keeps only the 10002 clone.
        girl.ID = 10000;
        girl.Loading();
        balloon.ID = 10002;
        balloon.Loading();
        TestGame.Frames(0.05f);
        Assert.Equal(new[] { "NoClear", "10000(Clone)" }, new[] { girl.transform.GetChild(0).name, girl.transform.GetChild(1).name });
        Assert.Equal(2, girl.transform.childCount);
        Assert.Equal(1, balloon.transform.childCount);
        Assert.Equal("10002(Clone)", balloon.transform.GetChild(0).name);
    }
}
