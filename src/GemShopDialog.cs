/*
 * Shows the saved gem count in a label, refreshing it on Start and whenever a Money_Change
 * notification arrives, and destroys itself when the close button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GemShopDialog : MonoBehaviour
{
    public Text m_GemText;

    private void OnEnable()
    {
        NotificationCenter.Instance.AddEventListener((uint)EventEnum.Money_Change, Change);
    }

    private void OnDestroy()
    {
        // The listener stays registered while the dialog is disabled and is removed only when it
        // is destroyed.
        NotificationCenter.Instance.RemoveEventListener((uint)EventEnum.Money_Change, Change);
    }

    private void Start()
    {
        UpdateGem();
    }

    void UpdateGem()
    {
        m_GemText.text = SaveData.Instance.GlobalData.Data.GemCount.ToString();
    }

    public void ClickedCloseBtn()
    {
        Destroy(gameObject);
    }

    void Change(object data)
    {
        UpdateGem();
    }
}
