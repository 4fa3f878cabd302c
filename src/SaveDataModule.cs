/*
 * Persists game progress as separate files through IOHelper: global counters and settings,
 * selection locks, three shop unlock lists, gift states and unlock-task counters. Each holder
 * class reads its file, works on the in-memory copy and writes it back only when its own Save
 * method is called. The SaveData singleton owns one holder of each kind. Its Init must run before
 * any holder is used; it seeds first-launch defaults and clears gift reward flags when the weekday
 * changes. Records are found by a linear scan on ID, and the first match wins.
 */
using System.Collections.Generic;
using UnityEngine;

public class GlobalSave
{
    private int m_SoulCount;
    private int m_GemCount;
    private int m_ShieldCount;
    // 10000 is the girl, balloon and shield that first launch unlocks.
    private int m_SelectGirl = 10000;
    private int m_SelectBalloon = 10000;
    private int m_SelectShield = 10000;
    /// <summary>
    /// Last weekday value seen by Init, kept so that a change of day can reset the gifts.
    /// </summary>
    private int m_WeekDay;
    private bool m_MusicMute;
    private bool m_SoundMute;
    private bool m_GuideStutas;
    private bool m_StoryStutas;
    private bool m_ChapterGuide;

    public int SoulCount { get => m_SoulCount; set => m_SoulCount = value; }
    public int GemCount { get => m_GemCount; set => m_GemCount = value; }
    public int ShieldCount { get => m_ShieldCount; set => m_ShieldCount = value; }
    public int SelectGirl { get => m_SelectGirl; set => m_SelectGirl = value; }
    public int SelectBalloon { get => m_SelectBalloon; set => m_SelectBalloon = value; }
    public int SelectShield { get => m_SelectShield; set => m_SelectShield = value; }
    public int WeekDay { get => m_WeekDay; set => m_WeekDay = value; }
    public bool MusicMute { get => m_MusicMute; set => m_MusicMute = value; }
    public bool SoundMute { get => m_SoundMute; set => m_SoundMute = value; }
    public bool GuideStutas { get => m_GuideStutas; set => m_GuideStutas = value; }
    public bool StoryStutas { get => m_StoryStutas; set => m_StoryStutas = value; }
    public bool ChapterGuide { get => m_ChapterGuide; set => m_ChapterGuide = value; }
}

/// <summary>
/// Wraps one GlobalSave; Data starts with the field defaults and is replaced only by a non-null
/// read.
/// </summary>
public class GlobalSaveData
{
    private GlobalSave m_Data = new GlobalSave();
    
    public GlobalSave Data { get => m_Data; set => m_Data = value; }

    /// <summary>
    /// Creates the save directory and file if needed before reading; when the read yields null, the
    /// current object and its defaults are kept.
    /// </summary>
    public void ReadJsonData()
    {
        IOHelper.CreateDirAndFile(FilePath.Save_Path, FilePath.GameData_Save_File_Name);
        var data = IOHelper.ReadSaveData<GlobalSave>(FilePath.Save_Path + FilePath.GameData_Save_File_Name);
        if (data != null)
        {
            m_Data = data;
        }
    }

    /// <summary>
    /// Changes memory only; a negative count subtracts with no lower bound, and nothing reaches
    /// disk until Save.
    /// </summary>
    public void AddSoul(int count)
    {
        m_Data.SoulCount += count;
    }

    public void AddGem(int count)
    {
        m_Data.GemCount += count;
    }

    public void Save()
    {
        IOHelper.WriteData<GlobalSave>(FilePath.Save_Path + FilePath.GameData_Save_File_Name, m_Data);
    }
}



public class SelectSave
{

    private int m_ID;

    private bool m_Lock;

    public int ID { get => m_ID; set => m_ID = value; }

    public bool Lock { get => m_Lock; set => m_Lock = value; }
}

/// <summary>
/// Lock flags keyed by ID; SetLock updates the first match and appends a record only when no match
/// exists.
/// </summary>
public class SelectSaveData
{

