/*
 * Reset kills tweens, drops the boot object, loads a scene, zeroes the writable static fields of
 * the listed game types and points saves at a new temporary folder. Boot then builds the boot
 * object afresh. Frames advances the engine in fixed steps, and Find searches depth-first under
 * the object named after the active scene. SaveFile and WriteSave use the current test's folder.
 * Parallel runs are off because all of this is process-wide state.
 */
using System;
using System.IO;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Clears the engine and the game's static state between tests, boots the game as HomeScene
/// holds it, runs frames and clicks wired buttons.
/// </summary>
static class TestGame
{
    public static string SaveDir;

    public static void Reset(string scene = "GameScene")
    {
        DOTween.KillAll();
        GameObject boot = GameObject.Find("[DontDestroy]");
        if (boot != null) UnityEngine.Object.DestroyImmediate(boot);
        SceneManager.LoadScene(scene);
        Engine.Step(0);
        Time.timeScale = 1;
        foreach (Type t in new[] { typeof(SaveData), typeof(ConfigData), typeof(NotificationCenter), typeof(DontDestroy), typeof(AudioController), typeof(GameWorld), typeof(UILayer), typeof(ADInterFace), typeof(Platform) })
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Readonly and const fields are left alone; value types get their default (0,
                // false) and references get null, so no flag or instance carries over between
                // tests.
                if (!f.IsInitOnly && !f.IsLiteral) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            }
        }
        // "N" formats the GUID as 32 hex digits without dashes, and a new folder per Reset means
        // no save file carries over.
        SaveDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Application.persistentDataPath = SaveDir;
        FilePath.Save_Path = SaveDir + "/Save/";
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Analytics.Events.Clear();
        Billing.Store.AnswerPaid = false;
    }

    /// <summary>
    /// The boot object: DontDestroy and AudioController with its two sources and clips;
    /// wakesFirst is a script that wakes between them.
    /// </summary>
    public static AudioController Boot(Type wakesFirst = null)
    {
        // The object is built inactive so every component and field is in place before any of them
        // wakes. The tests look up these clip names.
        GameObject boot = new GameObject("DontDestroy");
        boot.SetActive(false);
        boot.AddComponent<DontDestroy>();
        if (wakesFirst != null) boot.AddComponent(wakesFirst);
        AudioController audio = boot.AddComponent<AudioController>();
        audio.m_BGMAudioSource = boot.AddComponent<AudioSource>();
        audio.m_SoundAudioSource = boot.AddComponent<AudioSource>();
        foreach (string clip in new[] { "Select", "Die", "Gem", "Soul", "Ok1", "Ok2", "Back", "Lock" })
        {
            audio.m_AudioClipList.Add(AudioClip.Create(clip, 0, 1, 44100, false));
        }
        boot.SetActive(true);
        Engine.Step(0.02f);
        return audio;
    }

    public static void Frames(float seconds, float step = 0.05f)
    {
        // The 0.0001 margin stops float drift from adding a step: 0.05 added six times can land
        // just under 0.3, which would otherwise run a seventh step.
        for (float t = 0; t < seconds - 0.0001f; t += step) Engine.Step(step);
    }

    public static GameObject Root => GameObject.Find(SceneManager.GetActiveScene().name);

    /// <summary>
    /// The first object of that name under the scene's root, with its path below it.
    /// </summary>
    public static Transform Find(string name, string path = null)
    {
        Transform t = FindIn(Root.transform, name);
        return path == null ? t : t.Find(path);
    }

    static Transform FindIn(Transform t, string name)
    {
        // A pre-order search that checks t itself first and returns the first match, or null if
        // none.
        if (t.name == name) return t;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform found = FindIn(t.GetChild(i), name);
            if (found != null) return found;
        }
        return null;
    }

    public static void Click(string name, string path = null)
    {
        // Invokes the listeners directly, without raycasts or interactable checks.
        Find(name, path).GetComponent<Button>().onClick.Invoke();
    }

    public static string SaveFile(string file) => File.ReadAllText(FilePath.Save_Path + file);

    public static void WriteSave(string file, string json)
    {
        // Reset only chooses the path, so the folder must be created here.
        Directory.CreateDirectory(FilePath.Save_Path);
        File.WriteAllText(FilePath.Save_Path + file, json);
    }
}
