/*
 * Destroys this object once its world height drops below -20.
 */
using UnityEngine;

public class Gem : MonoBehaviour
{
    virtual public void Update()
    {
        if (transform.position.y < -20)
        {
            Destroy(gameObject);
        }
    }
}
