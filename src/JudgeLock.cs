/*
 * Turns unlock-task progress into unlocked shop items and picks random skins that are still
 * locked. Both methods walk the character, balloon and shield tables from ConfigData.ShopData and
 * read the matching ShopSave records from SaveData, where a ShopSave.Lock of true counts as
 * unlocked.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class JudgeLock
{
    public static string JudgeLockStutas(int id)
    {
        // The count stored for task id is compared with each item's ShopConfig.Lock threshold;
        // e.g. a threshold of 3 unlocks once the count is 3, but not at 2.
        int times= SaveData.Instance.UnlockTaskData.GetTimesWithID(id);


        List<ShopConfig> config = ConfigData.Instance.ShopData.GetDataCharacters();
        for (int i = 0; i < config.Count; i++)
        {
            if (config[i].SaveID == id)
            {
                ShopSave save = SaveData.Instance.ShopData.GetDataCharactersWithID(config[i].ID);
                if (save != null&&config[i].Lock<= times&&save.Lock==false)
                {
                    // Flips the save record in memory and returns at once, so each call unlocks at
                    // most one item, checking characters first, then balloons, then shields; this
                    // method calls no save.
                    save.Lock = true;
                    // The path is the category folder plus the item's config ID, e.g. ID 5 gives
                    // Girl/UI/5.
                    return "Girl/UI/"+ config[i].ID;
                }
            }
        }

        List<ShopConfig> config2 = ConfigData.Instance.ShopData.GetDataBalloon();
        for (int i = 0; i < config2.Count; i++)
        {
            if (config2[i].SaveID == id)
            {
                ShopSave save = SaveData.Instance.ShopData.GetDataBalloonWithID(config2[i].ID);
                if (save != null && config2[i].Lock <= times && save.Lock == false)
                {
                    save.Lock = true;
                    return "Balloon/UI/" + config2[i].ID;
                }
            }
        }

        List<ShopConfig> config3 = ConfigData.Instance.ShopData.GetDataShield();
        for (int i = 0; i < config3.Count; i++)
        {
            if (config3[i].SaveID == id)
            {
                ShopSave save = SaveData.Instance.ShopData.GetDataShieldWithID(config3[i].ID);
                if (save != null && config3[i].Lock <= times && save.Lock == false)
                {
                    save.Lock = true;
                    return "Shield/UI/" + config3[i].ID;
                }
            }
        }


        // Empty means no matching item reached its threshold or every matching item was already
        // unlocked.
        return string.Empty;

    }
    //检测未解锁的皮肤并随机选取一个的ID
    //0代表角色,1代表气球,2代表护盾
    public static int  GetRandomSkin(int type)
    {
        // Stays 0 for a type outside 0 to 2 or when every item of the type is already unlocked.
        int id = 0;
        List<ShopSave> list = new List<ShopSave>();
        if (type==0)
        {
            List<ShopConfig> config = ConfigData.Instance.ShopData.GetDataCharacters();
            for (int i = 0; i < config.Count; i++)
            {
                ShopSave save = SaveData.Instance.ShopData.GetDataCharactersWithID(config[i].ID);
                // Unlike JudgeLockStutas, the record is not null-checked here, so every config ID
                // needs a matching save entry.
                if (!save.Lock)
                {
                    list.Add(save);
                }
            }
            if (list.Count > 0)
            {
                // The int overload of Random.Range excludes the upper bound, so three locked items
                // give an index of 0, 1 or 2; the UnityEngine prefix avoids a clash with
                // System.Random.
                int index = UnityEngine.Random.Range(0, list.Count);
                id = list[index].ID;
            }
            list.Clear();
        }
        if (type == 1)
        {
            List<ShopConfig> config = ConfigData.Instance.ShopData.GetDataBalloon();
            for (int i = 0; i < config.Count; i++)
            {
                ShopSave save = SaveData.Instance.ShopData.GetDataBalloonWithID(config[i].ID);
                if (!save.Lock)
                {
                    list.Add(save);
                }

            }
            if (list.Count>0)
            {
                int index = UnityEngine.Random.Range(0, list.Count);
                id = list[index].ID;
            }

            list.Clear();
        }
        if (type == 2)
        {
            List<ShopConfig> config = ConfigData.Instance.ShopData.GetDataShield();
            for (int i = 0; i < config.Count; i++)
            {
                ShopSave save = SaveData.Instance.ShopData.GetDataShieldWithID(config[i].ID);
                if (!save.Lock)
                {
                    list.Add(save);
                }
            }
            if (list.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, list.Count);
                id = list[index].ID;
            }
            list.Clear();
        }
        return id;
    }
}
