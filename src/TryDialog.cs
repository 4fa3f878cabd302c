/*
 * Offers a trial of up to three items, a character, a balloon and a shield, whose IDs are set
 * through the properties before Start runs. Start loads the UI prefab for each nonzero ID from
 * Resources and hides the slot for an ID of 0. The try button calls ShowRewadVideo(10), and the
 * Game_Try notice's bool data decides the outcome. True stores all three IDs as the current trials
 * in ConfigData and closes the dialog. Cancel resumes the game and closes it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using DragonBones;
using Transform = UnityEngine.Transform;

public class TryDialog : MonoBehaviour
{
    public Transform m_GirlTransform;

    public Transform m_BalloonTransform;

    public Transform m_ShieldTransform;

    private int m_GirlID;

    private int m_BalloonID;

    private int m_ShieldID;

    public int GirlID
    {
        get
        {
            return m_GirlID;
        }

        set
        {
            m_GirlID = value;
        }
    }

    public int BalloonID
    {
        get
        {
            return m_BalloonID;
        }

        set
        {
            m_BalloonID = value;
        }
    }

    public int ShieldID
    {
        get
        {
            return m_ShieldID;
        }

        set
        {
            m_ShieldID = value;
        }
    }

    void OnEnable()
    {
        NotificationCenter.Instance.AddEventListener((uint)EventEnum.Game_Try, Try);
    }

    void OnDestroy()
    {
        NotificationCenter.Instance.RemoveEventListener((uint)EventEnum.Game_Try);
    }

    private void Try(object data)
    {
        // data must be a bool; true grants the trials and closes the dialog, and the event is
        // tracked either way.
        bool isout = (bool)data;
        // A slot whose ID was 0 copies 0 into its trial field.
        if (isout)
        {
            ConfigData.Instance.TryGirl = m_GirlID;
            ConfigData.Instance.TryBalloon = m_BalloonID;
            ConfigData.Instance.TryShield = m_ShieldID;
            // Destroying runs OnDestroy, which removes the Game_Try listener.
            Destroy(gameObject);
        }
        Platform.TrackEvent(Platform.OneKey_TrackEvent);
    }

    void Start()
    {
        GameObject prefab = null;
        GameObject gameobject = null;

        // An ID of zero means no item for that slot.
        if (m_GirlID != 0)
        {
            // The prefab path is the folder plus the ID, so ID 3 loads "Girl/UI/3".
            prefab = Resources.Load("Girl/UI/" + m_GirlID) as GameObject;
            gameobject = Instantiate(prefab, m_GirlTransform);
            gameobject.transform.localPosition = new Vector3(0, -75, 0);
            gameobject.transform.localScale = new Vector3(0.75f, 0.75f, 1);
            UnityArmatureComponent armature = gameobject.GetComponentInChildren<UnityArmatureComponent>();
            armature.animation.Play("normal", -1);
        }
        else
        {
            m_GirlTransform.gameObject.SetActive(false);
        }

        if (m_BalloonID != 0)
        {
            prefab = Resources.Load("Balloon/UI/" + m_BalloonID) as GameObject;
            gameobject = Instantiate(prefab, m_BalloonTransform);
            gameobject.transform.localPosition = new Vector3(0, 0, 0);
            gameobject.transform.localScale = new Vector3(0.75f, 0.75f, 1);
            // The balloon's scale relative to the slot's parent is 0.75 times the slot's 0.6,
            // which is 0.45.
            m_BalloonTransform.localScale = new Vector3(0.6f, 0.6f, 1);
        }
        else
        {
            m_BalloonTransform.gameObject.SetActive(false);
        }

        if (m_ShieldID != 0)
        {
            prefab = Resources.Load("Shield/UI/" + m_ShieldID) as GameObject;
            gameobject = Instantiate(prefab, m_ShieldTransform);
            gameobject.transform.localPosition = new Vector3(0, 0, 0);
            gameobject.transform.localScale = new Vector3(1.5f, 1.5f, 1);
            // The shield ends at 1.5 times 0.75, which is 1.125 of the slot parent's scale.
            m_ShieldTransform.localScale = new Vector3(0.75f, 0.75f, 1);
        }
        else
        {
            m_ShieldTransform.gameObject.SetActive(false);
        }
    }
    
    public void ClickedCancelBtn()
    {
        GameWorld.Instance.ResumeGame();
        AudioController.Instance.PlaySound("Back");
        Destroy(gameObject);
    }

    public void ClickedTryBtn()
    {
        AudioController.Instance.PlaySound("Ok1");

        Platform.ShowRewadVideo(10);
    }
}
