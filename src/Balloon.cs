/*
 * Handles the balloon hitting anything tagged Obstacle. Nothing happens while the shield object is
 * active. Otherwise it plays the death sound and either pauses and shows the save-me dialog when a
 * rewarded video is ready or loads the result scene, and in both cases counts the death.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Balloon : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.transform.tag == "Obstacle")
        {
            if (GameWorld.Instance.Protect.activeSelf)
            {

            }
            else
            {
                AudioController.Instance.PlaySound("Die");

                if(Platform.VideoRewardAdIsReady())
                {
                    GameWorld.Instance.PauseGame();
                    GameWorld.Instance.SavemeDialog.Show();
                }
                else
                {
                    SceneManager.LoadScene("ResultScene");
                }

                ConfigData.Instance.DieTimes ++;
                ConfigData.Instance.AllDieTimes ++;
            }
        }
    }
}
