/*
 * Loads the prefab at Resources path "Protect/<Path>/<ID>" under this object after destroying
 * every existing child. It then deactivates this object, so the loaded item stays hidden until
 * something reactivates it.
 */
using UnityEngine;

public class ProtectStutas : MonoBehaviour {

    public GameObject m_Protect;

    public string Path;

    int m_ID;
    //-------------------------------------
    // Property
    //-------------------------------------
    public int ID {
        get { return m_ID; }
        set { m_ID = value; }
    }




    // Use this for initialization
    void Start () {
        Loading();
    }

    public void Loading() {
        Clear();
        GameObject go = Resources.Load("Protect/" + Path + "/" + m_ID.ToString()) as GameObject;
        m_Protect = Instantiate(go, transform);
		// The instance's parent is this transform, so this deactivates the holder itself.
		m_Protect.transform.parent.gameObject.SetActive(false);
    }



    void Clear() {
        for (int i = 0; i < transform.childCount; i++) {
            Transform obj = transform.GetChild(i);
            Destroy(obj.gameObject);
        }
    }
}
