/*
 * Shows a guide overlay with a five-second countdown, or destroys it at once when the saved
 * GuideStutas flag is already false. Start enables the bloom component and starts a linear fill
 * tween and a coroutine that ticks once per second. When the count reaches zero, the flag is saved
 * as false and the close button appears. Closing then resumes the game through GameWorld.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Guide : MonoBehaviour
{
	public BloomEffect m_UICamera;
	public Image m_TimeImage;
	public Text m_TimeText;
	public GameObject m_Close;
	public GameObject m_TouchTips;

	const int m_MaxTime = 5;
	int m_Time;

    // Start is called before the first frame update
    void Start()
    {
		if (SaveData.Instance.GlobalData.Data.GuideStutas == false)
		{
			Destroy(gameObject);
			return;
		}

		Show();

		ShowStartAnimation();

		m_Close.SetActive(false);
		m_TouchTips.SetActive(false);
	}

	void Show()
	{
		m_Time = m_MaxTime;
		m_TimeImage.fillAmount = 1;

		m_UICamera.enabled = true;

		gameObject.SetActive(true);
	}

	void ShowStartAnimation()
	{
		UpdateTimeImage();
		UpdateTimeText();
		StartCoroutine(TimeChange());
	}

	void Hide()
	{
		gameObject.SetActive(false);

		m_UICamera.enabled = false;
	}

	void UpdateTimeImage()
	{
		m_TimeImage.DOFillAmount(0, m_Time).SetUpdate(true).SetEase(Ease.Linear);
	}

	void UpdateTimeText()
	{
		m_TimeText.text = m_Time.ToString();
	}

	/// <summary>
	/// Each run waits one real-time second, decrements the count and restarts itself, so starting
	/// from 5 the text reads 4, 3, 2, 1 and then 0 over five seconds.
	/// </summary>
	IEnumerator TimeChange()
    {
		yield return new WaitForSecondsRealtime(1);

		m_Time--;

		if (m_Time <= 0)
        {
			SaveData.Instance.GlobalData.Data.GuideStutas = false ;
			SaveData.Instance.GlobalData.Save();
			m_Close.SetActive(true);
			m_TouchTips.SetActive(true);
		}
		else
        {
			StartCoroutine(TimeChange());
		}

		UpdateTimeText();
	}

	public void ClickedCloseBtn()
    {
		if (m_Close.activeSelf == false)
			return;

		m_UICamera.enabled = false;
		Destroy(gameObject);

		GameWorld.Instance.ResumeGame();
	}
}
