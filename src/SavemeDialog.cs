/*
 * Show activates the dialog's own object; nothing here deactivates it again.
 */
using UnityEngine;

public class SavemeDialog : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }
}
