using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    static Text TextOf(string name, string path) => TestGame.Find(name, path).GetComponent<Text>();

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
        Assert.Null(TestGame.Find("ShopBalloonPage(Clone)"));

        TestGame.Click("ShopDialog(Clone)", "Menu/Balloon");
        TestGame.Frames(0.2f);
        Assert.False(TestGame.Find("ShopCharactersPage(Clone)").gameObject.activeSelf);
        Assert.Equal("Balloon 1", TextOf("ShopBalloonPage(Clone)", "Name").text);
        Assert.Equal(4, TestGame.Find("ShopBalloonPage(Clone)", "ScrollView/Content").childCount);
        Assert.True(TestGame.Find("Balloon", "Light").gameObject.activeSelf);
        Assert.False(TestGame.Find("ShopDialog(Clone)", "Menu/Characters/Light").gameObject.activeSelf);
    }
}
