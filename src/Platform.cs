/*
 * Static entry points that route game requests to outside services: Play Games sign-in, Unity
 * Analytics events, store purchases and rewarded video ads. Results come back to the game as
 * NotificationCenter events rather than return values. A rewarded video is a two-step exchange:
 * ShowRewadVideo records which feature asked for it in m_VideoID, and LocalVideoReward later reads
 * that id to choose which event to post.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using GooglePlayGames;
using Billing;

/// <summary>
/// 平台接口类: game center, analytics, payment and reward videos.
/// </summary>
public class Platform
{
    /// <summary>
    /// Event names passed to TrackEvent; these strings are exactly what the analytics service
    /// records.
    /// </summary>
    public const string ShopShow_TrackEvent = "ShopShow";
    public const string ShowGirl_TrackEvent = "ShowGirl";
    public const string ShowBalloon_TrackEvent = "ShowBalloon";
    public const string ShowShield_TrackEvent = "ShowShield";
    public const string GirlTry_TrackEvent = "GirlTry";
    public const string BalloonTry_TrackEvent = "BalloonTry";
    public const string ShieldTry_TrackEvent = "ShieldTry";
    public const string TryShield_TrackEvent = "TryShield";
    public const string OneKey_TrackEvent = "OneKey";

    /// <summary>
    /// The id given to the last ShowRewadVideo; LocalVideoReward posts by it.
    /// </summary>
    private static int m_VideoID;

    public static void InitGameCenter()
    {
        PlayGamesPlatform.Activate();
    }

    public static void LoginGameCenter()
    {
        PlayGamesPlatform.Instance.Authenticate((success) =>
        {
            Debug.Log("LoginGameCenter " + success);
        });
    }

    public static void TrackEvent(string name)
    {
        Analytics.CustomEvent(name);
    }

    public static void TrackEvent(string name, Dictionary<string, string> data)
    {
        // The pairs are copied into a string-to-object dictionary because Analytics.CustomEvent
        // takes its event data in that type; the source keys are already unique, so Add never
        // meets a duplicate.
        Dictionary<string, object> dic = new Dictionary<string, object>();
        foreach (var d in data)
        {
            dic.Add(d.Key, d.Value);
        }
        Analytics.CustomEvent(name, dic);
    }

    /// <summary>
    /// Only a paid answer posts Pay_Success, with the product id as data.
    /// </summary>
    public static void Pay(string id)
    {
        Store.Purchase(id, (paid) =>
        {
            if (paid)
            {
                NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Pay_Success, id);
            }
        });
    }

    public static bool VideoRewardAdIsReady()
    {
        // ShowRewadVideo checks the three ad slots in this same order, so a true result here means
        // it will show one of them.
        return ADInterFace.VideoIsShow() || ADInterFace.VideoIsShow2() || ADInterFace.VideoIsShow3();
    }

    /// <summary>
    /// Shows the first ready video of the three; shows nothing if none is ready.
    /// </summary>
    public static void ShowRewadVideo(int id)
    {
        // The id is stored before any ready check, so it is kept even when no video shows; each
        // new call overwrites it, so only one pending reward is tracked at a time.
        m_VideoID = id;
        if (ADInterFace.VideoIsShow())
        {
            ADInterFace.ShowVideoAd();
        }
        else if (ADInterFace.VideoIsShow2())
        {
            ADInterFace.ShowVideoAd2();
        }
        else if (ADInterFace.VideoIsShow3())
        {
            ADInterFace.ShowVideoAd3();
        }
    }

    /// <summary>
    /// 4, 5, 6: shop trials; 9: shield tips; 10: one-key try; any other id is a gift item's index.
    /// </summary>
    public static void LocalVideoReward(bool rewarded)
    {
        switch (m_VideoID)
        {
            case 4:
                if (rewarded)
                    NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Try_Girl);
                break;
            case 5:
                if (rewarded)
                    NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Try_Balloon);
                break;
            case 6:
                if (rewarded)
                    NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Try_Shield);
                break;
            case 9:
                // Cases 9 and 10 post even when the video was not rewarded and pass the flag
                // along, so listeners can react to a skipped video; every other case posts only on
                // reward.
                NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Vide_ShowShield, rewarded);
                break;
            case 10:
                NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Game_Try, rewarded);
                break;
            default:
                // For example, ShowRewadVideo(7) followed by LocalVideoReward(true) posts
                // Gift_VideoReward with 7; with false, nothing is posted.
                if (rewarded)
                    NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Gift_VideoReward, m_VideoID);
                break;
        }
    }
}
