/*
 * Keeps one lazily created shared instance that maps numeric event keys to multicast delegates, so
 * senders and listeners meet only through a key. Listeners are added and removed per key, and a
 * key is dropped once its last listener is gone. Posting a key invokes every delegate on it with
 * the data, or with null, and does nothing when the key has no listeners.
 */
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
    private static NotificationCenter m_NotificationCenter = null;
    private static readonly object locker = new object();
    public static NotificationCenter Instance
    {
        get
        {
            if (m_NotificationCenter == null)
            {
                lock (locker)
                {
                    m_NotificationCenter = new NotificationCenter();
                }
            }
            return m_NotificationCenter;
        }
    }

    //<通知中心，委托管理>
    private Dictionary<uint, NotificationDelegate> _EventListeners = new Dictionary<uint, NotificationDelegate>();
    /// <summary>
    /// 注册事件
    /// </summary>
    /// <param name="eventKey">通知ID</param>
    /// <param name="listener">委托方法</param>
    public void AddEventListener(uint eventKey, NotificationDelegate listener)
    {
        if (!HasEventListener(eventKey))
        {
            // Seeding the entry with null is required because += reads the indexer first, and
            // reading a missing key throws.
            _EventListeners[eventKey] = null;
        }
        _EventListeners[eventKey] += listener;
    }
    /// <summary>
    /// 移除事件
    /// </summary>
    /// <param name="eventKey">通知ID</param>
    /// <param name="listener">委托方法</param>
    public void RemoveEventListener(uint eventKey, NotificationDelegate listener)
    {
        if (!HasEventListener(eventKey))
        {
            return;
        }

        // Removes one occurrence of the delegate, so a listener added twice runs twice per post
        // and needs two removals.
        _EventListeners[eventKey] -= listener;
        if (_EventListeners[eventKey] == null)
        {
            RemoveEventListener(eventKey);
        }
    }
    /// <summary>
    /// 取消所有这个事件，不推荐使用慎用！
    /// </summary>
    /// <param name="eventKey"></param>
    public void RemoveEventListener(uint eventKey)
    {
        _EventListeners.Remove(eventKey);
    }
    /// <summary>
    /// 触发事件
    /// </summary>
    /// <param name="eventKey">通知ID</param>
    /// <param name="data">参数</param>
    public void PostDispatchEvent(uint eventKey, object data)
    {
        if (!HasEventListener(eventKey))
            return;
        // Delegates run in the order they were added.
        _EventListeners[eventKey](data);     //执行eventKey这个委托方法
    }
    /// <summary>
    /// 触发事件
    /// </summary>
    /// <param name="eventKey"></param> 
    public void PostDispatchEvent(uint eventKey)
    {
        if (!HasEventListener(eventKey))
            return;
        _EventListeners[eventKey](null);
    }

    //判断是否已经加入了这个事件类型
    public bool HasEventListener(uint eventKey)
    {
        return _EventListeners.ContainsKey(eventKey);
    }
}
