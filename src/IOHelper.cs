using System.IO;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// 文件读写类: save files as JSON on disk, config files as JSON text assets in Resources.
/// </summary>
public class IOHelper
{
    /// <summary>
    /// Creates the directory and an empty file, each only if missing.
    /// </summary>
    public static void CreateDirAndFile(string dir, string file)
    {
        Directory.CreateDirectory(dir);
        if (!File.Exists(dir + file))
        {
            File.WriteAllText(dir + file, "");
        }
    }

    public static bool IsDirectoryExists(string dir)
    {
        return Directory.Exists(dir);
    }

    /// <summary>
    /// A missing or empty file reads as default(T), null for the save classes.
    /// </summary>
    public static T ReadSaveData<T>(string path)
    {
        if (!File.Exists(path))
            return default(T);

        string text = File.ReadAllText(path);
        if (string.IsNullOrWhiteSpace(text))
            return default(T);

        return JsonConvert.DeserializeObject<T>(text);
    }

    public static void WriteData<T>(string path, T data)
    {
        File.WriteAllText(path, JsonConvert.SerializeObject(data));
    }

    /// <summary>
    /// Path is relative to Resources and has no extension; a missing asset reads as default(T).
    /// </summary>
    public static T ReadConfigData<T>(string path)
    {
        TextAsset asset = Resources.Load(path) as TextAsset;
        if (asset == null)
            return default(T);

        return JsonConvert.DeserializeObject<T>(asset.text);
    }
}
