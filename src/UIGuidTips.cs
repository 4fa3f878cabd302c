/*
 * Points the guide at a scene object found by name. ShowTips lowers the previous target's Canvas
 * order to 0. After 0.1 s it gives the new target an override-sorting Canvas at order 9 plus a
 * GraphicRaycaster, so the target draws above other UI and still takes clicks, and then moves the
 * tip marker onto it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIGuidTips : MonoBehaviour
{
    public Transform m_Tips;

    void Start()
    {
        m_Tips.gameObject.SetActive(false);
    }

    private IEnumerator SetPos(GameObject obj)
    {
        yield return new WaitForSeconds(0.1f);
        m_Tips.gameObject.SetActive(true);
        obj.AddComponent<Canvas>().overrideSorting = true;
        obj.GetComponent<Canvas>().sortingOrder = 9;
        obj.AddComponent<UnityEngine.UI.GraphicRaycaster>();
        m_Tips.position = obj.transform.position;
    }

    public void ShowTips(string oldname, string name)
    {
        GameObject oldobj = GameObject.Find(oldname);
        GameObject obj = GameObject. Find(name);
        // Without a target, the guide removes itself.
        if (obj == null)
        {
            Destroy(gameObject);
            return;
        }

        if (oldobj != null)
        {
            oldobj.GetComponent<Canvas>().sortingOrder = 0;
        }

        StartCoroutine(SetPos(obj));
    }

    public void HideTips()
    {
        SaveData.Instance.GlobalData.Data.ChapterGuide = true;
        SaveData.Instance.GlobalData.Save();

        Destroy(gameObject);
    }
}
