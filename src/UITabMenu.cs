/*
 * Wraps a tab button: it toggles the Button's clickability and the highlight object that marks the
 * selected tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITabMenu : MonoBehaviour
{
    public GameObject m_Light;

    public void SetInteractable(bool stutas)
    {
        GetComponent<Button>().interactable = stutas;
    }

    public void ShowLight(bool stutas)
    {
        m_Light.SetActive(stutas);
    }
}
