/*
 * Keeps three separate ShopConfig tables for characters, balloons and shields. Each table is
 * loaded by its own reader from its own config file and served through a list getter and an ID
 * lookup. ConfigData.Init calls all three readers, and a reader that gets null back leaves its
 * table as it was.
 */
using System.Collections.Generic;

public class ShopConfigData
{
    private List<ShopConfig> m_CharactersData = new List<ShopConfig>();
    private List<ShopConfig> m_BalloonData = new List<ShopConfig>();
    private List<ShopConfig> m_ShieldData = new List<ShopConfig>();

    public void ReadJsonDataCharacters()
    {
        List<ShopConfig> data = IOHelper.ReadConfigData<List<ShopConfig>>(FilePath.GameData_Characters_Config_File_Name);
        if (data != null)
        {
            m_CharactersData = data;
        }
    }
    public void ReadJsonDataBalloon()
    {
        List<ShopConfig> data = IOHelper.ReadConfigData<List<ShopConfig>>(FilePath.GameData_Balloon_Config_File_Name);
        if (data != null)
        {
            m_BalloonData = data;
        }
    }
    public void ReadJsonDataShield()
    {
        List<ShopConfig> data = IOHelper.ReadConfigData<List<ShopConfig>>(FilePath.GameData_Shield_Config_File_Name);
        if (data != null)
        {
            m_ShieldData = data;
        }
    }

    public List<ShopConfig> GetDataCharacters()
    {
        // Returns the live list, not a copy, so a caller that edits it changes the table for every
        // other caller.
        return m_CharactersData;
    }
    /// <summary>
    /// Linear scan that returns the first item with the ID, or null; the balloon and shield lookups
    /// below work the same way on their own lists.
    /// </summary>
    public ShopConfig GetDataCharactersWithID(int id)
    {
        foreach (ShopConfig item in m_CharactersData)
        {
            if (item.ID == id)
            {
                return item;
            }
        }
        return null;
    }

    public List<ShopConfig> GetDataBalloon()
    {
        return m_BalloonData;
    }
    public ShopConfig GetDataBalloonWithID(int id)
    {
        foreach (ShopConfig item in m_BalloonData)
        {
            if (item.ID == id)
            {
                return item;
            }
        }
        return null;
    }

    public List<ShopConfig> GetDataShield()
    {
        return m_ShieldData;
    }
    public ShopConfig GetDataShieldWithID(int id)
    {
        foreach (ShopConfig item in m_ShieldData)
        {
            if (item.ID == id)
            {
                return item;
            }
        }
        return null;
    }
}
