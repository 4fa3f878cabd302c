/*
 * Loads the select table from its config file and answers count and ID lookups over it.
 */
using System.Collections.Generic;

public class SelectConfigData
{
    private List<SelectConfig> m_Data = new List<SelectConfig>();

    public void ReadJsonData()
    {
        List<SelectConfig> data = IOHelper.ReadConfigData<List<SelectConfig>>(FilePath.GameData_Select_Config_File_Name);
        if (data != null)
        {
            m_Data = data;
        }
    }

    public int GetCount()
    {
        return m_Data.Count;
    }

    /// <summary>
    /// Linear scan that returns the first entry with that ID, or null if none matches.
    /// </summary>
    public SelectConfig GetDataWithID(int id)
    {
        foreach(SelectConfig item in m_Data)
        {
            if(item.ID == id)
            {
                return item;
            }
        }
        return null;
    }
}
