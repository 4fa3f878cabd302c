/*
 * Shows the player's soul and gem balances, filled in at Start and re-read whenever a Money_Change
 * notice arrives, such as after a shop unlock.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ShopDialog : MonoBehaviour
{
    public Text m_SoulText;

    public Text m_GemText;

    void OnEnable()
    {
        // Money_Change makes both balances re-read from the save.
        NotificationCenter.Instance.AddEventListener((uint)EventEnum.Money_Change, Change);
    }

    void OnDestroy()
    {
        NotificationCenter.Instance.RemoveEventListener((uint)EventEnum.Money_Change, Change);
    }
    
    void Start()
    {
        UpdateGem();
        UpdateSoul();
    }

    public void ClickedBackBtn()
    {
        AudioController.Instance.PlaySound("Back");
        // Destroying the dialog runs OnDestroy, which removes the Money_Change listener.
        Destroy(gameObject);
    }

    private void UpdateSoul()
    {
        m_SoulText.text = SaveData.Instance.GlobalData.Data.SoulCount.ToString();
    }

    private void UpdateGem()
    {
        m_GemText.text = SaveData.Instance.GlobalData.Data.GemCount.ToString();
    }

    private void Change(object data)
    {
        UpdateGem();
        UpdateSoul();
    }
}
