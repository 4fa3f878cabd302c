/*
 * Drives the home-scene dialogs through the UI. Each test seeds save files, boots, opens a dialog
 * through UILayer, clicks named children and advances frames. It then checks child texts, sprites
 * and active flags, plus the JSON written to GlobalData.json and GiftData.json. Purchases are
 * answered by Billing.Store, whose AnswerPaid flag decides the outcome, and gift claims go through
 * a rewarded video.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialogTests
{
    static Text TextOf(string name, string path = null) => TestGame.Find(name, path).GetComponent<Text>();
    /// <summary>
    /// Reads activeSelf, so a child can count as on even while its parent is hidden.
    /// </summary>
    static bool On(string name, string path) => TestGame.Find(name, path).gameObject.activeSelf;
    static string Sprite(string name, string path = null) => TestGame.Find(name, path).GetComponent<Image>().sprite.name;
    /// <summary>
    /// Parses the file on disk, so checks see what was written rather than the in-memory state.
    /// </summary>
    static JObject Global() => JObject.Parse(TestGame.SaveFile("GlobalData.json"));

    /// <summary>
    /// Seeds the gem count and marks gift index 1 as claimed, which is why Gift1 shows Done in the
    /// gift tests.
    /// </summary>
    static void Start(int gems = 0)
    {
        TestGame.Reset("HomeScene");
        TestGame.WriteSave("GlobalData.json", "{\"GemCount\":" + gems + ",\"WeekDay\":" + (int)DateTime.Now.DayOfWeek + "}");
        TestGame.WriteSave("GiftData.json", "[{\"Index\":1,\"Reward\":true}]");
        TestGame.Boot();
    }

    /// <summary>
    /// Waits 0.2 seconds after each click so that handlers running over later frames have finished.
    /// </summary>
    static void Click(string name, string path = null)
    {
        TestGame.Click(name, path);
        TestGame.Frames(0.2f);
    }

    [Fact]
    public void GemShopBuyAnsweredUnpaidGrantsNothing()
    {
        Start(10);
        UILayer.ShowGemShopDialog();
        TestGame.Frames(0.2f);
        Assert.Equal("10", TextOf("GemShopDialog(Clone)", "Gem").text);
        Assert.Equal("100", TextOf("Item1", "Count").text);
        Assert.Equal("$0.99", TextOf("Item1", "Price").text);

        Click("Item1", "Buy");
        // An unpaid answer opens no reward dialog and leaves both the count and the label at 10,
        // even after 1.5 seconds.
        TestGame.Frames(1.5f);
        Assert.Null(TestGame.Find("RewardDialog(Clone)"));
        Assert.Equal(10, SaveData.Instance.GlobalData.Data.GemCount);
        Assert.Equal("10", TextOf("GemShopDialog(Clone)", "Gem").text);
    }

    [Fact]
    public void GemShopBuyPaidAddsTheGemsThroughTheRewardDialog()
    {
        Start(10);
        UILayer.ShowShopDialog();
        UILayer.ShowGemShopDialog();
        TestGame.Frames(0.2f);
        Click("GemShopDialog(Clone)", "Close");
        UILayer.ShowGemShopDialog();
        TestGame.Frames(0.2f);
        // From here every purchase is answered as paid.
        Billing.Store.AnswerPaid = true;

        Click("Item2", "Buy");
        // Item2 grants 500 gems, so 10 + 500 = 510. The new total shows on both open dialogs and
        // in the save.
        Assert.Equal("X500", TextOf("RewardDialog(Clone)", "Count").text);
        Assert.Equal("gem", Sprite("RewardDialog(Clone)", "Icon"));
        Assert.Equal("510", TextOf("GemShopDialog(Clone)", "Gem").text);
        Assert.Equal("510", TextOf("ShopDialog(Clone)", "Gem").text);
        Assert.Equal(510, (int)Global()["GemCount"]);

        // After Back closes the shop the gem shop is still open, and Item1 adds 100 more: 510 +
        // 100 = 610.
        Click("ShopDialog(Clone)", "Back");
        Click("Item1", "Buy");
        Assert.Equal("610", TextOf("GemShopDialog(Clone)", "Gem").text);
    }

    [Fact]
    public void GiftClaimAfterTheVideoRewardsAndIsSaved()
    {
        Start();
        UILayer.ShowGiftDialog();
        TestGame.Frames(0.2f);
        Assert.Equal("X50", TextOf("Gift0", "Count").text);
        // An unclaimed gift shows Get. The claimed gift 1 shows Done, and its button cannot be
        // pressed.
        Assert.True(On("Gift0", "GetBtn/Get"));
        Assert.False(On("Gift0", "Done"));
        Assert.True(On("Gift1", "Done"));
        Assert.False(On("Gift1", "GetBtn/Get"));
        Assert.False(TestGame.Find("Gift1", "GetBtn").GetComponent<Button>().interactable);

        // Online, claiming gift 2 plays a video first. It then shows Done, opens a reward dialog
        // with one shield, saves the claim and raises ShieldCount to 1.
        Click("Gift2", "GetBtn");
        Assert.True(On("Gift2", "Done"));
        Assert.False(TestGame.Find("Gift2", "GetBtn").GetComponent<Button>().interactable);
        Assert.Equal("shield", Sprite("RewardDialog(Clone)", "Icon"));
        Assert.Equal("X1", TextOf("RewardDialog(Clone)", "Count").text);
        Assert.True(SaveData.Instance.GiftData.GetDataWithIndex(2).Reward);
        Assert.Contains("{\"Index\":2,\"Reward\":true}", TestGame.SaveFile("GiftData.json").Replace(" ", ""));
        Assert.Equal(1, (int)Global()["ShieldCount"]);
    }

    [Fact]
    public void GiftClaimWithNoVideoReadyShowsTipZero()
    {
        TestGame.Reset("HomeScene");
        Application.internetReachability = NetworkReachability.NotReachable;
        TestGame.Boot();
        UILayer.ShowGiftDialog();
        TestGame.Frames(0.2f);

        // Offline no video is ready, so the claim shows this tip, grants nothing and leaves Get
        // visible.
        Click("Gift0", "GetBtn");
        Assert.Equal("No video is ready yet. Please try again later.", TextOf("TextTips(Clone)", "Text").text);
        Assert.Null(TestGame.Find("RewardDialog(Clone)"));
        Assert.True(On("Gift0", "GetBtn/Get"));
        Assert.False(SaveData.Instance.GiftData.GetDataWithIndex(0).Reward);
    }

    [Fact]
    public void RewardDialogGrantsAndClosesOnlyAfterItsTip()
    {
        Start();
        UILayer.ShowRewardDialog(1, 30);
        TestGame.Frames(0.2f);
        Assert.Equal("soul", Sprite("RewardDialog(Clone)", "Icon"));
        Assert.Equal("X30", TextOf("RewardDialog(Clone)", "Count").text);
        // The reward is saved as soon as the dialog opens: type 1 is souls, here 30 of them.
        Assert.Equal(30, (int)Global()["SoulCount"]);
        Assert.False(TextOf("RewardDialog(Clone)", "Tips").enabled);

        // A click before Tips is enabled does not close the dialog. After a second Tips is
        // enabled, and the next click closes it.
        Click("RewardDialog(Clone)");
        Assert.NotNull(TestGame.Find("RewardDialog(Clone)"));
        TestGame.Frames(1);
        Assert.True(TextOf("RewardDialog(Clone)", "Tips").enabled);
        Click("RewardDialog(Clone)");
        Assert.Null(TestGame.Find("RewardDialog(Clone)"));

        UILayer.ShowRewardDialog(2, 2);
        TestGame.Frames(0.2f);
        Assert.Equal("shield", Sprite("RewardDialog(Clone)", "Icon"));
        // Type 2 grants shields, and the saved count becomes 2.
        Assert.Equal(2, (int)Global()["ShieldCount"]);
    }

    [Fact]
    public void SettingsToggleMuteChangeIconsAndSave()
    {
        TestGame.Reset("HomeScene");
        AudioController audio = TestGame.Boot();
        UILayer.ShowSettingsDialog();
        TestGame.Frames(0.2f);
        Assert.Equal("music_on", Sprite("SettingsDialog(Clone)", "Music"));
        Assert.Equal("sound_on", Sprite("SettingsDialog(Clone)", "Sound"));

        // Each click flips one mute flag, swaps its icon and saves it, while the other flag keeps
        // its value.
        Click("SettingsDialog(Clone)", "Music");
        Assert.True(audio.GetMusicMute());
        Assert.Equal("music_off", Sprite("SettingsDialog(Clone)", "Music"));
        Assert.True((bool)Global()["MusicMute"]);
        Click("SettingsDialog(Clone)", "Sound");
        Assert.True(audio.GetSoundMute());
        Assert.Equal("sound_off", Sprite("SettingsDialog(Clone)", "Sound"));
        Assert.True((bool)Global()["SoundMute"]);

        Click("SettingsDialog(Clone)", "Music");
        Assert.False(audio.GetMusicMute());
        Assert.Equal("music_on", Sprite("SettingsDialog(Clone)", "Music"));
        Assert.False((bool)Global()["MusicMute"]);
        Assert.True((bool)Global()["SoundMute"]);
    }
}
