/*
 * One shop item from the characters, balloon or shield config table, with its name, notice text,
 * price data, game mode and unlock settings.
 */
using UnityEngine;

public class ShopConfig
{
    private int m_ID;
    private string m_Name;
    private string m_Notice;
    private int m_PriceType;
    private int m_Price;
    private int m_SaveID;
    private int m_Lock;
    private int m_GameMode;

    /// <summary>
    /// ID is both the lookup key in ShopConfigData and the number appended to the UI path that
    /// JudgeLock returns.
    /// </summary>
    public int ID
    {
        get
        {
            return m_ID;
        }
        set
        {
            m_ID = value;
        }
    }

    public string Name
    {
        get
        {
            return m_Name;
        }
        set
        {
            m_Name = value;
        }
    }

    public string Notice
    {
        get
        {
            return m_Notice;
        }
        set
        {
            m_Notice = value;
        }
    }

    public int PriceType
    {
        get
        {
            return m_PriceType;
        }
        set
        {
            m_PriceType = value;
        }
    }

    public int Price
    {
        get
        {
            return m_Price;
        }
        set
        {
            m_Price = value;
        }
    }
    /// <summary>
    /// SaveID names the unlock task whose count can unlock this item in JudgeLock.JudgeLockStutas.
    /// </summary>
    public int SaveID
    {
        get
        {
            return m_SaveID;
        }
        set
        {
            m_SaveID = value;
        }
    }

    /// <summary>
    /// An integer threshold, unlike the boolean ShopSave.Lock: the item unlocks once the task count
    /// is at least this value.
    /// </summary>
    public int Lock
    {
        get
        {
            return m_Lock;
        }
        set
        {
            m_Lock = value;
        }
    }

    public int GameMode
    {
        get
        {
            return m_GameMode;
        }
        set
        {
            m_GameMode = value;
        }
    }
}
