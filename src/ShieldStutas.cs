/*
 * Replaces all of its children with the prefab loaded from Resources at "Shield/" + Path + "/" +
 * ID; this runs once on Start and again on each Loading call.
 */
using UnityEngine;
using DG.Tweening;

public class ShieldStutas : MonoBehaviour
{
    public GameObject m_Shield;
    public string Path;
    private int m_ID;
    public int ID { get { return m_ID; } set { m_ID = value; } }


    private void Start()
    {
        Loading();
    }

    public void Loading()
    {
        Clear();
        GameObject prefab = Resources.Load("Shield/" + Path + "/" + m_ID) as GameObject;
        m_Shield = Instantiate(prefab, transform);
    }

    void Clear()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            // Destroy takes effect only at the end of the frame, so childCount stays fixed and the
            // loop reaches every old child.
            Destroy(child.gameObject);
        }
    }
}
