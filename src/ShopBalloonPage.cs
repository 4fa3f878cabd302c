/*
 * Runs the balloon tab of the shop. Start creates one scroll item per configured balloon and hooks
 * ScrollViewChange, which the scroll view calls with the centred item. That call records
 * m_SelectID and fills in the name, notice, price and buttons. The unlock, select and try handlers
 * all act on m_SelectID and end by calling UpdateStutas. UpdateStutas redraws the buttons from
 * saved ownership, the saved selection and the current trial in ConfigData. On this page a trial
 * is recorded by Try, which runs when the Try_Balloon notice arrives while the page is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopBalloonPage : UITabPage
{
    public UIScrollView m_ScrollView;

    public GameObject m_ItemPrefab;

    public Text m_NameText;

    public Text m_NoticeText;

    public Text m_PriceText;

    public GameObject m_SelectedBtn;

    public GameObject m_SelectBtn;

    public GameObject m_UnLockBtn;

    public GameObject m_TryBtn;

    public GameObject m_Price;

    public Image m_PriceType;

    /// <summary>
    /// Sprites indexed directly by a config PriceType, so the list needs one entry for each price
    /// type in use.
    /// </summary>
    public List<Sprite> m_Icon = new List<Sprite>();

    /// <summary>
    /// ID of the balloon centred in the scroll view; every button handler acts on it.
    /// </summary>
    private int m_SelectID;

    /// <summary>
    /// The listener is added on every enable and removed on every disable, so the reward-video
    /// result reaches this page once while it is shown.
    /// </summary>
    void OnEnable()
    {
        NotificationCenter.Instance.AddEventListener((uint)EventEnum.Try_Balloon, Try);
    }

    void OnDisable()
    {
        NotificationCenter.Instance.RemoveEventListener((uint)EventEnum.Try_Balloon);
    }

    void Start()
    {
        Init();

        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add(Platform.ShopShow_TrackEvent, Platform.ShowBalloon_TrackEvent);
        Platform.TrackEvent(Platform.ShopShow_TrackEvent, dic);
    }

    private void Init()
    {
        m_ScrollView.ChageCallFunc = ScrollViewChange;
        
        List<ShopConfig> list = ConfigData.Instance.ShopData.GetDataBalloon();
        // Items are created in the order the config returns them, each tagged with its balloon ID
        // for ScrollViewChange to read back.
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = Instantiate(m_ItemPrefab, m_ScrollView.GetContent());
            go.GetComponent<BalloonItem>().ID = list[i].ID;
        }
    }

    public void ClickedLeftBtn()
    {
        AudioController.Instance.PlaySound("Ok1");
        m_ScrollView.MoveAnimate(-1);
    }

    public void ClickedRightBtn()
    {
        AudioController.Instance.PlaySound("Ok2");
        m_ScrollView.MoveAnimate(1);
    }


    public void ScrollViewChange(GameObject select)
    {
        // m_SelectID is updated even when the config lookup below finds nothing, which leaves the
        // labels of the previous item on screen.
        m_SelectID = select.GetComponent<BalloonItem>().ID;

        ShopConfig config = ConfigData.Instance.ShopData.GetDataBalloonWithID(m_SelectID);
        if (config != null)
        {
            UpdateName(config.Name);
            UpdateNotice(config.Notice);
            UpdatePrice(config.PriceType, config.Price);
            UpdateStutas(config.ID);
        }
    }

    private void UpdateName(string name)
    {
        m_NameText.text = name;
    }

    private void UpdateNotice(string notice)
    {
        m_NoticeText.text = notice;
    }

    private void UpdatePrice(int pricetype, int price)
    {
        m_PriceType.sprite = m_Icon[pricetype];
        m_PriceText.text = price.ToString();
    }

    private void UpdateStutas(int id)
    {
        m_SelectedBtn.SetActive(false);
        m_SelectBtn.SetActive(false);
        m_UnLockBtn.SetActive(false);
        m_TryBtn.SetActive(false);
        m_Price.SetActive(false);
        ShopSave save = SaveData.Instance.ShopData.GetDataBalloonWithID(id);
        // Lock true means owned, since ClickedUnLockBtn sets it once the balance check passes. An
        // owned balloon shows Selected if it is the saved balloon, and Select otherwise.
        if (save.Lock)
        {
            if (SaveData.Instance.GlobalData.Data.SelectBalloon == id)
            {
                m_SelectedBtn.SetActive(true);
            }
            else
            {
                m_SelectBtn.SetActive(true);
            }
        }
        else
        {
            ShopConfig config = ConfigData.Instance.ShopData.GetDataBalloonWithID(id);
            // A balloon priced 0 that is not owned shows its price but no unlock button.
            if (config.Price > 0)
            {
                m_UnLockBtn.SetActive(true);
            }

            // The try button needs a ready reward video and stays hidden while this balloon is
            // already the current trial, so the redraw in Try removes it.
            if (Platform.VideoRewardAdIsReady() && ConfigData.Instance.TryBalloon != m_SelectID)
            {
                m_TryBtn.SetActive(true);
            }

            m_Price.SetActive(true);
        }
    }

    public void ClickedUnLockBtn()
    {
        ShopConfig config = ConfigData.Instance.ShopData.GetDataBalloonWithID(m_SelectID);

        int soul = SaveData.Instance.GlobalData.Data.SoulCount;
        // PriceType 0 pays in gems and any other value in soul; for example, a price of 300 with
        // 250 gems fails the check below and shows the NotGem tip.
        if (config.PriceType == 0)
        {
            soul = SaveData.Instance.GlobalData.Data.GemCount;
        }

        if (config.Price <= soul)
        {
            AudioController.Instance.PlaySound("Lock");

            // Ownership is saved first, then the price is deducted and the global data saved, and
            // Money_Change lets listeners such as ShopDialog re-read the balances.
            SaveData.Instance.ShopData.SetBalloonLockWithID(m_SelectID, true);
            SaveData.Instance.ShopData.SaveBalloon();
            if (config.PriceType == 0)
            {
                SaveData.Instance.GlobalData.AddGem(-config.Price);
            }
            else
            {
                SaveData.Instance.GlobalData.AddSoul(-config.Price);
            }
            SaveData.Instance.GlobalData.Save();
            NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Money_Change);

            UpdateStutas(config.ID);
        }
        else
        {
            if (config.PriceType == 0)
            {
                UILayer.ShowTextTips(TextTips.Tips.NotGem);
            }
            else
            {
                UILayer.ShowTextTips(TextTips.Tips.NotSoul);
            }
        }
    }

    public void ClickedSelectBtn()
    {
        AudioController.Instance.PlaySound("Ok1");

        // The choice is persisted before the redraw so that UpdateStutas sees this ID as selected
        // and shows the Selected button.
        SaveData.Instance.GlobalData.Data.SelectBalloon = m_SelectID;
        SaveData.Instance.GlobalData.Save();
        UpdateStutas(m_SelectID);

        NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Try_Change);
    }

    public void ClickedTryBtn()
    {
        AudioController.Instance.PlaySound("Ok1");

        if (Platform.VideoRewardAdIsReady())
        {
            // 5 is the reward id for a balloon trial; the Try_Balloon notice then runs Try.
            Platform.ShowRewadVideo(5);
        }
    }

    private void Try(object data)
    {
        // The trial is kept in ConfigData, not in the save data, and Try_Change is posted so other
        // listeners can pick it up.
        ConfigData.Instance.TryBalloon = m_SelectID;

        NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Try_Change);

        ShopConfig config = ConfigData.Instance.ShopData.GetDataBalloonWithID(m_SelectID);
        if (config != null)
        {
            UpdateStutas(config.ID);
        }

        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add(Platform.BalloonTry_TrackEvent, config.Name);
        Platform.TrackEvent(Platform.BalloonTry_TrackEvent, dic);

        UILayer.ShowTextTips(TextTips.Tips.TryTips);
    }
}
