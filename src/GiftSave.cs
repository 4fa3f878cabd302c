/*
 * GiftSave pairs an integer index with a reward flag, and GiftSaveData keeps a list of them that
 * is read from and written to GiftData.json under Save_Path. Looking up or setting an index that
 * isn't in the list adds an entry for it, so the list grows in memory and only reaches disk when
 * Save is called.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class GiftSave
{
    private int m_Index;
    private bool m_Reward;
    
    public int Index
    {
        get
        {
            return m_Index;
        }
        set
        {
            m_Index = value;
        }
    }

    public bool Reward
    {
        get
        {
            return m_Reward;
        }
        set
        {
            m_Reward = value;
        }
    }
}


public class GiftSaveData
{
    private List<GiftSave> m_Data = new List<GiftSave>();

    public void ReadJsonData()
    {
        // The directory and file are ensured before reading; a null result keeps the current list,
        // which starts empty.
        IOHelper.CreateDirAndFile(FilePath.Save_Path, FilePath.GiftData_Save_File_Name);
        List<GiftSave> data=IOHelper.ReadSaveData<List<GiftSave>>(FilePath.Save_Path + FilePath.GiftData_Save_File_Name);
        if (data!=null)
        {
            m_Data = data;
        }
    }

    public List<GiftSave> GetData()
    {
        return m_Data;
    }

    public GiftSave GetDataWithIndex(int index)
    {
        foreach (GiftSave gift in m_Data)
        {
            if (gift.Index == index)
            {
                return gift;
            }
        }
        // An unknown index gets a new entry with Reward false, added to the list, so the next Save
        // writes it as well.
        GiftSave save = new GiftSave();
        save.Index = index;
        save.Reward = false;
        m_Data.Add(save);
        return save;
    }
    public void SetRewardWithID(int index, bool stutas)
    {
        foreach (GiftSave gift in m_Data)
        {
            if (gift.Index == index)
            {
                gift.Reward = stutas;
                return;
            }
        }
        GiftSave save = new GiftSave();
        save.Index = index;
        save.Reward = stutas;
        m_Data.Add(save);
        return;
    }

    public void Save()
    {
        IOHelper.WriteData<List<GiftSave>>(FilePath.Save_Path + FilePath.GiftData_Save_File_Name, m_Data);
    }
}
