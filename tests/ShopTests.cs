/*
 * Drives the shop dialog on the home scene by invoking its buttons, then checks names, prices,
 * balances, which controls are active and the JSON saves. Balances are written to SaveData before
 * ShowShopDialog so the dialog reads them when it opens. Press waits half a second after each
 * click. Page names the character page that the helpers search under. Girl 1 is ID 10000, Girl 2
 * is 10001 and Girl 3 is 10002.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    const string Page = "ShopCharactersPage(Clone)";
    static Text TextOf(string name, string path) => TestGame.Find(name, path).GetComponent<Text>();
    static bool On(string path) => TestGame.Find(Page, path).gameObject.activeSelf;

    static void OpenShop(int gems, int souls)
    {
        TestGame.Reset("HomeScene");
        TestGame.Boot();
        SaveData.Instance.GlobalData.Data.GemCount = gems;
        SaveData.Instance.GlobalData.Data.SoulCount = souls;
        UILayer.ShowShopDialog();
        TestGame.Frames(0.2f);
    }

    static void Press(string button)
    {
        TestGame.Click(Page, button);
        TestGame.Frames(0.5f);
    }

    [Fact]
    public void ShopOpensWithBalancesAndTabsSwitchPages()
    {
        TestGame.Reset("HomeScene");
        TestGame.Boot();
        SaveData.Instance.GlobalData.Data.GemCount = 120;
        SaveData.Instance.GlobalData.Data.SoulCount = 7;
        UILayer.ShowShopDialog();
        TestGame.Frames(0.2f);

        Assert.Equal("120", TextOf("ShopDialog(Clone)", "Gem").text);
        Assert.Equal("7", TextOf("ShopDialog(Clone)", "Soul").text);
        Assert.Equal("Girl 1", TextOf("ShopCharactersPage(Clone)", "Name").text);
        // Other tab pages are expected to be created only when first opened; switching tabs hides
        // the previous page rather than destroying it.
        Assert.Null(TestGame.Find("ShopBalloonPage(Clone)"));

        TestGame.Click("ShopDialog(Clone)", "Menu/Balloon");
        TestGame.Frames(0.2f);
        Assert.False(TestGame.Find("ShopCharactersPage(Clone)").gameObject.activeSelf);
        Assert.Equal("Balloon 1", TextOf("ShopBalloonPage(Clone)", "Name").text);
        // The balloon list holds four items, and the tab's Light turns on while the characters
        // tab's Light turns off.
        Assert.Equal(4, TestGame.Find("ShopBalloonPage(Clone)", "ScrollView/Content").childCount);
        Assert.True(TestGame.Find("Balloon", "Light").gameObject.activeSelf);
        Assert.False(TestGame.Find("ShopDialog(Clone)", "Menu/Characters/Light").gameObject.activeSelf);
        Assert.True(TestGame.Find("ShopBalloonPage(Clone)", "Selected").gameObject.activeSelf);

        TestGame.Click("ShopDialog(Clone)", "Menu/Shield");
        TestGame.Frames(0.2f);
        Assert.False(TestGame.Find("ShopBalloonPage(Clone)").gameObject.activeSelf);
        Assert.Equal("Shield 1", TextOf("ShopShieldPage(Clone)", "Name").text);
        Assert.True(TestGame.Find("ShopShieldPage(Clone)", "Selected").gameObject.activeSelf);
        Assert.False(TestGame.Find("ShopShieldPage(Clone)", "Price").gameObject.activeSelf);
        // The first shield is already owned, so Price shows only after Left. Unlocking the next
        // shield takes 100 of the 120 gems and hides Price at once, with no frame in between.
        TestGame.Click("ShopShieldPage(Clone)", "Left");
        TestGame.Frames(0.5f);
        Assert.True(TestGame.Find("ShopShieldPage(Clone)", "Price").gameObject.activeSelf);
        TestGame.Click("ShopShieldPage(Clone)", "UnLock");
        Assert.False(TestGame.Find("ShopShieldPage(Clone)", "Price").gameObject.activeSelf);
        Assert.Equal("20", TextOf("ShopDialog(Clone)", "Gem").text);
    }

    [Fact]
    public void ArrowsAndDragBrowseTheLoopingListAndShowTheCentredItem()
    {
        OpenShop(0, 0);
        // Girl 1 is owned and selected at the start, so only Selected shows.
        Assert.True(On("Selected"));
        Assert.False(On("UnLock") || On("Select") || On("Try") || On("Price"));

        // Left steps Girl 1→2→3→4 and wraps back to 1; Right goes back the other way. Girl 2 costs
        // 100 gems and Girl 3 is priced in souls.
        Press("Left");
        Assert.Equal("Girl 2", TextOf(Page, "Name").text);
        Assert.Equal("Costs gems", TextOf(Page, "Notice").text);
        Assert.Equal("100", TextOf(Page, "Price/Text").text);
        Assert.Equal("gem", TestGame.Find(Page, "Price/Icon").GetComponent<Image>().sprite.name);
        Assert.True(On("UnLock") && On("Try") && On("Price"));
        Assert.False(On("Selected") || On("Select"));
        Press("Left");
        Assert.Equal("soul", TestGame.Find(Page, "Price/Icon").GetComponent<Image>().sprite.name);
        Press("Left");
        Assert.Equal("Girl 4", TextOf(Page, "Name").text);
        Press("Left");
        Assert.Equal("Girl 1", TextOf(Page, "Name").text);
        Press("Right");
        Assert.Equal("Girl 4", TextOf(Page, "Name").text);
        Press("Right");
        Assert.Equal("Girl 3", TextOf(Page, "Name").text);

        Transform content = TestGame.Find(Page, "ScrollView/Content");
        // Five moves of 26 shift the content 130 units left over 0.25 s; ending the drag snaps
        // from Girl 3 to Girl 4.
        for (int i = 0; i < 5; i++)
        {
            content.localPosition += new Vector3(-26, 0, 0);
            TestGame.Frames(0.05f);
        }
        TestGame.Find(Page, "ScrollView").GetComponent<UIScrollView>().OnEndDrag(new PointerEventData());
        TestGame.Frames(0.5f);
        Assert.Equal("Girl 4", TextOf(Page, "Name").text);
    }

    [Fact]
    public void UnlockSpendsGemsOrSoulsAndSaves()
    {
        // Girl 2 takes 100 of 150 gems, leaving 50, and Girl 3 takes 100 of 120 souls, leaving 20.
        // Both balances and both unlock flags must reach the save files.
        OpenShop(150, 120);
        Press("Left");
        Press("UnLock");
        Assert.True(On("Select"));
        Assert.False(On("UnLock") || On("Price"));
        Press("Left");
        Press("UnLock");
        Assert.Equal(50, SaveData.Instance.GlobalData.Data.GemCount);
        Assert.Equal(20, SaveData.Instance.GlobalData.Data.SoulCount);
        Assert.Equal("50", TextOf("ShopDialog(Clone)", "Gem").text);
        Assert.Equal("20", TextOf("ShopDialog(Clone)", "Soul").text);
        JObject global = JObject.Parse(TestGame.SaveFile("GlobalData.json"));
        Assert.Equal(50, (int)global["GemCount"]);
        Assert.Equal(20, (int)global["SoulCount"]);
        string saved = TestGame.SaveFile("CharactersData.json").Replace(" ", "");
        Assert.Contains("\"ID\":10001,\"Lock\":true", saved);
        Assert.Contains("\"ID\":10002,\"Lock\":true", saved);
    }

    [Fact]
    public void UnlockWithTooLittleShowsTheNotEnoughTip()
    {
        // A balance of 99 is one short of each 100 price, so each unlock only shows a tip, which
        // is gone 3.5 s later.
        OpenShop(99, 99);
        Press("Left");
        Press("UnLock");
        Assert.Equal("Not enough gems!", TextOf("TextTips(Clone)", "Text").text);
        TestGame.Frames(3.5f);
        Assert.Null(TestGame.Find("TextTips(Clone)"));
        Press("Left");
        Press("UnLock");
        Assert.Equal("Not enough souls!", TextOf("TextTips(Clone)", "Text").text);
        Assert.Equal(99, SaveData.Instance.GlobalData.Data.GemCount);
        Assert.Equal(99, SaveData.Instance.GlobalData.Data.SoulCount);
        Assert.True(On("UnLock"));
        Assert.DoesNotContain("10002", TestGame.SaveFile("CharactersData.json"));
    }

    [Fact]
    public void SelectSavesAndTryAfterTheVideoStartsATrial()
    {
        OpenShop(100, 0);
        Press("Left");
        Press("UnLock");
        Press("Select");
        Assert.True(On("Selected"));
        Assert.False(On("Select"));
        Assert.Contains("\"SelectGirl\":10001", TestGame.SaveFile("GlobalData.json").Replace(" ", ""));

        // Left moves to Girl 3. The two tab clicks with no frame between them check that
        // Characters still shows Girl 3 for Try.
        Press("Left");
        TestGame.Click("ShopDialog(Clone)", "Menu/Balloon");
        TestGame.Click("ShopDialog(Clone)", "Menu/Characters");
        Press("Try");
        Assert.Equal(10002, ConfigData.Instance.TryGirl);
        // Exactly one try event is logged, carrying the girl's name under the event key.
        Assert.Single(Analytics.Events, ev => ev.Key == Platform.GirlTry_TrackEvent);
        Assert.False(On("Try"));
        Assert.Equal("Your trial has started!", TextOf("TextTips(Clone)", "Text").text);
        var e = Analytics.Events.Last();
        Assert.Equal(Platform.GirlTry_TrackEvent, e.Key);
        Assert.Equal("Girl 3", e.Value[Platform.GirlTry_TrackEvent]);
    }
}
