/*
 * Loads the character prefab at Resources path "Girl/<Path>/<ID>" under this object and loops its
 * DragonBones "normal" animation. Earlier children are cleared first, except one named NoClear.
 * Set Path and ID before Start runs, or call Loading again afterwards to swap characters.
 */
using UnityEngine;
using DragonBones;
using Transform = UnityEngine.Transform;

public class GirlStutas : MonoBehaviour {

    public GameObject m_Girl;



    public string Path;

    UnityArmatureComponent m_ArmatureComponent;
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

    public void Loading(string name = "normal") {
        Clear();
        GameObject go = Resources.Load("Girl/" + Path + "/" + m_ID.ToString()) as GameObject;
        m_Girl = Instantiate(go, transform);

        m_ArmatureComponent = m_Girl.GetComponentInChildren<UnityArmatureComponent>();

        

        Play("normal");
    }

    public void Play(string name) {
        // A play count of -1 makes the animation loop indefinitely.
        m_ArmatureComponent.animation.Play(name, -1);
    }

   

    void Clear() {
        for (int i = 0; i < transform.childCount; i++) {
            Transform obj = transform.GetChild(i);
            // Destroy only takes effect at the end of the frame, so childCount and the indices
            // stay stable during this loop.
            if (obj.name != "NoClear")
                Destroy(obj.gameObject);
        }
    }
}
