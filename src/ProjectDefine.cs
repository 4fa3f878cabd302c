/*
 * Holds project-wide ids: the event names passed through notifications, the unlock task numbers,
 * the notification callback signature and the leaderboard id.
 */
using UnityEngine;
/// <summary>
/// 观察者模式事件枚举
/// </summary>
public enum EventEnum
{
    Gift_VideoReward,
    Money_Change,
    Try_Change,
    Try_Girl,
    Try_Balloon,
    Try_Shield,
    Video_Saveme,
    Vide_AddShield,
    Vide_ShowShield,
    Lock_Change,
    Game_Try,
    Pay_Success
}

/// <summary>
/// 解锁任务枚举
/// </summary>
public enum LockTaskID
{
    LockTaskID_Chapter2 = 10000,
    LockTaskID_Chapter3 = 10001,
    LockTaskID_Chapter4 = 10002,
    LockTaskID_AllGems = 10003,
    LockTaskID_Relive = 10004,
    LockTaskID_SingleGems = 10005,
    LockTaskID_SingleSoul = 10006,
    /// <summary>
    /// Values are explicit, so this 10010 sits before 10007 in the list without changing any stored
    /// number.
    /// </summary>
    LockTaskID_SingleScore = 10010,
    LockTaskID_AllDie = 10007,
    LockTaskID_AllSoul = 10008,
    LockTaskID_AllScore = 10009,

}

/// <summary>
/// The payload is an untyped object, so each receiver casts it to what the sender passed.
/// </summary>
public delegate void NotificationDelegate(object data);

public static class GPGSIds
{
    public const string leaderboard_score = ("LEADERBOARD_ID_PLACEHOLDER");
}
