using UnityEngine;

// The UI camera's image effect: its rendering is not rebuilt, only enabled is used.
public class BloomEffect : MonoBehaviour
{
}
