// The start: does the engine's part for the first scene, HomeScene, and prints what the game loaded.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sixty steps of 1/60 s give Start, Update and any coroutines one second of frames to finish
/// loading before the results are printed.
/// </summary>
class Program
{
    static void Main(string[] args)
    {
        // Root folder for save files: the first command-line argument if one is given, otherwise a
        // balloon-example folder under the system temp directory.
        Application.persistentDataPath = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "balloon-example");
        SceneManager.LoadScene("HomeScene");
        // One frame, so the scene load requested above is applied at the end of the step before
        // anything else is built.
        Engine.Step(0.02f);

        // The boot object as HomeScene holds it: built inactive, so Awake sees its serialized fields.
        GameObject boot = new GameObject("DontDestroy");
        boot.SetActive(false);
        boot.AddComponent<DontDestroy>();
        AudioController audio = boot.AddComponent<AudioController>();
        audio.m_BGMAudioSource = boot.AddComponent<AudioSource>();
        audio.m_SoundAudioSource = boot.AddComponent<AudioSource>();
        foreach (string clip in new[] { "Select", "Die", "Gem", "Soul", "Ok1", "Ok2", "Back", "Lock" })
        {
            // Each clip is silent: zero samples, mono at 44100 Hz. Only the names listed differ.
            audio.m_AudioClipList.Add(AudioClip.Create(clip, 0, 1, 44100, false));
        }
        // Activation now runs Awake, then OnEnable, on each component in the order added, so
        // AudioController already holds both sources and all eight clips; Start waits for the next
        // step.
        boot.SetActive(true);
        for (int i = 0; i < 60; i++)
        {
            Engine.Step(1f / 60);
        }

        ConfigData config = ConfigData.Instance;
        GlobalSave save = SaveData.Instance.GlobalData.Data;
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name + ", boot object: " + GameObject.Find("[DontDestroy]").name);
        Console.WriteLine("config: " + config.SelectData.GetCount() + " stages, " + config.ShopData.GetDataCharacters().Count + " girls, "
            + config.ShopData.GetDataBalloon().Count + " balloons, " + config.ShopData.GetDataShield().Count + " shields");
        Console.WriteLine("save folder: " + FilePath.Save_Path);
        Console.WriteLine("gems: " + save.GemCount + ", souls: " + save.SoulCount + ", shields: " + save.ShieldCount);
        Console.WriteLine("selected: girl " + save.SelectGirl + ", balloon " + save.SelectBalloon + ", shield " + save.SelectShield);
        Console.WriteLine("music muted: " + audio.GetMusicMute() + ", sound muted: " + audio.GetSoundMute() + ", guide on: " + save.GuideStutas);
    }
}
