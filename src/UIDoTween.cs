/*
 * Holds DOTween animations assigned in the inspector and restarts every one of them when RePlay is
 * called.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 玩家动画组建
/// </summary>
public class UIDoTween : MonoBehaviour
{
    public List<DOTweenAnimation> m_Animation = new List<DOTweenAnimation>();

    public void RePlay()
    {
        for (int i = 0; i < m_Animation.Count; i++)
        {
            m_Animation[i].DORestart(false);
        }
    }
}
