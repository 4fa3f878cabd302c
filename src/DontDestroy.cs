/*
 * Keeps one object alive across scene loads and uses its first Awake to start the config, save
 * data, ads and game center services. Later copies of the object destroy themselves.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    private static DontDestroy m_DontDestroy = null;
    /// <summary>
    /// Set only after LoadingData returns, so true means every startup call has run.
    /// </summary>
    public static bool IsDontDestroy = false;
    void Awake()
    {
        if (m_DontDestroy == null)
        {
            m_DontDestroy = this;
            m_DontDestroy.name = "[DontDestroy]";
            GameObject.DontDestroyOnLoad(this.gameObject);
            // Only the instance that fills the static slot reaches this, so the startup calls run
            // once.
            LoadingData();
            IsDontDestroy = true;
        }
        else if (m_DontDestroy != this)
        {
            // A copy loaded with a later scene is removed, and the original keeps running.
            GameObject.Destroy(this.gameObject);
        }
    }

    private void LoadingData()
    {
        ConfigData.Instance.Init();
        SaveData.Instance.Init();
        ADInterFace.InitAD();
        Platform.InitGameCenter();
        Platform.LoginGameCenter();
    }
}