    private List<SelectSave> m_Data = new List<SelectSave>();


    public void ReadJsonData()
    {
        IOHelper.CreateDirAndFile(FilePath.Save_Path, FilePath.SelectData_Save_File_Name);
        var data = IOHelper.ReadSaveData<List<SelectSave>>(FilePath.Save_Path + FilePath.SelectData_Save_File_Name);
        if (data != null)
        {
            m_Data = data;
        }
    }

    /// <summary>
    /// Updates the first record with this ID, or appends a new one if none matches; the change
    /// stays in memory until Save.
    /// </summary>
    public void SetLock(int id, bool stutas)
    {
        foreach (var d in m_Data)
        {
            if (d.ID == id)
            {
                d.Lock = stutas;
                return;
            }
        }

        SelectSave save = new SelectSave();
        save.ID = id;
        save.Lock = stutas;

        m_Data.Add(save);
    }

    /// <summary>
    /// An unknown ID reads as false and, unlike the shop getters, adds no record.
    /// </summary>
    public bool GetLock(int id)
    {
        foreach (var d in m_Data)
        {
            if (d.ID == id)
                return d.Lock;
        }

        return false;
    }

    public void Save()
    {
        IOHelper.WriteData(FilePath.Save_Path + FilePath.SelectData_Save_File_Name, m_Data);
    }



}



public class ShopSave
{
    private int m_ID;

    private bool m_Lock;

    public int ID { get => m_ID; set => m_ID = value; }

    public bool Lock { get => m_Lock; set => m_Lock = value; }
}

/// <summary>
/// Three independent lists, each backed by its own file, sharing identical lookup and save rules.
/// </summary>
public class ShopSaveData
{

    private List<ShopSave> m_CharactersData = new List<ShopSave>();

    private List<ShopSave> m_BalloonData = new List<ShopSave>();

    private List<ShopSave> m_ShieldData = new List<ShopSave>();


    public void ReadJsonDataCharacters()
    {


        IOHelper.CreateDirAndFile(FilePath.Save_Path, FilePath.CharactersData_Save_File_Name);
        var data = IOHelper.ReadSaveData<List<ShopSave>>(FilePath.Save_Path + FilePath.CharactersData_Save_File_Name);
        if (data != null)
        {
            m_CharactersData = data;
        }

    }

    public void ReadJsonDataBalloon()
    {
        IOHelper.CreateDirAndFile(FilePath.Save_Path, FilePath.BalloonData_Save_File_Name);
        var data = IOHelper.ReadSaveData<List<ShopSave>>(FilePath.Save_Path + FilePath.BalloonData_Save_File_Name);
        if (data != null)
        {
            m_BalloonData = data;
        }

    }

    public void ReadJsonDataShield()
    {
        IOHelper.CreateDirAndFile(FilePath.Save_Path, FilePath.ShieldData_Save_File_Name);
        var data = IOHelper.ReadSaveData<List<ShopSave>>(FilePath.Save_Path + FilePath.ShieldData_Save_File_Name);
        if (data != null)
        {
            m_ShieldData = data;
        }

    }


    /// <summary>
    /// Returns the live list, so any edits the caller makes are written by the next SaveCharacters.
    /// </summary>
    public List<ShopSave> GetCharactersData()
    {
        return m_CharactersData;
    }

    /// <summary>
    /// The first record with this ID takes the new flag; otherwise a record is appended with it.
    /// </summary>
    public void SetCharactersLockWithID(int id, bool stutas)
    {
        foreach (var c in m_CharactersData)
        {
            if (c.ID == id)
            {
                c.Lock = stutas;
                return;
            }
        }


        ShopSave data = new ShopSave();
        data.ID = id;
        data.Lock = stutas;
        m_CharactersData.Add(data);

    }

