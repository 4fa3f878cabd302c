/*
 * Stores an integer ID and copies every assigned value onto the linked GirlStutas component.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CharactersItem : MonoBehaviour
{
    public GirlStutas m_Girl;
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
            m_Girl.ID = m_ID;
        }
    }
}
