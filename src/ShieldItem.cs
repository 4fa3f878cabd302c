/*
 * Stores an integer ID and copies every assigned value onto the linked ShieldStutas component.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class ShieldItem : MonoBehaviour
{
    public ShieldStutas m_Shield;
    private int m_ID;

    public int ID
    {
        get
        {
            return m_ID;
        }
        set
        {
            m_ID = value;
            m_Shield.ID = m_ID;
        }
    }
}
