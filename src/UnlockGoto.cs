/*
 * Plays a sound, requests the home scene and resumes the game. LoadScene completes on the next
 * frame, so ResumeGame runs first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UnlockGoto : MonoBehaviour
{
    public void ClickedOKBtn()
    {
        AudioController.Instance.PlaySound("Ok1");
        SceneManager.LoadScene("HomeScene");
        GameWorld.Instance.ResumeGame();
    }
}
