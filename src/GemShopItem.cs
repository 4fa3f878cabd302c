/*
 * Sells one gem pack: it shows its count and price, starts a platform payment for m_ID on click,
 * and opens a gem reward dialog when Pay_Success reports that same ID.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GemShopItem : MonoBehaviour
{
    public Text m_CountCount;
    public Text m_PriceText;
    public string m_ID;
    public int m_Count;
    public string m_Price;

    private void OnEnable()
    {
        NotificationCenter.Instance.AddEventListener((uint)EventEnum.Pay_Success, PayResult);
    }

    private void OnDestroy()
    {
        NotificationCenter.Instance.RemoveEventListener((uint)EventEnum.Pay_Success);
    }

    private void Start()
    {
        UpdateCountText();
        UpdatePriceText();
    }

    void PayResult(object data)
    {
        string result = (string)data;
        // Each enabled item receives every success notification, so only the item whose m_ID
        // matches the paid product grants its reward.
        if (result == m_ID)
        {
            // Type 0 makes RewardDialog.Save add m_Count to GemCount.
            UILayer.ShowRewardDialog(0, m_Count);
        }
    }

    void UpdatePriceText()
    {
        m_PriceText.text = m_Price;
    }

    void UpdateCountText()
    {
        m_CountCount.text = m_Count.ToString();
    }

    public void ClickedBuyBtn()
    {
        Platform.Pay(m_ID);
    }
}
