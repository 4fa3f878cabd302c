/*
 * Path constants: config tables are named under the relative Data/ folder with no extension, while
 * save files are bare .json names that callers join to Save_Path, as GiftSaveData does.
 */
using UnityEngine;


public class FilePath
{
    public static string Config_Path = "Data/";
    /// <summary>
    /// Computed once, when FilePath is first used, because it reads Application.persistentDataPath
    /// in a static initializer.
    /// </summary>
    public static string Save_Path = Application.persistentDataPath + "/Save/";

    public static string GameData_Select_Config_File_Name = Config_Path + "Data_Select";
    public static string GameData_Characters_Config_File_Name = Config_Path + "Data_Characters";
    public static string GameData_Balloon_Config_File_Name = Config_Path + "Data_Balloon";
    public static string GameData_Shield_Config_File_Name = Config_Path + "Data_Shield";

    public static string GameData_Save_File_Name = "GlobalData.json";
    public static string SelectData_Save_File_Name = "SelectData.json";
    public static string CharactersData_Save_File_Name = "CharactersData.json";
    public static string BalloonData_Save_File_Name = "BalloonData.json";
    public static string ShieldData_Save_File_Name = "ShieldData.json";
    public static string GiftData_Save_File_Name = "GiftData.json";
    public static string UnlockTaskData_Save_File_Name = "UnlockTaskData.json";



}
