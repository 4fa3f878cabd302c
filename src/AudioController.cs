/*
 * Plays background music and sound effects by clip name, using an inspector-filled clip list whose
 * names are mapped to their list positions. Awake registers the scene instance and builds that
 * name-to-index dictionary, and Start applies the mute flags stored in SaveData. Every play call
 * looks the name up and quietly ignores unknown names. Music uses one AudioSource with DOTween
 * volume fades, while effects use a second source that one-shot and looping sounds share.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

//游戏音效控制器。在这里控制游戏音乐和音效的播放，停止，暂停等功能。
public class AudioController : MonoBehaviour {
    private static readonly object locker = new object();
    //单例
    private static AudioController m_Instance;
    //背景音乐播放器
    public AudioSource m_BGMAudioSource           = null;
    //音效播放器
    public AudioSource m_SoundAudioSource;
    //正在播放的背景音乐名
    private string     m_NowMusic                 = null;
    //用于管理声音列表的名字索引
    private  Dictionary<string, int> m_AudioDictionary = new Dictionary<string, int>();
    //声音列表
    public List<AudioClip> m_AudioClipList = new List<AudioClip>();

    //单例访问
    public static AudioController Instance
    {
        get
        {

            // Returns null when no AudioController exists in the loaded scenes; the lock covers
            // only the search, not the null check before it.
            if (m_Instance == null)
            {
                lock (locker)
                {
                    m_Instance = FindObjectOfType<AudioController>();
                }
            }
            return m_Instance;

        }
    }

    //游戏物体显示后，调用单例模式，初始化音效，并生成字典音效列表，方便通过名字查找声音
    private void Awake() {
        if(m_Instance == null)
        {
            m_Instance = this;
        }
        else if(m_Instance != this)
        {
            // Destroy takes effect at the end of the frame, so the dictionary loop below still
            // runs on the duplicate.
            Destroy(gameObject);
        }

        for (int index = 0; index < m_AudioClipList.Count; index++) {
            string filename = m_AudioClipList[index].name;
            // Dictionary.Add throws on a repeated key, so every clip in the list needs a distinct
            // name; the stored value is the clip's slot, e.g. the clip at slot 2 maps to 2.
            m_AudioDictionary.Add(filename, index);
        }
    }
    //应用存档里的静音设置
    void Start()
    {
        // Needs SaveData.Instance and its GlobalData to be loaded before this Start runs.
        SetMusicMute(SaveData.Instance.GlobalData.Data.MusicMute);
        SetSoundMute(SaveData.Instance.GlobalData.Data.SoundMute);
    }

    //用于进入游戏时播放背景音乐，淡入淡出切换
    public void PlayMusic(string filename, float min = 0, float max = 1, float time = 1) {
        //判断音效名是否存在
        if (m_AudioDictionary.ContainsKey(filename) && m_NowMusic != filename) {
            //如果当前播放的音乐为空，淡入播放背景音乐，否则先淡出再切换
            if (m_NowMusic == null) {
                // First track: start it at volume min and fade to max; with the defaults 0, 1 and
                // 1 the volume rises from 0 to 1 over one second.
                int index = m_AudioDictionary[filename];
                m_BGMAudioSource.clip = m_AudioClipList[index];
                m_BGMAudioSource.Play();
                m_BGMAudioSource.volume = min;

                DOTween.To(() => m_BGMAudioSource.volume, v => m_BGMAudioSource.volume = v, max, time);
                
            }
            else {
                // A track is already set: jump to max, fade to min, and only when that tween
                // completes swap in the new clip and fade back up, so a switch takes twice time in
                // all.
                m_BGMAudioSource.volume = max;
                DOTween.To(() => m_BGMAudioSource.volume, v => m_BGMAudioSource.volume = v, min, time).OnComplete(() => {
                    int index = m_AudioDictionary[filename];
                    m_BGMAudioSource.clip = m_AudioClipList[index];
                    m_BGMAudioSource.Play();

                    DOTween.To(() => m_BGMAudioSource.volume, v => m_BGMAudioSource.volume = v, max, time);
                });
            }

            // Set at once, before any fade finishes, so a repeat call with the same name during
            // the fade is ignored.
            m_NowMusic = filename;
        }
    }

    //播放音效
    public void PlaySound(string filename)
    {
        //判断音效名是否存在
        if (m_AudioDictionary.ContainsKey(filename))
        {

            int index = m_AudioDictionary[filename];
            
            // PlayOneShot leaves the source's clip untouched, so it can overlap a looping sound
            // started by PlaySoundLoop.
            m_SoundAudioSource.PlayOneShot(m_AudioClipList[index]);
        }
    }
    //设置静音
    public void SetMusicMute(bool stutas)
    {
        m_BGMAudioSource.mute = stutas;
    }
    public void SetSoundMute(bool stutas)
    {
        m_SoundAudioSource.mute = stutas;
    }


    //获取当前播放器的静音状况
    public bool GetMusicMute()
    {
        return m_BGMAudioSource.mute;
    }
    public bool GetSoundMute()
    {
        return m_SoundAudioSource.mute;
    }
    //切换当前的静音状态
    public void ChangeMusicMute()
    {
        m_BGMAudioSource.mute = !m_BGMAudioSource.mute;
    }
    public void ChangeSoundMute()
    {
        m_SoundAudioSource.mute = !m_SoundAudioSource.mute;
    }

    //循环播放音效
    public void PlaySoundLoop(string filename) {
        //判断音效名是否存在
        if (m_AudioDictionary.ContainsKey(filename)) {

            int index = m_AudioDictionary[filename];
            m_SoundAudioSource.clip = m_AudioClipList[index];
            // loop stays true on the shared source after this call, and StopSound does not reset
            // it.
            m_SoundAudioSource.loop = true;
            m_SoundAudioSource.Play();
        }
    }

    //停止播放音乐、暂停音乐、恢复音乐、停止音效
    public void StopMusic() {
        // Empty rather than null, so the next PlayMusic takes the fade-out branch rather than the
        // first-track branch.
        m_NowMusic = string.Empty;
        m_BGMAudioSource.Stop();
    }
    public void PasueMusic()
    {
        m_BGMAudioSource.Pause();
    }
    public void ResmaeMusic()
    {
        m_BGMAudioSource.UnPause();
    }
    public void StopSound()
    {
        m_SoundAudioSource.Stop();
    }

    //用于调节背景音乐音量
    public void SetMusicValue(float value)
    {
        // A volume tween still running from PlayMusic keeps writing its own value over this one
        // until it ends.
        m_BGMAudioSource.volume = value;
    }
    //用于调节音效音量
    public void SetSoundValue(float value)
    {
        m_SoundAudioSource.volume = value;
    }
}
