/*
 * Shows one gift slot: its count and its claimed state, read from saved gift data by m_Index.
 * Clicking get plays a sound and requests a reward video that carries the index, or shows a tip
 * when no video is ready. The Gift_VideoReward listener, added on enable, reacts only to its own
 * index: it marks the save as rewarded, saves it, refreshes the buttons and opens the reward
 * dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GiftItem : MonoBehaviour {
    public int m_Index;
    public int m_GiftType = 5;
    public int m_GiftCount = 5;

    public Text m_CountText;
    public Button m_GetBtn;

    public GameObject m_Get;
    public GameObject m_Done;

    void OnEnable() {
        NotificationCenter.Instance.AddEventListener((uint)EventEnum.Gift_VideoReward, Reward);
    }

    void OnDestroy() {

        NotificationCenter.Instance.RemoveEventListener((uint)EventEnum.Gift_VideoReward);
    }

   
    // Use this for initialization
    void Start () {
        UpdateCount();
        UpdateRewardStutas();
    }

    void UpdateCount() {
        // For example, a count of 5 shows "X5".
        m_CountText.text = "X" + m_GiftCount.ToString();
    }

    void UpdateRewardStutas() {
        GiftSave save = SaveData.Instance.GiftData.GetDataWithIndex(m_Index);
        // Get and Done are shown as opposites, and the button is disabled once the gift is claimed
        // so it can't be requested again.
        m_Get.SetActive (!save.Reward);
        m_Done.SetActive(save.Reward);

        m_GetBtn.interactable = !save.Reward;
    }

    void Reward(object msg) {
 
        // Each enabled item hears the same broadcast, so the payload index picks the one slot that
        // claims it.
        if ((int)msg == m_Index) {
            GiftSave save = SaveData.Instance.GiftData.GetDataWithIndex(m_Index);
            save.Reward = true;
            // Persisted before the status refresh reads the save back.
            SaveData.Instance.GiftData.Save();

            UpdateRewardStutas();

            UILayer.ShowRewardDialog(m_GiftType, m_GiftCount);
        }
        
    }

    IEnumerator Reward(int type, int count) {
        yield return new WaitForSeconds(0.1f);

        UILayer.ShowRewardDialog(type, count);
    }

    public void ClickedGetBtn() {

        AudioController.Instance.PlaySound("Ok1");
        if (Platform.VideoRewardAdIsReady ()) {
           
            // The item index travels with the video request and comes back as the Gift_VideoReward
            // payload.
            Platform.ShowRewadVideo (m_Index);
        }else
            UILayer.ShowTextTips (0);
    }
}
