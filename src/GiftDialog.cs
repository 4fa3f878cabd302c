/*
 * Plays the back sound and destroys this dialog's object when close is clicked.
 */
using UnityEngine;

public class GiftDialog : MonoBehaviour {
   
    public void ClickedCloseBtn() {

        AudioController.Instance.PlaySound("Back");
        Destroy(this.gameObject);
    }
}
