/*
 * Checks the config and save layers after a boot. The tests cover config lookups by ID, save
 * objects that write JSON files to the test save folder and read them back, the NotificationCenter
 * listener registry, random picks from the locked skins, and consent passed through to the Unity
 * Ads client. Save files are compared as exact strings, so extra entries, keys or spaces fail the
 * checks.
 */
using System.Collections.Generic;
using GoogleMobileAds.Mediation;
using Xunit;
using UnityAdsApi = GoogleMobileAds.Api.Mediation.UnityAds.UnityAds;

public class DataTests
{
    [Fact]
    public void BootLoadsConfigAndSavesReloadFromDisk()
    {
        TestGame.Reset();
        TestGame.Boot();
        ConfigData config = ConfigData.Instance;
        Assert.Equal(10001, config.SelectData.GetDataWithID(2).LockID);
        Assert.Equal(10003, config.ShopData.GetDataCharactersWithID(10003).SaveID);
        Assert.Equal(1, config.ShopData.GetDataBalloonWithID(10002).PriceType);
        Assert.Equal(3, config.ShopData.GetDataShieldWithID(10003).Lock);
        // An ID with no shield config returns null rather than throwing.
        Assert.Null(config.ShopData.GetDataShieldWithID(9));

        SaveData save = SaveData.Instance;
        save.GlobalData.AddGem(5);
        save.GlobalData.Save();
        save.GiftData.SetRewardWithID(2, true);
        save.GiftData.Save();
        // A fresh SaveData with Init rereads the files from disk, so the values below show that
        // the Save calls wrote them.
        SaveData again = new SaveData();
        again.Init();
        Assert.Equal(5, again.GlobalData.Data.GemCount);
        Assert.True(again.GiftData.GetDataWithIndex(2).Reward);
        // Shield 10000 reads Lock true although this test never set it, so the loaded save
        // supplies that entry.
        Assert.True(again.ShopData.GetDataShieldWithID(10000).Lock);
    }

    [Fact]
    public void SavesUpdateOrAddByIdAndCreateWhatIsMissing()
    {
        TestGame.Reset();
        TestGame.Boot();
        SaveData save = SaveData.Instance;
        save.SelectData.SetLock(0, false);
        save.SelectData.SetLock(2, true);
        // GetLock on an ID that was never set returns false and adds no entry, which is why the
        // file below holds only IDs 0 and 2.
        Assert.False(save.SelectData.GetLock(3));
        save.SelectData.Save();
        Assert.Equal("[{\"ID\":0,\"Lock\":false},{\"ID\":2,\"Lock\":true}]", TestGame.SaveFile("SelectData.json"));

        ShopSaveData shop = save.ShopData;
        // Lock is changed on the returned object itself; that edit is only saved if the lookup
        // hands back the same instance each time, as the next line checks.
        shop.GetDataCharactersWithID(10002).Lock = true;
        Assert.Same(shop.GetDataBalloonWithID(10000), shop.GetDataBalloonWithID(10000));
        shop.SetBalloonLockWithID(10000, false);
        shop.SetShieldLockWithID(10001, true);
        shop.SaveCharacters();
        shop.SaveBalloon();
        shop.SaveShield();
        // Character 10000 comes from the existing save and 10002 from the direct edit. Balloon
        // 10000 is cleared to false, and shield 10001 is added after 10000.
        Assert.Equal("[{\"ID\":10000,\"Lock\":true},{\"ID\":10002,\"Lock\":true}]", TestGame.SaveFile("CharactersData.json"));
        Assert.Equal("[{\"ID\":10000,\"Lock\":false}]", TestGame.SaveFile("BalloonData.json"));
        Assert.Equal("[{\"ID\":10000,\"Lock\":true},{\"ID\":10001,\"Lock\":true}]", TestGame.SaveFile("ShieldData.json"));

        Assert.False(save.GiftData.GetDataWithIndex(1).Reward);
        save.GiftData.SetRewardWithID(1, true);
        save.GiftData.SetRewardWithID(3, true);
        save.GiftData.Save();
        // Only the indices set true in this test, 1 and 3, are written.
        Assert.Equal("[{\"Index\":1,\"Reward\":true},{\"Index\":3,\"Reward\":true}]", TestGame.SaveFile("GiftData.json"));

        save.UnlockTaskData.AddTimes(10003, 2);
        save.UnlockTaskData.AddTimes(10003, 1);
        // AddTimes accumulates, so 2 + 1 = 3. Reading 10004 returns 0 but creates an entry, which
        // is why the file lists 10004 with Times 0.
        Assert.Equal(0, save.UnlockTaskData.GetTimesWithID(10004));
        save.UnlockTaskData.Save();
        Assert.Equal("[{\"ID\":10003,\"Times\":3},{\"ID\":10004,\"Times\":0}]", TestGame.SaveFile("UnlockTaskData.json"));

        // Missing save or config files read as null.
        Assert.Null(IOHelper.ReadSaveData<GlobalSave>(TestGame.SaveDir + "/none.json"));
        Assert.Null(IOHelper.ReadConfigData<List<ShopConfig>>("Data/None"));
    }

