/*
 * Drives the character tab of the shop. Start fills the scroll view with one CharactersItem per
 * configured character and registers ScrollViewChange as its change callback. Each time a new item
 * is centred, that callback stores its ID in m_SelectID and refreshes the name, notice, price and
 * button row. Unlocking, selecting and the trial result from the Try_Girl notice all work on
 * m_SelectID and end by calling UpdateStutas. Ownership and the chosen character live in the save
 * data, while the trial lives in ConfigData.TryGirl.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopCharactersPage : UITabPage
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
    /// Price-type icons, looked up with the config PriceType as the index, so one sprite is needed
    /// per price type in use.
    /// </summary>
    public List<Sprite> m_Icon = new List<Sprite>();
   
    /// <summary>
    /// Set only by ScrollViewChange; holds the ID of the character currently centred.
    /// </summary>
    private int m_SelectID;

    /// <summary>
    /// Added on every enable and removed on every disable, so a page shown again listens once.
    /// </summary>
    void OnEnable()
    {
        NotificationCenter.Instance.AddEventListener((uint)EventEnum.Try_Girl, Try);
    }

    void OnDisable()
    {
        NotificationCenter.Instance.RemoveEventListener((uint)EventEnum.Try_Girl);
    }

    void Start()
    {
        Init();

        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add(Platform.ShopShow_TrackEvent, Platform.ShowGirl_TrackEvent);
        // Logs a shop-show event whose value names the character tab.
        Platform.TrackEvent(Platform.ShopShow_TrackEvent, dic);
    }

    private void Init()
    {
        m_ScrollView.ChageCallFunc = ScrollViewChange;

        List<ShopConfig> list = ConfigData.Instance.ShopData.GetDataCharacters();
        // One prefab instance per configured character, in config order, each given its ID so
        // ScrollViewChange can read it back from the centred object.
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = Instantiate(m_ItemPrefab, m_ScrollView.GetContent());
            go.GetComponent<CharactersItem>().ID = list[i].ID;           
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
        m_SelectID = select.GetComponent<CharactersItem>().ID;

        ShopConfig config = ConfigData.Instance.ShopData.GetDataCharactersWithID(m_SelectID);
        // A missing config entry leaves the panel unchanged, though m_SelectID already holds the
        // new ID.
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
        ShopSave save = SaveData.Instance.ShopData.GetDataCharactersWithID(id);
        // An owned character, one whose Lock flag ClickedUnLockBtn has set, gets Selected when it
        // matches the saved SelectGirl and Select otherwise; no price is shown.
        if (save.Lock)
        {
            if (SaveData.Instance.GlobalData.Data.SelectGirl == id)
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
            ShopConfig config = ConfigData.Instance.ShopData.GetDataCharactersWithID(id);
            // A free character that is not owned shows the price panel without an unlock button.
            if (config.Price > 0)
            {
                m_UnLockBtn.SetActive(true);
            }

            // Hidden when no reward video is ready, and while this character is already the
            // current trial.
            if (Platform.VideoRewardAdIsReady() && ConfigData.Instance.TryGirl != m_SelectID)
            {
                m_TryBtn.SetActive(true);
            }

            m_Price.SetActive(true);
        }
    }

    public void ClickedUnLockBtn()
    {
        ShopConfig config = ConfigData.Instance.ShopData.GetDataCharactersWithID(m_SelectID);

        int soul = SaveData.Instance.GlobalData.Data.SoulCount;
        // Chooses the balance to check: gems for PriceType 0, soul for anything else. For example,
        // a price of 500 against 600 soul passes, and AddSoul(-500) is then called.
        if (config.PriceType == 0)
        {
            soul = SaveData.Instance.GlobalData.Data.GemCount;
        }

        if (config.Price <= soul)
        {
            AudioController.Instance.PlaySound("Lock");

            // Ownership is saved before charging. The currency is then deducted and saved,
            // Money_Change refreshes the balance displays, and UpdateStutas redraws the buttons.
            SaveData.Instance.ShopData.SetCharactersLockWithID(m_SelectID, true);
            SaveData.Instance.ShopData.SaveCharacters();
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

        // Written and saved before UpdateStutas so the redraw shows the Selected button.
        SaveData.Instance.GlobalData.Data.SelectGirl = m_SelectID;
        SaveData.Instance.GlobalData.Save();
        UpdateStutas(m_SelectID);

        // Posts Try_Change so listeners refresh the shown character too.
        NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Try_Change);
    }

    public void ClickedTryBtn()
    {
        AudioController.Instance.PlaySound("Ok1");

        if (Platform.VideoRewardAdIsReady())
        {
            // 4 is the reward id for a character trial; the Try_Girl notice then calls Try.
            Platform.ShowRewadVideo(4);
        }
    }

    private void Try(object data)
    {
        // Marks this character as the current trial in ConfigData only. The redraw below then
        // hides the try button, and the TryTips text is shown.
        ConfigData.Instance.TryGirl = m_SelectID;

        NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Try_Change);

        ShopConfig config = ConfigData.Instance.ShopData.GetDataCharactersWithID(m_SelectID);
        if (config != null)
        {
            UpdateStutas(config.ID);
        }

        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add(Platform.GirlTry_TrackEvent, config.Name);
        Platform.TrackEvent(Platform.GirlTry_TrackEvent, dic);

        UILayer.ShowTextTips(TextTips.Tips.TryTips);
    }
}
