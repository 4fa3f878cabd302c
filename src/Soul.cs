/*
 * Destroys this object once it has fallen below world height -20.
 */
using UnityEngine;

public class Soul : MonoBehaviour
{
    virtual public void Update()
    {
        if (transform.position.y < -20)
        {
            Destroy(gameObject);
        }
    }
}
