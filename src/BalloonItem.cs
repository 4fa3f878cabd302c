/*
 * Stores an integer ID and copies every assigned value onto the linked BalloonStutas component.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class BalloonItem : MonoBehaviour
{
    public BalloonStutas m_Ballon;
    private int m_ID;
    public int ID {
        get {
            return m_ID;
        } 
        set {
            m_ID = value;
            m_Ballon.ID = m_ID;
        } 
    }
}
