/*
 * Plays the in-game parts against scene objects built in code. Build puts together the GameWorld
 * and its children the way a scene holds them. The tests drive audio, the pause guide, the guided
 * pointer, unlock tasks, the try and shield dialogs, collisions and pickups by sending Unity
 * messages and advancing frames. Several tests pause through GameWorld and then check that closing
 * a dialog sets Time.timeScale back to 1. Results are read from components, the sound source's
 * one-shot list, Analytics events, ConfigData counters and the JSON save files.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The few scene objects a job needs, built as a scene holds them.
/// </summary>
static class Build
{
    /// <summary>
    /// With no parent the object stays at the root. SetParent with false keeps local values, so a
    /// child sits at its parent's origin.
    /// </summary>
    public static GameObject Obj(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    public static T Add<T>(string name, Transform parent) where T : Component => Obj(name, parent).AddComponent<T>();

    /// <summary>
    /// GameWorld with its texts, and its shield and saveme dialog hidden.
    /// </summary>
    public static GameWorld World()
    {
        GameObject go = Obj("GameWorld", TestGame.Root.transform);
        // Kept inactive while fields are assigned. Unity only runs the new GameWorld's Awake and
        // OnEnable on reactivation, by which time every reference is set.
        go.SetActive(false);
        GameWorld w = go.AddComponent<GameWorld>();
        w.m_GemText = Add<Text>("Gem", go.transform);
        w.m_SoulText = Add<Text>("Soul", go.transform);
        w.Protect = Obj("Protect", go.transform);
        w.Protect.SetActive(false);
        w.SavemeDialog = Add<SavemeDialog>("Saveme", go.transform);
        w.SavemeDialog.gameObject.SetActive(false);
        go.SetActive(true);
        return w;
    }

    /// <summary>
    /// Name of the latest one-shot clip; Last throws if nothing has played yet.
    /// </summary>
    public static string LastSound => AudioController.Instance.m_SoundAudioSource.oneShots.Last().name;

    /// <summary>
    /// True if any recorded Analytics event has this name.
    /// </summary>
    public static bool Tracked(string name) => Analytics.Events.Any(e => e.Key == name);
}

public class PlayTests
{
    [Fact]
    public void MusicFadesInAndANewTrackFadesTheOldOneOutFirst()
    {
        TestGame.Reset();
        AudioController audio = TestGame.Boot();
        AudioSource bgm = audio.m_BGMAudioSource;
        audio.PlayMusic("Select");
        Assert.Equal("Select", bgm.clip.name);
        Assert.True(bgm.isPlaying);
        // A new track starts at volume 0 and reaches 1 after about a second of frames.
        Assert.Equal(0, bgm.volume);
        TestGame.Frames(1.05f);
        Assert.Equal(1, bgm.volume);

        // The unknown Nope leaves Select playing. Asking for Gem fades Select out for about a
        // second before the clip switches, then Gem fades in over another second.
        audio.PlayMusic("Nope");
        audio.PlayMusic("Gem");
        audio.PlayMusic("Gem");
        TestGame.Frames(0.5f);
        Assert.Equal("Select", bgm.clip.name);
        Assert.InRange(bgm.volume, 0.1f, 0.9f);
        TestGame.Frames(0.55f);
        Assert.Equal("Gem", bgm.clip.name);
        TestGame.Frames(1.05f);
        Assert.Equal(1, bgm.volume);

        // After StopMusic, asking for the same track again starts it playing.
        audio.StopMusic();
        Assert.False(bgm.isPlaying);
        audio.PlayMusic("Gem");
        TestGame.Frames(1.05f);
        Assert.True(bgm.isPlaying);
    }

    [Fact]
    public void SoundsPlayLoopMuteStopPauseAndResume()
    {
        TestGame.Reset();
        AudioController audio = TestGame.Boot();
        AudioSource bgm = audio.m_BGMAudioSource, sound = audio.m_SoundAudioSource;
        // Unknown names are skipped, so only Die and Gem are recorded.
        audio.PlaySound("Die");
        audio.PlaySound("Nope");
        audio.PlaySound("Gem");
        Assert.Equal(new[] { "Die", "Gem" }, sound.oneShots.Select(c => c.name));
        audio.PlaySoundLoop("Soul");
        Assert.True(sound.isPlaying && sound.loop);
        Assert.Equal("Soul", sound.clip.name);
        // StopSound stops the loop and also clears the one-shot list.
        audio.StopSound();
        Assert.False(sound.isPlaying);
        Assert.Empty(sound.oneShots);

        // Each Change call flips its own flag only.
        audio.ChangeMusicMute();
        audio.ChangeSoundMute();
        Assert.True(audio.GetMusicMute() && audio.GetSoundMute());
        audio.ChangeSoundMute();
        Assert.False(audio.GetSoundMute());

        audio.PlayMusic("Select");
        audio.PasueMusic();
        Assert.False(bgm.isPlaying);
        audio.ResmaeMusic();
        Assert.True(bgm.isPlaying);
        // Volumes are applied directly to the two sources.
        audio.SetMusicValue(0.3f);
        audio.SetSoundValue(0.6f);
        Assert.Equal(0.3f, bgm.volume);
        Assert.Equal(0.6f, sound.volume);
    }

    /// <summary>
    /// Built inactive so that Guide starts with every reference set. The bloom component is handed
    /// in as the UI camera field.
    /// </summary>
    static Guide NewGuide(BloomEffect bloom)
    {
        GameObject go = Build.Obj("Guide", TestGame.Root.transform);
        go.SetActive(false);
        Guide guide = go.AddComponent<Guide>();
        guide.m_UICamera = bloom;
        guide.m_TimeImage = Build.Add<Image>("Time", go.transform);
        guide.m_TimeText = Build.Add<Text>("Count", go.transform);
        guide.m_Close = Build.Obj("Close", go.transform);
        guide.m_TouchTips = Build.Obj("Touch", go.transform);
        go.SetActive(true);
        return guide;
    }

    [Fact]
    public void GuideCountsFiveRealSecondsWhilePausedThenClosesAndResumes()
    {
        TestGame.Reset();
        TestGame.Boot();
        GameWorld world = Build.World();
        BloomEffect bloom = Build.Add<BloomEffect>("UICamera", null);
        bloom.enabled = false;
        Guide guide = NewGuide(bloom);
        // Pausing sets timeScale to 0, yet the countdown still advances, so it does not depend on
        // scaled time. Bloom turns on while the guide shows.
        world.PauseGame();
        TestGame.Frames(0.05f);
        Assert.True(bloom.enabled);
        Assert.Equal("5", guide.m_TimeText.text);
        Assert.False(guide.m_Close.activeSelf);

        // With about 2.85 of the 5 seconds left, the text shows 3 and the fill lies between 0.5
        // and 0.65.
        TestGame.Frames(2.1f);
        Assert.Equal("3", guide.m_TimeText.text);
        Assert.InRange(guide.m_TimeImage.fillAmount, 0.5f, 0.65f);
        // Close is ignored before the countdown ends: the guide stays, time stays paused, and
        // GuideStutas is still true in memory.
        guide.ClickedCloseBtn();
        TestGame.Frames(2.7f);
        Assert.True(guide != null);
        Assert.Equal(0, Time.timeScale);
        Assert.True(SaveData.Instance.GlobalData.Data.GuideStutas);

        // At five seconds the count reaches 0, Close and the touch hint appear, and GuideStutas
        // false is written to the save file.
        TestGame.Frames(0.3f);
        Assert.Equal("0", guide.m_TimeText.text);
        Assert.True(guide.m_Close.activeSelf && guide.m_TouchTips.activeSelf);
        Assert.Contains("\"GuideStutas\":false", TestGame.SaveFile("GlobalData.json"));
        // This time Close destroys the guide, turns bloom off and resumes time.
        guide.ClickedCloseBtn();
        TestGame.Frames(0.05f);
        Assert.True(guide == null);
        Assert.False(bloom.enabled);
        Assert.Equal(1, Time.timeScale);

        // With GuideStutas now false, a new Guide destroys itself at once and leaves bloom off.
        Guide seen = NewGuide(bloom);
        TestGame.Frames(0.05f);
        Assert.True(seen == null);
        Assert.False(bloom.enabled);
    }

    [Fact]
    public void GuidePointerLiftsNamedTargetsAndEndsOnAMissingOne()
    {
        TestGame.Reset("HomeScene");
        TestGame.Boot();
        Transform root = TestGame.Root.transform;
        GameObject play = Build.Obj("Play", root);
        play.transform.localPosition = new Vector3(3, 4, 0);
        UIGuidTips tips = UILayer.ShowGuidedTips();
        // While one instance is alive, ShowGuidedTips returns it instead of making another.
        Assert.Same(tips, UILayer.ShowGuidedTips());
        // The first name matches no object. The pointer appears between 0.05 and 0.15 seconds
        // later, at the target's position.
        tips.ShowTips("None", "Play");
        TestGame.Frames(0.05f);
        Assert.False(tips.m_Tips.gameObject.activeSelf);
        TestGame.Frames(0.1f);
        Assert.True(tips.m_Tips.gameObject.activeSelf);
        Assert.Equal(new Vector3(3, 4, 0), tips.m_Tips.position);
        // The target is lifted with an override Canvas at order 9 and given a GraphicRaycaster so
        // it still receives clicks.
        Canvas lifted = play.GetComponent<Canvas>();
        Assert.True(lifted.overrideSorting);
        Assert.Equal(9, lifted.sortingOrder);
        Assert.NotNull(play.GetComponent<GraphicRaycaster>());

        GameObject shop = Build.Obj("Shop", root);
        // Moving on puts the previous target's order back to 0 and lifts the new one.
        tips.ShowTips("Play", "Shop");
        TestGame.Frames(0.15f);
        Assert.Equal(0, lifted.sortingOrder);
        Assert.Equal(9, shop.GetComponent<Canvas>().sortingOrder);

        // A target that cannot be found ends the guide, and the tips object is destroyed.
        tips.ShowTips("Shop", "Missing");
        TestGame.Frames(0.05f);
        Assert.True(tips == null);
        UIGuidTips next = UILayer.ShowGuidedTips();
        Assert.NotSame(tips, next);
        // HideTips also destroys the tips and saves ChapterGuide as true.
        next.HideTips();
        TestGame.Frames(0.05f);
        Assert.True(next == null);
        Assert.Contains("\"ChapterGuide\":true", TestGame.SaveFile("GlobalData.json"));
    }

    [Fact]
    public void TaskUnlocksTheFirstQualifyingItemAndLockTipsUsesIt()
    {
        TestGame.Reset("HomeScene");
        TestGame.Boot();
        UnLockTaskSaveData tasks = SaveData.Instance.UnlockTaskData;
        // Two completions of task 10003 are not enough. The third unlocks an item and returns its
        // UI prefab path, and later calls return empty once it is unlocked.
        tasks.AddTimes(10003, 2);
        Assert.Equal("", JudgeLock.JudgeLockStutas(10003));
        tasks.AddTimes(10003, 1);
        string path = JudgeLock.JudgeLockStutas(10003);
        Assert.Equal("Girl/UI/10003", path);
        Assert.Equal("", JudgeLock.JudgeLockStutas(10003));
        // Task 10007 with three completions unlocks shield 10003, so a task ID is not the ID of
        // the item it unlocks.
        tasks.AddTimes(10007, 3);
        Assert.Equal("Shield/UI/10003", JudgeLock.JudgeLockStutas(10007));

        bool changed = false;
        NotificationCenter.Instance.AddEventListener((uint)EventEnum.Lock_Change, d => changed = true);
        UILayer.ShowLockTips(path);
        TestGame.Frames(0.05f);
        Assert.Equal("Lock", Build.LastSound);
        Transform girl = TestGame.Find("LockTips(Clone)", "Item/10003(Clone)");
        Assert.Equal(new Vector3(0, -75, 0), girl.localPosition);
        Assert.Equal(new Vector3(0.75f, 0.75f, 1), girl.localScale);
        Assert.Equal("normal", girl.GetComponentInChildren<DragonBones.UnityArmatureComponent>().animation.lastAnimationName);
        // Use closes the tips, posts Lock_Change, selects girl 10003 and saves her Lock as true.
        TestGame.Click("LockTips(Clone)", "Use");
        TestGame.Frames(0.05f);
        Assert.Null(TestGame.Find("LockTips(Clone)"));
        Assert.True(changed);
        Assert.Contains("\"SelectGirl\":10003", TestGame.SaveFile("GlobalData.json"));
        Assert.Contains("{\"ID\":10003,\"Lock\":true}", TestGame.SaveFile("CharactersData.json"));
    }

    [Fact]
    public void OneKeyTryPicksLockedSkinsAndSetsTrialsAfterTheVideo()
    {
        TestGame.Reset();
        TestGame.Boot();
        GameWorld world = Build.World();
        // Character picks fall between 10001 and 10003. Once all three balloons have Lock true,
        // the balloon pool is empty and returns 0.
        int girl = JudgeLock.GetRandomSkin(0);
        Assert.InRange(girl, 10001, 10003);
        for (int id = 10001; id <= 10003; id++) SaveData.Instance.ShopData.SetBalloonLockWithID(id, true);
        Assert.Equal(0, JudgeLock.GetRandomSkin(1));

        // Balloon 0 hides the balloon slot, while shield 10002 is shown at scale 1.5.
        UILayer.ShowTryDialog(girl, 0, 10002);
        TestGame.Frames(0.05f);
        Assert.Equal("normal", TestGame.Find("TryDialog(Clone)", "Girl/" + girl + "(Clone)").GetComponentInChildren<DragonBones.UnityArmatureComponent>().animation.lastAnimationName);
        Assert.False(TestGame.Find("TryDialog(Clone)", "Balloon").gameObject.activeSelf);
        Assert.Equal(new Vector3(1.5f, 1.5f, 1), TestGame.Find("TryDialog(Clone)", "Shield/10002(Clone)").localScale);
        // After Game_Try is posted with false, pressing Try offline plays nothing. The dialog
        // stays open and no trial is set.
        NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Game_Try, false);
        TestGame.Frames(0.05f);
        Application.internetReachability = NetworkReachability.NotReachable;
        TestGame.Click("TryDialog(Clone)", "Try");
        TestGame.Frames(0.05f);
        Assert.NotNull(TestGame.Find("TryDialog(Clone)"));
        Assert.Equal(new[] { 0, 0 }, new[] { ConfigData.Instance.TryGirl, ConfigData.Instance.TryShield });

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // Online, Try plays the video, sets all three trial IDs, closes the dialog and records the
        // one-key analytics event.
        TestGame.Click("TryDialog(Clone)", "Try");
        TestGame.Frames(0.05f);
        Assert.Null(TestGame.Find("TryDialog(Clone)"));
        Assert.Equal(new[] { girl, 0, 10002 }, new[] { ConfigData.Instance.TryGirl, ConfigData.Instance.TryBalloon, ConfigData.Instance.TryShield });
        Assert.True(Build.Tracked(Platform.OneKey_TrackEvent));

        // Cancel closes the dialog and resumes time that PauseGame had stopped.
        world.PauseGame();
        UILayer.ShowTryDialog(0, 10001, 0);
        TestGame.Frames(0.05f);
        TestGame.Click("TryDialog(Clone)", "Cancel");
        TestGame.Frames(0.05f);
        Assert.Null(TestGame.Find("TryDialog(Clone)"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ShieldTipsShowTheShieldAfterTheVideoAndResume()
    {
        TestGame.Reset();
        TestGame.Boot();
        GameWorld world = Build.World();
        // Ok plays a video, then shows the shield, resumes time, records the event and leaves
        // ShieldCount at 3. The shield hides again within five seconds.
        world.PauseGame();
        UILayer.ShowShieldTips();
        TestGame.Frames(0.05f);
        TestGame.Click("ShieldTipsDialog(Clone)", "Ok");
        TestGame.Frames(0.05f);
        Assert.Null(TestGame.Find("ShieldTipsDialog(Clone)"));
        Assert.True(world.Protect.activeSelf);
        Assert.True(Build.Tracked(Platform.TryShield_TrackEvent));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(3, SaveData.Instance.GlobalData.Data.ShieldCount);
        TestGame.Frames(5);
        Assert.False(world.Protect.activeSelf);

        // Posting Vide_ShowShield with false and pressing Close each end the dialog without a
        // shield, and both resume time.
        foreach (bool close in new[] { false, true })
        {
            world.PauseGame();
            UILayer.ShowShieldTips();
            TestGame.Frames(0.05f);
            if (close) TestGame.Click("ShieldTipsDialog(Clone)", "Close");
            else NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Vide_ShowShield, false);
            TestGame.Frames(0.05f);
            Assert.Null(TestGame.Find("ShieldTipsDialog(Clone)"));
            Assert.False(world.Protect.activeSelf);
            Assert.Equal(1, Time.timeScale);
        }
    }

    /// <summary>
    /// Obstacle, Gem and Soul are the tags the collision and trigger handlers act on.
    /// </summary>
    static GameObject Tagged(string name, string tag)
    {
        GameObject go = Build.Obj(name);
        go.tag = tag;
        return go;
    }

    [Fact]
    public void ObstacleHitOpensSavemeWhenAVideoIsReadyAndAShieldIgnoresIt()
    {
        TestGame.Reset();
        TestGame.Boot();
        GameWorld world = Build.World();
        GameObject balloon = Build.Obj("Balloon");
        balloon.AddComponent<Balloon>();
        // An untagged hit is ignored, and an obstacle hit is ignored while Protect is active: no
        // death is counted and no sound plays.
        balloon.SendMessage("OnCollisionEnter2D", new Collision2D(Build.Obj("Cloud")));
        world.Protect.SetActive(true);
        balloon.SendMessage("OnCollisionEnter2D", new Collision2D(Tagged("Rock", "Obstacle")));
        Assert.Equal(0, ConfigData.Instance.DieTimes);
        Assert.Empty(AudioController.Instance.m_SoundAudioSource.oneShots);

        world.Protect.SetActive(false);
        // Without the shield, a hit plays Die, pauses time and counts a death. Because a video is
        // ready it opens Saveme, and the scene stays GameScene.
        balloon.SendMessage("OnCollisionEnter2D", new Collision2D(Tagged("Rock", "Obstacle")));
        Assert.Equal("Die", Build.LastSound);
        Assert.True(world.SavemeDialog.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, ConfigData.Instance.DieTimes);
        Assert.Equal(1, ConfigData.Instance.AllDieTimes);
        TestGame.Frames(0.05f);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ObstacleHitOfflineLoadsTheResultScene()
    {
        TestGame.Reset();
        Application.internetReachability = NetworkReachability.NotReachable;
        TestGame.Boot();
        GameWorld world = Build.World();
        // Offline no video is ready, so the hit loads ResultScene and time keeps running.
        Build.Obj("Balloon").AddComponent<Balloon>().SendMessage("OnCollisionEnter2D", new Collision2D(Tagged("Rock", "Obstacle")));
        TestGame.Frames(0.05f);
        Assert.Equal("ResultScene", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, ConfigData.Instance.AllDieTimes);
    }

    [Fact]
    public void GemAndSoulPickupsCountShowAndVanish()
    {
        TestGame.Reset();
        TestGame.Boot();
        GameWorld world = Build.World();
        GameObject shield = Build.Obj("Shield");
        shield.AddComponent<Rigidbody2D>();
        shield.AddComponent<Protection>();
        Collider2D gem = Tagged("Gem", "Gem").AddComponent<Collider2D>();
        Collider2D soul = Tagged("Soul", "Soul").AddComponent<Collider2D>();
        Collider2D rock = Tagged("Rock", "Obstacle").AddComponent<Collider2D>();
        // Frames run first so the new components have started before the triggers arrive.
        TestGame.Frames(0.05f);
        // The gem and the soul are collected and destroyed, each playing its sound and adding 1 to
        // its count. The obstacle is left in place.
        foreach (Collider2D c in new[] { gem, rock, soul }) shield.SendMessage("OnTriggerEnter2D", c);
        TestGame.Frames(0.05f);
        Assert.True(gem == null && soul == null && rock != null);
        Assert.Equal(new[] { "Gem", "Soul" }, AudioController.Instance.m_SoundAudioSource.oneShots.Select(c => c.name));
        Assert.Equal("1", world.m_GemText.text);
        Assert.Equal("1", world.m_SoulText.text);
        Assert.Equal(1, ConfigData.Instance.SoulCount);
    }
}
