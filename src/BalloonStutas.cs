/*
 * Loads a prefab from Resources at Balloon/<Path>/<ID> (for example Path "Red" and ID 3 give
 * "Balloon/Red/3") and instantiates it under this object after destroying its existing children.
 * Start does this once, and Loading can run again after Path or ID change.
 */
using UnityEngine;

public class BalloonStutas : MonoBehaviour
{
    public GameObject m_Balloon;
    public string Path;

    int m_ID;

    public int ID
    {
        get
        {
            return m_ID;
        }
        set
        {
            m_ID = value;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Loading();
    }

    public void Loading()
    {
        Clear();

        var asset = Resources.Load("Balloon/"+ Path + "/" + m_ID.ToString()) as GameObject;

        m_Balloon = Instantiate(asset, transform);
    }

    void Clear()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop.
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform tChild = transform.GetChild(i);

            Destroy(tChild.gameObject);
        }
    }
}
