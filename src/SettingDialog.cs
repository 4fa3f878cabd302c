/*
 * Toggles music and sound muting: each button flips the AudioController setting, copies the new
 * state into the saved global data, saves it, and swaps the button sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SettingDialog : MonoBehaviour
{
    /// <summary>
    /// Index 0 holds the muted sprite and index 1 the unmuted sprite; m_Sound uses the same order.
    /// </summary>
    public List<Sprite> m_Music;
    public List<Sprite> m_Sound;
    public Image m_MusicImg;
    public Image m_SoundImg;

    /// <summary>
    /// The sprites follow the controller's current state, not the saved data.
    /// </summary>
    private void Start()
    {
        UpdateMusic();
        UpdateSound();
    }

    public void ClickedCloseBtn()
    {
        AudioController.Instance.PlaySound("Back");
        Destroy(gameObject);
    }

    public void ClickedMusicBtn()
    {
        AudioController.Instance.ChangeMusicMute();
        // The state is read back after toggling, so the saved flag matches the controller's real
        // setting.
        SaveData.Instance.GlobalData.Data.MusicMute = AudioController.Instance.GetMusicMute();
        SaveData.Instance.GlobalData.Save();
        UpdateMusic();
    }

    public void ClickedSoundBtn()
    {
        AudioController.Instance.ChangeSoundMute();
        SaveData.Instance.GlobalData.Data.SoundMute = AudioController.Instance.GetSoundMute();
        SaveData.Instance.GlobalData.Save();
        UpdateSound();
    }

    void UpdateMusic()
    {
        if (AudioController.Instance.GetMusicMute())
        {
            m_MusicImg.sprite = m_Music[0];
        }
        else
        {
            m_MusicImg.sprite = m_Music[1];
        }
    }

    void UpdateSound()
    {
        if (AudioController.Instance.GetSoundMute())
        {
            m_SoundImg.sprite = m_Sound[0];
        }
        else
        {
            m_SoundImg.sprite = m_Sound[1];
        }
    }
}
