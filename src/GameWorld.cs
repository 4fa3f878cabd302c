using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game scene singleton: pause, run counters, the saveme dialog and the shield.
/// </summary>
public class GameWorld : MonoBehaviour
{
    public static GameWorld Instance;

    public Text m_GemText;
    public Text m_SoulText;
    public GameObject Protect;
    public SavemeDialog SavemeDialog;
    // How long a shield from ShowProtect stays up, in scaled seconds.
    public float m_ProtectTime = 5;

    void Awake()
    {
        Instance = this;
    }

    public void PauseGame()
    {
        Time.timeScale = 0;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1;
    }

    public void UpdateGemText(int n)
    {
        ConfigData.Instance.GemCount += n;
        m_GemText.text = ConfigData.Instance.GemCount.ToString();
    }

    public void UpdateSoulText(int n)
    {
        ConfigData.Instance.SoulCount += n;
        m_SoulText.text = ConfigData.Instance.SoulCount.ToString();
    }

    /// <summary>
    /// Spends n stored shields (saved) and shows the shield for m_ProtectTime seconds.
    /// </summary>
    public void ShowProtect(int n)
    {
        SaveData.Instance.GlobalData.Data.ShieldCount -= n;
        SaveData.Instance.GlobalData.Save();
        Protect.SetActive(true);
        StartCoroutine(HideProtect());
    }

    IEnumerator HideProtect()
    {
        yield return new WaitForSeconds(m_ProtectTime);
        Protect.SetActive(false);
    }
}
