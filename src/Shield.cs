/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class Shield : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
