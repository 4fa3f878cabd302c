using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Short tip that fades in, holds, fades out and destroys itself.
/// </summary>
public class TextTips : MonoBehaviour
{
    /// <summary>
    /// Indexes into m_Tips; tip 0 is the "no video ready" tip.
    /// </summary>
    public class Tips
    {
        public const int NotGem = 1;
        public const int NotSoul = 2;
        public const int TryTips = 3;
    }

    public Text m_Text;

    public CanvasGroup m_Group;

    public List<string> m_Tips = new List<string>();

    private int m_Index = 0;

    public int Index
    {
        get
        {
            return m_Index;
        }

        set
        {
            m_Index = value;
        }
    }

    void Start()
    {
        m_Group.alpha = 0;
        // Index must be set before Start and within m_Tips.
        m_Text.text = m_Tips[m_Index];
        Sequence seq = DOTween.Sequence();
        // SetUpdate(true) on the sequence ignores timeScale, so the tip still animates while the
        // game is paused; the tweens nested in it follow the sequence's setting.
        seq.SetUpdate(true);
        seq.Append(m_Group.DOFade(1, 1).SetUpdate(true));
        seq.AppendInterval(1);
        seq.Append(m_Group.DOFade(0, 1).SetUpdate(true)).OnComplete(() =>
            {
                Destroy(gameObject);
            });
    }
}
