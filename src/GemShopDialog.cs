using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GemShopDialog : MonoBehaviour
{
    public Text m_GemText;

    private void OnEnable()
    {
        NotificationCenter.Instance.AddEventListener((uint)Message.S_N_GemChange, Change);
    }

    private void OnDestroy()
    {
        NotificationCenter.Instance.RemoveEventListener((uint)Message.S_N_GemChange);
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