    /// <summary>
    /// Never returns null: a missing ID is appended with Lock false and returned, so the list grows
    /// even on reads, and the new record is written only by SaveCharacters.
    /// </summary>
    public ShopSave GetDataCharactersWithID(int id)
    {
        foreach (var c in m_CharactersData)
        {
            if (c.ID == id)
                return c;
        }

        ShopSave data = new ShopSave();
        data.ID = id;
        data.Lock = false;
        m_CharactersData.Add(data);
        return data;
    }

    public void SaveCharacters()
    {
        IOHelper.WriteData(FilePath.Save_Path + FilePath.CharactersData_Save_File_Name, m_CharactersData);

    }



    /// <summary>
    /// The balloon methods follow the same rules as the character methods, applied to the balloon
    /// list and its file.
    /// </summary>
    public List<ShopSave> GetBalloonData()
    {
        return m_BalloonData;
    }

    public void SetBalloonLockWithID(int id, bool stutas)
    {
        foreach (var c in m_BalloonData)
        {
            if (c.ID == id)
            {
                c.Lock = stutas;
                return;
            }
        }


        ShopSave data = new ShopSave();
        data.ID = id;
        data.Lock = stutas;
        m_BalloonData.Add(data);

    }

    public ShopSave GetDataBalloonWithID(int id)
    {
        foreach (var c in m_BalloonData)
        {
            if (c.ID == id)
                return c;
        }

        ShopSave data = new ShopSave();
        data.ID = id;
        data.Lock = false;
        m_BalloonData.Add(data);
        return data;
    }

    public void SaveBalloon()
    {
        IOHelper.WriteData(FilePath.Save_Path + FilePath.BalloonData_Save_File_Name, m_BalloonData);
    }


    /// <summary>
    /// The shield methods follow the same rules as the character methods, applied to the shield
    /// list and its file.
    /// </summary>
    public List<ShopSave> GetShieldData()
    {
        return m_ShieldData;
    }

    public void SetShieldLockWithID(int id, bool stutas)
    {
        foreach (var c in m_ShieldData)
        {
            if (c.ID == id)
            {
                c.Lock = stutas;
                return;
            }
        }


        ShopSave data = new ShopSave();
        data.ID = id;
        data.Lock = stutas;
        m_ShieldData.Add(data);

    }

    public ShopSave GetDataShieldWithID(int id)
    {
        foreach (var c in m_ShieldData)
        {
            if (c.ID == id)
                return c;
        }

        ShopSave data = new ShopSave();
        data.ID = id;
        data.Lock = false;
        m_ShieldData.Add(data);
        return data;
    }
    public void SaveShield()
    {
        IOHelper.WriteData(FilePath.Save_Path + FilePath.ShieldData_Save_File_Name, m_ShieldData);
    }









}


/// <summary>
/// Progress counter for one unlock task, keyed by ID.
/// </summary>
public class UnLockTaskSave
{
    private int m_ID;

    private int m_Times;

    public int ID { get => m_ID; set => m_ID = value; }
    public int Times { get => m_Times; set => m_Times = value; }
}

public class UnLockTaskSaveData
{

    private List<UnLockTaskSave> m_Data = new List<UnLockTaskSave>();


    public void ReadJsonData()
    {
        IOHelper.CreateDirAndFile(FilePath.Save_Path, FilePath.UnlockTaskData_Save_File_Name);
        var data = IOHelper.ReadSaveData<List<UnLockTaskSave>>(FilePath.Save_Path + FilePath.UnlockTaskData_Save_File_Name);
        if (data != null)
        {
            m_Data = data;
        }
    }

    public List<UnLockTaskSave> GetData()
    {
        return m_Data;
    }

    /// <summary>
    /// Adds to the first record with this ID or creates one; e.g. AddTimes(5, 2) called twice
    /// leaves Times at 4 for ID 5.
    /// </summary>
    public void AddTimes(int id, int times)
    {
        foreach (var d in m_Data)
        {
            if (d.ID == id)
            {
                d.Times += times;
                return;
            }
        }


        UnLockTaskSave save = new UnLockTaskSave();
        save.ID = id;
        save.Times = times;

        m_Data.Add(save);


    }

