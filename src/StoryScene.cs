/*
 * Plays the story as a chain of UIStep panels and then leaves the scene. Start marks the story as
 * seen in the save, shows the first step and starts the fade. Each step's end callback runs
 * AddStepIndex, which shows the next step or, after the last one, fades out, as the skip button
 * does at once. ShowFadeCallFunc loads a scene only when called with true. It loads HomeScene when
 * LookStory is set, clearing that flag, and SelectScene otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StoryScene : MonoBehaviour
{
    public List<string> m_String = new List<string>();

    public List<UIStep> m_StepList;

    public Text m_BtnText;

    private int m_Index = 0;

    void Start()
    {
        Init();

        ShowStepWithIndex(m_Index);

        UILayer.ShowFade(true, ShowFadeCallFunc);

        SaveData.Instance.GlobalData.Data.StoryStutas = true;
        SaveData.Instance.GlobalData.Save();

        if (ConfigData.Instance.LookStory)
        {
            // When the story is replayed, the button takes the second string from m_String.
            m_BtnText.text = m_String[1];
        }

        AudioController.Instance.PlayMusic("Select", 0, 1, 1);
    }

    private void ShowFadeCallFunc(bool isshow)
    {
        if (isshow)
        {

            if (ConfigData.Instance.LookStory)
            {
                ConfigData.Instance.LookStory = false;
                SceneManager.LoadScene("HomeScene");
            }
            else
            {
                SceneManager.LoadScene("SelectScene");
            }

        }
    }

    private void Init()
    {
        for (int i = 0; i < m_StepList.Count; i++)
        {
            m_StepList[i].StepEndCallFunc = AddStepIndex;
        }
    }

    private void ShowStepWithIndex(int index)
    {
        for (int i = 0; i < m_StepList.Count; i++)
        {
            bool isclear = true;
            // Only the last step gets isClear false, so it stays on screen while the scene fades
            // out.
            if(index == m_StepList.Count - 1)
            {
                isclear = false;
            }

            if (index ==i)
            {
                m_StepList[i].Show(isclear);
            }
        }
    }

    /// <summary>
    /// 添加步骤序数
    /// </summary>
    public void AddStepIndex()
    {
        m_Index++;

        if (m_Index < m_StepList.Count)
        {
            ShowStepWithIndex(m_Index);
        }
        else
        {
            UILayer.ShowFade(false, ShowFadeCallFunc);
        }
    }

    /// <summary>
    /// 点击跳过按钮
    /// </summary>
    public void ClickedSkipBtn()
    {
        AudioController.Instance.PlaySound("Back");

        UILayer.ShowFade(false, ShowFadeCallFunc);
    }
}
