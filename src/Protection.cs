/*
 * Collects Gem- and Soul-tagged triggers that touch this body, plays the matching sound, adds one
 * to the matching GameWorld counter and destroys the collected object. It also exposes its
 * Rigidbody2D and can stop it dead.
 */
using UnityEngine;
using DG.Tweening;

public class Protection : MonoBehaviour
{
    private Rigidbody2D m_Rigidbody;

    public Rigidbody2D GetRigidbody()
    {
        return m_Rigidbody;
    }

    // Start is called before the first frame update
    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// Only valid after Start has cached the Rigidbody2D.
    /// </summary>
    public void RemoveVelocity()
    {
        m_Rigidbody.velocity = Vector2.zero;
        m_Rigidbody.angularVelocity = 0;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Gem")
        {
            AudioController.Instance.PlaySound("Gem");
            GameWorld.Instance.UpdateGemText(1);
            Destroy(col.gameObject);
        }
        else if (col.tag == "Soul")
        {
            AudioController.Instance.PlaySound("Soul");
            GameWorld.Instance.UpdateSoulText(1);
            Destroy(col.gameObject);
        }
    }
}