    /// <summary>
    /// A miss appends a zero record for the ID and returns 0, so later AddTimes calls find and
    /// update that record.
    /// </summary>
    public int GetTimesWithID(int id)
    {
        foreach (var d in m_Data)
        {
            if (d.ID == id)
                return d.Times;
        }


        UnLockTaskSave save = new UnLockTaskSave();
        save.ID = id;
        save.Times = 0;
        m_Data.Add(save);

        return 0;

    }
    public void Save()
    {
        IOHelper.WriteData(FilePath.Save_Path + FilePath.UnlockTaskData_Save_File_Name, m_Data);

    }
}



/// <summary>
/// Lazily created shared holder of every save module; the first read of Instance builds it, and
/// later reads return it.
/// </summary>
public class SaveData
{
    private static SaveData m_Instance;

    private static readonly object locker = new object();

    // 全局数据
    public GlobalSaveData         GlobalData = new GlobalSaveData();
    //选取的Prefab的数据
    public SelectSaveData         SelectData = new SelectSaveData();
    // 商店的数据
    public ShopSaveData           ShopData = new ShopSaveData();
    // 礼包的数据
    public GiftSaveData           GiftData = new GiftSaveData();
    // 任务的数据
    public UnLockTaskSaveData     UnlockTaskData = new UnLockTaskSaveData();



    public static SaveData Instance
    {
        get
        {
            if (m_Instance == null)
            {
                lock (locker)
                {
                    m_Instance = new SaveData();
                }

            }
            return m_Instance;
        }
    }
    public void Init()
    {
        // The directory check has to come before the reads, because each ReadJsonData creates the
        // directory; checked afterwards, it would already exist and first launch could not be
        // detected.
        bool first = false;
        // 判断存档文件夹是否存在 这样判断是第一次打开游戏
        if (!IOHelper.IsDirectoryExists(FilePath.Save_Path))
        {
            first = true;
        }


        GlobalData.ReadJsonData();
        SelectData.ReadJsonData();
        ShopData.ReadJsonDataCharacters();
        ShopData.ReadJsonDataBalloon();
        ShopData.ReadJsonDataShield();
        GiftData.ReadJsonData();
        UnlockTaskData.ReadJsonData();

        // First launch seeds 3 shields, an unlocked selection entry 0, item 10000 unlocked in each
        // shop list, music and sound on and the guide flag set, saving each module after its
        // change.
        if(first)
        {

            GlobalData.Data.ShieldCount = 3;
            GlobalData.Save();


            SelectData.SetLock(0, true);
            SelectData.Save();


            ShopData.SetCharactersLockWithID(10000, true);
            ShopData.SaveCharacters();
            ShopData.SetBalloonLockWithID(10000, true);
            ShopData.SaveBalloon();
            ShopData.SetShieldLockWithID(10000, true);
            ShopData.SaveShield();


            GlobalData.Data.MusicMute = false;
            GlobalData.Data.SoundMute = false;
            GlobalData.Data.GuideStutas = true;
            GlobalData.Save();
        }

        //判断星期几是否变化，如果是，则重置领取礼包的情况
        int weekDay = GetWeekDay();
        // Any difference triggers the reset, not only a later day; e.g. a stored 3 against today's
        // 4 clears every gift's reward flag and stores 4.
        if(GlobalData.Data.WeekDay != weekDay)
        {
            var data = GiftData.GetData();
            for (int i = 0; i < data.Count; i++)
            {
                // Clears the reward flag by each gift's Index, not by its position in the list.
                GiftData.SetRewardWithID(data[i].Index, false);
            }
            GiftData.Save();
            GlobalData.Data.WeekDay = weekDay;
            GlobalData.Save();
        }
    }

    /// <summary>
    /// Uses local time; DayOfWeek maps Sunday to 0 through Saturday to 6.
    /// </summary>
    int GetWeekDay()
    {
        System.DateTime dt = System.DateTime.Now;

        return (int)dt.DayOfWeek;
    }

}
