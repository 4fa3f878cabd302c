/*
 * Boots the game against a fresh or pre-written save folder and checks what start-up writes and
 * loads. The tests cover first-launch defaults, gift claims cleared only when the saved weekday
 * differs from today's, and saved mute flags. They also check that the booted AudioController
 * stays the singleton when another script on the boot object calls it while waking.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    /// <summary>
    /// Plays a sound as it wakes, before the sound controller has woken.
    /// </summary>
    class PlaysOnAwake : MonoBehaviour
    {
        void Awake()
        {
            AudioController.Instance.PlaySound("Ok1");
        }
    }

    [Fact]
    public void FirstStartWritesTheFirstLaunchDefaults()
    {
        TestGame.Reset();
        // With no save files, start-up writes three shields, the guide flag, today's weekday, an
        // unlocked first select entry, and ID 10000 as the first entry of each item file.
        AudioController audio = TestGame.Boot();

        JObject global = JObject.Parse(TestGame.SaveFile("GlobalData.json"));
        Assert.Equal(3, (int)global["ShieldCount"]);
        Assert.True((bool)global["GuideStutas"]);
        Assert.Equal((int)DateTime.Now.DayOfWeek, (int)global["WeekDay"]);
        Assert.True((bool)JArray.Parse(TestGame.SaveFile("SelectData.json"))[0]["Lock"]);
        foreach (string file in new[] { "CharactersData.json", "BalloonData.json", "ShieldData.json" })
        {
            Assert.Equal(10000, (int)JArray.Parse(TestGame.SaveFile(file))[0]["ID"]);
        }
        Assert.Equal(4, ConfigData.Instance.SelectData.GetCount());
        Assert.False(audio.GetMusicMute());
        Assert.True(DontDestroy.IsDontDestroy);
    }

    [Fact]
    public void AScriptWakingBeforeTheSoundControllerGetsTheBootOne()
    {
        TestGame.Reset();
        // Boot adds PlaysOnAwake between DontDestroy and AudioController on the inactive boot
        // object.
        AudioController audio = TestGame.Boot(typeof(PlaysOnAwake));
        TestGame.Frames(0.1f);

        Assert.Same(audio, AudioController.Instance);
        Assert.NotNull(GameObject.Find("[DontDestroy]"));
    }

    [Fact]
    public void StartOnAnotherWeekdayClearsGiftClaimsAndAppliesSavedMute()
    {
        TestGame.Reset();
        // Tomorrow's weekday wraps with % 7: Saturday (6) gives Sunday (0).
        int other = ((int)DateTime.Now.DayOfWeek + 1) % 7;
        TestGame.WriteSave("GlobalData.json", "{\"ShieldCount\":1,\"WeekDay\":" + other + ",\"MusicMute\":true,\"SoundMute\":true}");
        TestGame.WriteSave("GiftData.json", "[{\"Index\":0,\"Reward\":true},{\"Index\":2,\"Reward\":true}]");
        AudioController audio = TestGame.Boot();

        Assert.False(SaveData.Instance.GiftData.GetDataWithIndex(2).Reward);
        Assert.DoesNotContain("true", TestGame.SaveFile("GiftData.json"));
        Assert.Equal(1, SaveData.Instance.GlobalData.Data.ShieldCount);
        Assert.True(audio.GetMusicMute());
        Assert.True(audio.GetSoundMute());
    }

    [Fact]
    public void StartOnTheSameWeekdayKeepsGiftClaims()
    {
        TestGame.Reset();
        TestGame.WriteSave("GlobalData.json", "{\"WeekDay\":" + (int)DateTime.Now.DayOfWeek + "}");
        TestGame.WriteSave("GiftData.json", "[{\"Index\":1,\"Reward\":true}]");
        TestGame.Boot();

        Assert.True(SaveData.Instance.GiftData.GetDataWithIndex(1).Reward);
    }
}
