/*
 * Shows a reward of a given Type and Count, credits it to the saved totals as soon as it starts,
 * and can be dismissed only once the tips text appears after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RewardDialog : MonoBehaviour
{
    public Image m_Icon;
    public Text m_CountText;
    public GameObject m_Tips;
    public List<Sprite> m_IconList = new List<Sprite>();
    /// <summary>
    /// Chooses both the icon index and the saved total to credit: 0 gems, 1 souls, 2 shields.
    /// </summary>
    public int Type;
    public int Count;

    private void Start()
    {
        Debug.Log("1");
        // The hidden tips text also acts as the lock that Clicked checks before closing.
        m_Tips.GetComponent<Text>().enabled = false;
        Debug.Log("2");
        UpdateIcon();
        Debug.Log("3");
        UpdateCount();
        Debug.Log("4");
        StartCoroutine(ShowTips());
        Debug.Log("5");
        Save();
    }

    void UpdateIcon()
    {
        // A Type past the end of the sprite list leaves the existing sprite unchanged.
        if (Type >= m_IconList.Count)
        {
            return;
        }

        m_Icon.sprite = m_IconList[Type];
    }

    void UpdateCount()
    {
        m_CountText.text = "X" + Count.ToString();
    }

    IEnumerator ShowTips()
    {
        yield return new WaitForSeconds(1);
        m_Tips.GetComponent<Text>().enabled = true;
    }

    public void Clicked()
    {
        if (m_Tips.GetComponent<Text>().enabled)
        {
            Destroy(gameObject);
        }
    }

    void Save()
    {
        // Any other Type credits nothing but still saves and broadcasts Money_Change.
        if (Type == 0)
        {
            SaveData.Instance.GlobalData.Data.GemCount += Count;
        }
        else if (Type == 1)
        {
            SaveData.Instance.GlobalData.Data.SoulCount += Count;
        }
        else if (Type == 2)
        {
            SaveData.Instance.GlobalData.Data.ShieldCount += Count;
        }
        SaveData.Instance.GlobalData.Save();
        // Lets listeners such as GemShopDialog refresh their displayed totals.
        NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Money_Change);
    }
}
