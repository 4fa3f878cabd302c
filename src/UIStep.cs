/*
 * Shows one story panel. Awake moves the Text's authored string into m_String and blanks the Text,
 * so Show must come after Awake. Show types the string at 0.1 s per character and holds it for 3
 * s. It then either fades the CanvasGroup out over 3 s, hides the object and calls
 * StepEndCallFunc, or, when isClear is false, stays visible and calls it after 0.1 s.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIStep : MonoBehaviour
{
    public delegate void StepEndCall();

    public StepEndCall StepEndCallFunc;

    public CanvasGroup m_CanvasGroup;

    public Image m_Photo;

    public Text m_Text;

    private string m_String;

    void Awake()
    {
        m_String = m_Text.text;
        m_Text.text = string.Empty;
    }

    public void Show(bool isClear)
    {
        // For example, 40 characters type over 4 s, so a clearing step lasts 10 s in all.
        float time = m_String.Length * 0.1f;
        Sequence seq = DOTween.Sequence();
        seq.Append(m_Text.DOText(m_String, time));
        seq.AppendInterval(3);
        if (isClear)
        {
            seq.Append(DOTween.To(() =>
            {
                return m_CanvasGroup.alpha;
            }, (float a) =>
            {
                m_CanvasGroup.alpha = a;
            }, 0, 3).OnComplete(() =>
            {
                gameObject.SetActive(false);

                if (StepEndCallFunc != null)
                {
                    StepEndCallFunc();
                }
            }));
        }
        else
        {
            seq.AppendInterval(0.1f).OnComplete(() =>
            {
                if (StepEndCallFunc != null)
                {
                    StepEndCallFunc();
                }
            });
        }
    }
}
