/*
 * Drives the shield tab of the shop. Start spawns one ShieldItem per configured shield and hooks
 * ScrollViewChange to the scroll view, which reports the centred item so m_SelectID and the name,
 * notice, price and buttons can be updated. Unlock, select and trial handling all act on
 * m_SelectID and redraw through UpdateStutas. UpdateStutas reads ownership and the saved
 * SelectShield from the save data and the current trial from ConfigData.TryShield.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Shield tab, laid out like the balloon tab, except selecting posts no notice.
/// </summary>
public class ShopShieldPage : UITabPage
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
    /// Indexed by PriceType, so it needs one sprite per price type that the shield config uses.
    /// </summary>
    public List<Sprite> m_Icon = new List<Sprite>();

    /// <summary>
    /// ID of the centred shield, assigned in ScrollViewChange and read by every handler.
    /// </summary>
    private int m_SelectID;

    void OnEnable()
    {
        // Added on every enable and removed on every disable.
        NotificationCenter.Instance.AddEventListener((uint)EventEnum.Try_Shield, Try);
    }

    void OnDisable()
    {
        NotificationCenter.Instance.RemoveEventListener((uint)EventEnum.Try_Shield);
    }

    void Start()
    {
        Init();

        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add(Platform.ShopShow_TrackEvent, Platform.ShowShield_TrackEvent);
        // Tracks that the shield tab opened, using the shop-show key for both the event and the
        // dictionary entry.
        Platform.TrackEvent(Platform.ShopShow_TrackEvent, dic);
    }

    private void Init()
    {
        m_ScrollView.ChageCallFunc = ScrollViewChange;

        List<ShopConfig> list = ConfigData.Instance.ShopData.GetDataShield();
        // Each instance gets its shield ID, which ScrollViewChange reads back from whichever item
        // is centred.
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = Instantiate(m_ItemPrefab, m_ScrollView.GetContent());
            go.GetComponent<ShieldItem>().ID = list[i].ID;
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
        m_SelectID = select.GetComponent<ShieldItem>().ID;

        ShopConfig config = ConfigData.Instance.ShopData.GetDataShieldWithID(m_SelectID);
        // Without a config entry the labels and buttons keep showing the previous shield.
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

    /// <summary>
    /// Lock true means owned.
    /// </summary>
    private void UpdateStutas(int id)
    {
        // Everything starts hidden, so each of the owned and not-owned branches below switches on
        // only its own controls.
        m_SelectedBtn.SetActive(false);
        m_SelectBtn.SetActive(false);
        m_UnLockBtn.SetActive(false);
        m_TryBtn.SetActive(false);
        m_Price.SetActive(false);
        ShopSave save = SaveData.Instance.ShopData.GetDataShieldWithID(id);
        if (save.Lock)
        {
            // An owned shield shows Selected when it matches the saved SelectShield, and Select
            // otherwise.
            if (SaveData.Instance.GlobalData.Data.SelectShield == id)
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
            ShopConfig config = ConfigData.Instance.ShopData.GetDataShieldWithID(m_SelectID);
            // Unlock appears only for a price above 0, while the price panel shows for every
            // unowned shield.
            if (config.Price > 0)
            {
                m_UnLockBtn.SetActive(true);
            }

            // No try button without a ready reward video, or while this shield is already the
            // active trial.
            if (Platform.VideoRewardAdIsReady() && ConfigData.Instance.TryShield != m_SelectID)
            {
                m_TryBtn.SetActive(true);
            }

            m_Price.SetActive(true);
        }
    }

    public void ClickedUnLockBtn()
    {
        ShopConfig config = ConfigData.Instance.ShopData.GetDataShieldWithID(m_SelectID);

        int soul = SaveData.Instance.GlobalData.Data.SoulCount;
        // PriceType 0 is paid from gems and any other type from soul; for example, a price of 200
        // with 150 soul fails and shows NotSoul.
        if (config.PriceType == 0)
        {
            soul = SaveData.Instance.GlobalData.Data.GemCount;
        }

        if (config.Price <= soul)
        {
            AudioController.Instance.PlaySound("Lock");

            // Ownership is stored and saved, then the cost is deducted, the global data saved and
            // Money_Change posted for the balance display, before the buttons are redrawn.
            SaveData.Instance.ShopData.SetShieldLockWithID(m_SelectID, true);
            SaveData.Instance.ShopData.SaveShield();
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

        // Persisted before UpdateStutas so the redraw already sees this shield as selected.
        SaveData.Instance.GlobalData.Data.SelectShield = m_SelectID;
        SaveData.Instance.GlobalData.Save();
        UpdateStutas(m_SelectID);
    }

    public void ClickedTryBtn()
    {
        AudioController.Instance.PlaySound("Ok1");

        if (Platform.VideoRewardAdIsReady())
        {
            Platform.ShowRewadVideo(6);
        }
    }

    private void Try(object data)
    {
        // Unlike the other tabs' Try handlers, this one posts no Try_Change. It only records the
        // trial in ConfigData, redraws, tracks the shield name and shows the TryTips text.
        ConfigData.Instance.TryShield = m_SelectID;

        ShopConfig config = ConfigData.Instance.ShopData.GetDataShieldWithID(m_SelectID);
        if (config != null)
        {
            UpdateStutas(config.ID);
        }

        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add(Platform.ShieldTry_TrackEvent, config.Name);
        Platform.TrackEvent(Platform.ShieldTry_TrackEvent, dic);

        UILayer.ShowTextTips(TextTips.Tips.TryTips);
    }
}
