/*
 * Builds a tab view. Menu child i is paired with page prefab i. Pages are created on first
 * selection, keyed by the menu child's name, and reused afterward. Only the selected page stays
 * active. Start selects tab 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITabPage : MonoBehaviour
{

    /// <summary>
    /// Called once, right after the page is instantiated, with the tab name as obj.
    /// </summary>
    public virtual void CreatePage(object obj)
    {

    }
    /// <summary>
    /// Called with the tab name every time the page is shown, including right after CreatePage.
    /// </summary>
    public virtual void PageChange(object obj)
    {

    }
}

/// <summary>
/// Derives from UITabPage, so a tab view can itself serve as a page inside another tab view.
/// </summary>
public class UITabView : UITabPage
{
    public Transform m_MenuContent;
    public Transform m_PageContent;
    public List<GameObject> m_PagePrefabList = new List<GameObject>();

    /// <summary>
    /// Tabs that share a name share one page; the second such tab shows the first one's page.
    /// </summary>
    private Dictionary<string, GameObject> m_PageDictionary = new Dictionary<string, GameObject>();

    // Use this for initialization
    void Start()
    {
        Init();
    }

    void Init()
    {
        UpdateTabView(0);
    }

    void UpdateTabView(int index)
    {
        for (int i = 0; i < m_MenuContent.childCount; i++)
        {
            Transform child = m_MenuContent.GetChild(i);
            if (i == index)
            {
                // The selected tab is made unclickable, so pressing it again does nothing.
                child.GetComponent<UITabMenu>().SetInteractable(false);
                child.GetComponent<UITabMenu>().ShowLight(true);
                ShowPage(i, child.name);
            }
            else
            {
                child.GetComponent<UITabMenu>().SetInteractable(true);
                child.GetComponent<UITabMenu>().ShowLight(false);
            }
        }
    }
    /// <summary>
    /// If the transform is not a menu child, every tab becomes clickable and unlit, and the pages
    /// stay as they were.
    /// </summary>
    public void UpdateTabView(Transform transform)
    {
        for (int i = 0; i < m_MenuContent.childCount; i++)
        {
            Transform child = m_MenuContent.GetChild(i);
            if (transform == child)
            {
                child.GetComponent<UITabMenu>().SetInteractable(false);
                child.GetComponent<UITabMenu>().ShowLight(true);
                ShowPage(i, child.name);
            }
            else
            {
                child.GetComponent<UITabMenu>().SetInteractable(true);
                child.GetComponent<UITabMenu>().ShowLight(false);
            }
        }
    }
    private void ShowPage(int index, string key)
    {
        if (!m_PageDictionary.ContainsKey(key))
        {
            // A tab without a prefab at its index returns here, before the other pages are hidden,
            // so the previous page stays visible.
            if (index >= m_PagePrefabList.Count)
            {
                return;
            }
            GameObject newPage = Instantiate(m_PagePrefabList[index], m_PageContent);
            // Activated in case the prefab was saved inactive.
            newPage.SetActive(true);
            // The prefab root needs a UITabPage component, or this call throws.
            newPage.GetComponent<UITabPage>().CreatePage(key);
            m_PageDictionary.Add(key, newPage);
        }

        // Hides every other created page, then calls PageChange on the shown page, so a new page
        // gets CreatePage followed by PageChange.
        foreach (KeyValuePair<string, GameObject> de in m_PageDictionary)
        {
            if (de.Key == key)
            {
                de.Value.SetActive(true);
                de.Value.GetComponent<UITabPage>().PageChange(key);
            }
            else
            {
                de.Value.SetActive(false);
            }
        }
    }
}
