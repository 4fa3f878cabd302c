/*
 * Drives a black Image fade with DOTween over one second. With IsShow true, it fades from opaque
 * to clear, calls FadeCallFunc(false) and destroys its own object. Otherwise it fades from clear
 * to opaque and calls FadeCallFunc(true). IsShow and FadeCallFunc must be set before Start runs,
 * because Start reads IsShow once to choose the direction.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Fade : MonoBehaviour
{
    private Image m_Image;

    private bool m_IsShow;

    public delegate void FadeCall(bool isshow);
    private FadeCall m_FadeCallFunc;

    public FadeCall FadeCallFunc
    {
        get
        {

            return m_FadeCallFunc;
        }

        set
        {
            m_FadeCallFunc = value;
        }
    }

    public bool IsShow
    {
        get
        {

            return m_IsShow;
        }

        set
        {
            m_IsShow = value;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        m_Image = GetComponent<Image>();

        if(!m_IsShow)
        {
            Hide();

            return;
        }

        Show();
    }

    void Show()
    {
        m_Image.color = new Color(0, 0, 0, 1);

        // SetUpdate(true) runs the tween on unscaled time, so it still plays when Time.timeScale
        // is zero.
        m_Image.DOFade(0, 1).SetUpdate(true).SetEase(Ease.InQuad).OnComplete(() =>
        {
            if (m_FadeCallFunc != null)
            {
                m_FadeCallFunc(false);
            }

            DestroyImmediate(gameObject);
        });
    }

    void Hide()
    {
        m_Image.color = new Color(0, 0, 0, 0);

        m_Image.DOFade(1, 1).SetUpdate(true).SetEase(Ease.InQuad).OnComplete(() =>
        {
            if (m_FadeCallFunc != null)
            {
                m_FadeCallFunc(true);
            }
        });
    }
}
