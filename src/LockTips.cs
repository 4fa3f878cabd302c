/*
 * Previews an unlocked item. Start plays the lock sound, loads the prefab at Path from Resources
 * under m_Transform, and places and scales it according to whether the path contains Girl, Balloon
 * or Shield. The use button takes the item ID from the end of Path, selects that item in global
 * data, marks it in the matching shop list, saves both, posts Lock_Change and closes the dialog.
 * Path must be set before Start runs.
 */
using UnityEngine;
using DragonBones;
using Transform = UnityEngine.Transform;

public class LockTips : MonoBehaviour {

    public Transform m_Transform;

    string m_Path;
    public string Path {
        get { return m_Path; }
        set { m_Path = value; }
    }


    // Use this for initialization
    void Start () {

        AudioController.Instance.PlaySound("Lock");

        GameObject go = Resources.Load(m_Path) as GameObject;
        GameObject tgo = Instantiate(go, m_Transform);

        // Of these three, only girl prefabs get an animation started; they are lowered 75 units
        // and shrunk to three quarters.
        if (m_Path.Contains("Girl")) {
			tgo.transform.localPosition = new Vector3 (0, -75, 0);
			tgo.transform.localScale = new Vector3 (0.75f, 0.75f, 1.0f);
            UnityArmatureComponent armature = tgo.GetComponentInChildren<UnityArmatureComponent>();
            armature.animation.Play("normal", -1);
        }else if (m_Path.Contains("Balloon")) {
			tgo.transform.localPosition = new Vector3 (0, 0, 0);
			tgo.transform.localScale = new Vector3 (0.4f, 0.4f, 1.0f);
        } else if (m_Path.Contains("Shield")) {
			tgo.transform.localPosition = new Vector3 (0, 0, 0);
			tgo.transform.localScale = new Vector3 (1.5f, 1.5f, 1.0f);
        }

	
	}
	
    public void ClickedCloseBtn() {
        AudioController.Instance.PlaySound("Back");
        Destroy(gameObject);
    }

    public void ClickedUseBtn() {
 
        AudioController.Instance.PlaySound("Ok1");
        // For example, a path ending in "10002" gives ID 10002; int.Parse throws if those five
        // characters aren't digits, and Substring throws if the path is shorter than five.
        int id = int.Parse(m_Path.Substring(m_Path.Length - 5));
        // The checks run in the same order as in Start, so a path containing several keywords is
        // treated as Girl first.
        if (m_Path.Contains("Girl")) {
            SaveData.Instance.GlobalData.Data.SelectGirl = id;
            SaveData.Instance.GlobalData.Save();

            SaveData.Instance.ShopData.SetCharactersLockWithID(id, true);
            SaveData.Instance.ShopData.SaveCharacters();
        } else if (m_Path.Contains("Balloon")) {
            SaveData.Instance.GlobalData.Data.SelectBalloon = id;
            SaveData.Instance.GlobalData.Save();

            SaveData.Instance.ShopData.SetBalloonLockWithID(id, true);
            SaveData.Instance.ShopData.SaveBalloon();
        } else if (m_Path.Contains("Shield")) {
            SaveData.Instance.GlobalData.Data.SelectShield = id;
            SaveData.Instance.GlobalData.Save();

            SaveData.Instance.ShopData.SetShieldLockWithID(id, true);
            SaveData.Instance.ShopData.SaveShield();
        }

        // Posted after all the saves have finished.
        NotificationCenter.Instance.PostDispatchEvent((uint)EventEnum.Lock_Change);


        Destroy(gameObject);
    }
}