    [Fact]
    public void NotificationCenterPostsToListenersUntilRemoved()
    {
        TestGame.Reset();
        NotificationCenter center = NotificationCenter.Instance;
        var got = new List<string>();
        NotificationDelegate a = d => got.Add("a" + d), b = d => got.Add("b" + d);
        uint key = (uint)EventEnum.Money_Change;
        // Posting with no listeners and removing a delegate that was never added both do nothing.
        center.PostDispatchEvent(key, 0);
        center.RemoveEventListener(key, a);
        center.AddEventListener(key, a);
        center.AddEventListener(key, b);
        // Listeners run in the order they were added, giving a1 then b1.
        center.PostDispatchEvent(key, 1);
        center.RemoveEventListener(key, a);
        center.PostDispatchEvent(key, 2);
        center.RemoveEventListener(key, b);
        Assert.False(center.HasEventListener(key));
        // Posting with no data after the last listener is gone records nothing.
        center.PostDispatchEvent(key);
        center.AddEventListener(key, a);
        center.AddEventListener(key + 1, b);
        // Removing by key alone drops every listener on that key but leaves key + 1 alone, so only
        // b4 arrives.
        center.RemoveEventListener(key);
        center.PostDispatchEvent(key, 3);
        center.PostDispatchEvent(key + 1, 4);
        Assert.Equal(new[] { "a1", "b1", "b2", "b4" }, got);
    }

    [Fact]
    public void RandomSkinPicksOnlyLockedSkinsAndZeroWhenNone()
    {
        TestGame.Reset();
        TestGame.Boot();
        ShopSaveData shop = SaveData.Instance.ShopData;
        shop.SetBalloonLockWithID(10001, true);
        shop.SetShieldLockWithID(10003, true);
        // Setting Lock true takes an ID out of the pool: balloon 10001 and shield 10003 drop out,
        // while characters keep 10001 to 10003.
        int[][] locked = { new[] { 10001, 10002, 10003 }, new[] { 10002, 10003 }, new[] { 10001, 10002 } };
        for (int type = 0; type < 3; type++)
        {
            var seen = new SortedSet<int>();
            // A hundred draws is used to see every member of a pool of two or three.
            for (int i = 0; i < 100; i++) seen.Add(JudgeLock.GetRandomSkin(type));
            Assert.Equal(locked[type], seen);
        }
        // With every character's Lock true the pool is empty, and 0 is returned.
        foreach (ShopConfig c in ConfigData.Instance.ShopData.GetDataCharacters()) shop.SetCharactersLockWithID(c.ID, true);
        Assert.Equal(0, JudgeLock.GetRandomSkin(0));
    }

    [Fact]
    public void UnityAdsPassesConsentToItsClient()
    {
        // The client is cast so that the test can read the consent flag it was given.
        UnityAdsClient client = (UnityAdsClient)UnityAdsApi.client;
        UnityAdsApi.SetGDPRConsentMetaData(true);
        Assert.True(client.Consent);
        UnityAdsApi.SetGDPRConsentMetaData(false);
        Assert.False(client.Consent);
    }
}
