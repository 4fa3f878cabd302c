/*
 * Opens dialogs the same way each time. A helper finds the GameObject named like the active scene,
 * loads a prefab by Resources path and instantiates it under that object. It then sets fields on
 * the dialog's component. Each call makes a new instance, except for the guide tips, which are
 * cached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 界面显示类
/// </summary>
public class UILayer
{
    /// <summary>
    /// 显示商店弹窗
    /// </summary>
    public static void ShowShopDialog()
    {
        // The active scene must hold an active GameObject with the scene's exact name. Otherwise
        // Find returns null and reading transform throws.
        GameObject sceneobj = GameObject.Find(SceneManager.GetActiveScene().name);
        // The path is relative to a Resources folder and has no extension. A wrong path yields
        // null, and Instantiate then throws.
        GameObject prefab = Resources.Load("Shop/ShopDialog") as GameObject;
        // Calling this twice stacks two shop dialogs under the same parent.
        GameObject.Instantiate(prefab, sceneobj.transform);
    }
    /// <summary>
    /// 显示设置弹窗
    /// </summary>
    public static void ShowSettingsDialog()
    {
        GameObject sceneobj = GameObject.Find(SceneManager.GetActiveScene().name);
        GameObject prefab = Resources.Load("Settings/SettingsDialog") as GameObject;
        GameObject.Instantiate(prefab, sceneobj.transform);
    }

    /// <summary>
    /// 显示礼品弹窗
    /// </summary>
    public static void ShowGiftDialog()
    {
        GameObject sceneobj = GameObject.Find(SceneManager.GetActiveScene().name);
        GameObject prefab = Resources.Load("Gift/GiftDialog") as GameObject;
        GameObject.Instantiate(prefab, sceneobj.transform);
    }

    /// <summary>
    /// 显示钻石商店弹窗
    /// </summary>
    public static void ShowGemShopDialog()
    {
        GameObject sceneobj = GameObject.Find(SceneManager.GetActiveScene().name);
        GameObject prefab = Resources.Load("Shop/GemShopDialog") as GameObject;
        GameObject.Instantiate(prefab, sceneobj.transform);
    }
    /// <summary>
    /// 显示奖励界面
    /// </summary>
    public static void ShowRewardDialog(int type, int count)
    {
        // The lettered logs trace each step in order, so the last letter printed shows how far the
        // call got.
        Debug.Log("A");
        GameObject sceneobj = GameObject.Find(SceneManager.GetActiveScene().name);
        Debug.Log("B");
        GameObject prefab = Resources.Load("Reward/RewardDialog") as GameObject;
        Debug.Log("C");
        GameObject go = GameObject.Instantiate(prefab, sceneobj.transform);
        Debug.Log("D");
        // Instantiate already runs Awake and OnEnable on the dialog, so Type and Count are only
        // visible from Start or later.
        go.GetComponent<RewardDialog>().Type = type;
        Debug.Log("E");
        go.GetComponent<RewardDialog>().Count = count;
        Debug.Log("F");
    }

    public static void ShowFade(bool isshow, Fade.FadeCall call)
    {
        GameObject sceneobj = GameObject.Find(SceneManager.GetActiveScene().name);
        GameObject prefab = Resources.Load("Fade") as GameObject;
        GameObject go = GameObject.Instantiate(prefab, sceneobj.transform);
        // The flag and callback are set after Awake, so Fade must read them no earlier than Start.
        go.GetComponent<Fade>().IsShow = isshow;
        go.GetComponent<Fade>().FadeCallFunc = call;
    }
    /// <summary>
    /// 显示文本提示，一定要在 TextTips界面显示
    /// </summary>
    public static void ShowTextTips(int index)
    {
        GameObject sceneobj = GameObject.Find(SceneManager.GetActiveScene().name);
        GameObject prefab = Resources.Load("TextTips/TextTips") as GameObject;
        GameObject go = GameObject.Instantiate(prefab, sceneobj.transform);
        // The tip shown is chosen by Index, which is set after the instance exists, as with the
        // other dialogs.
        go.GetComponent<TextTips>().Index = index;
    }

    public static void ShowLockTips(string path)
    {
        GameObject sceneobj = GameObject.Find(SceneManager.GetActiveScene().name);
        GameObject prefab = Resources.Load("LockTips/LockTips") as GameObject;
        GameObject go = GameObject.Instantiate(prefab, sceneobj.transform);
        // The path string is handed to LockTips unchanged.
        go.GetComponent<LockTips>().Path = path;
    }
    /// <summary>
    /// 显示角色试用
    /// </summary>
    public static void ShowTryDialog(int girl, int balloon,int shield)
    {
        GameObject sceneobj = GameObject.Find(SceneManager.GetActiveScene().name);
        GameObject prefab = Resources.Load("TryDialog/TryDialog") as GameObject;
        GameObject go = GameObject.Instantiate(prefab, sceneobj.transform);
        // The three ids are written one by one on the same component.
        go.GetComponent<TryDialog>().GirlID = girl;
        go.GetComponent<TryDialog>().BalloonID = balloon;
        go.GetComponent<TryDialog>().ShieldID = shield;

    }

    public static void ShowShieldTips()
    {
        GameObject sceneobj = GameObject.Find(SceneManager.GetActiveScene().name);
        GameObject prefab = Resources.Load("ShieldTipsDialog/ShieldTipsDialog") as GameObject;
        GameObject.Instantiate(prefab, sceneobj.transform);
    }

    /// <summary>
    /// Caches the one guide tips instance, so repeated calls share it.
    /// </summary>
    public static UIGuidTips GuideTips = null;
    public static UIGuidTips ShowGuidedTips()
    {
        GameObject sceneobj = GameObject.Find(SceneManager.GetActiveScene().name);
        GameObject prefab = Resources.Load("GuidTips") as GameObject;
        // If the scene owning the cached instance was unloaded, Unity's null check treats the
        // destroyed object as null, and a fresh one is created.
        if (GuideTips == null)
        {
           GameObject go= GameObject.Instantiate(prefab, sceneobj.transform);
            GuideTips = go.GetComponent<UIGuidTips>();
        }
        return GuideTips;
    }

    public static void ShowUnlockGoto()
    {
        GameObject sceneobj = GameObject.Find(SceneManager.GetActiveScene().name);
        GameObject prefab = Resources.Load("UnlockGoto") as GameObject;
        GameObject.Instantiate(prefab, sceneobj.transform);
    }
}
