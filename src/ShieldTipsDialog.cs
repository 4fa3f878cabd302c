/*
 * Offers a shield for a rewarded video: OK requests video 9, and a Vide_ShowShield notification
 * whose payload is true grants protection and logs a tracking event. After any notification, or on
 * close, the dialog is destroyed and the game resumes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShieldTipsDialog : MonoBehaviour
{
    private void OnEnable()
    {
        NotificationCenter.Instance.AddEventListener((uint)EventEnum.Vide_ShowShield, Reward);
    }

    private void OnDestroy()
    {
        NotificationCenter.Instance.RemoveEventListener((uint)EventEnum.Vide_ShowShield);
    }

    void Reward(object data)
    {
        // The payload must be a bool, or the cast throws.
        bool isSucess = (bool)data;
        if (isSucess)
        {
            AudioController.Instance.PlaySound("Ok2");
            GameWorld.Instance.ShowProtect(0);
            Platform.TrackEvent(Platform.TryShield_TrackEvent);
        }

        Destroy(gameObject);
        GameWorld.Instance.ResumeGame();
    }

    public void ClickedOkBtn()
    {
        AudioController.Instance.PlaySound("Ok1");
        Platform.ShowRewadVideo(9);
    }

    public void ClickedCloseBtn()
    {
        AudioController.Instance.PlaySound("Back");
        Destroy(gameObject);
        GameWorld.Instance.ResumeGame();
    }
}
