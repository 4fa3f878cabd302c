/*
 * Holds game-wide counters and choices in one lazily created instance, together with the select
 * and shop config tables that Init fills; until Init is called both tables stay empty lists.
 */
using UnityEngine;

public class ConfigData
{
    private static readonly object locker = new object();
    //单例
    private static ConfigData m_Instance;


    //魂数量显示
    public int SoulCount;
    //宝石数量显示
    public int GemCount;
    //游戏模式
    public int GameModel;
    //选择关卡
    public int SelectChapter;
    //游戏分数
    public int GameScore;
    //尝试换女孩
    public int TryGirl;
    //尝试换气球
    public int TryBalloon;
    //尝试换护盾
    public int TryShield;
    //看剧情
    public bool LookStory;
    //死亡次数
    public int DieTimes;
    //累计死亡次数
    public int AllDieTimes;

    public SelectConfigData SelectData=new SelectConfigData();

    public ShopConfigData ShopData = new ShopConfigData();


    public static ConfigData Instance
    {
        get
        {

            if (m_Instance == null)
            {
                lock (locker)
                {
                    m_Instance = new ConfigData();
                }
            }
            return m_Instance;

        }
    }

    public void Init()
    {
        // Each reader keeps its previous list when the loader returns null, so a failed read
        // leaves a table empty rather than null.
        SelectData.ReadJsonData();
        ShopData.ReadJsonDataCharacters();
        ShopData.ReadJsonDataBalloon();
        ShopData.ReadJsonDataShield();
    }
}
