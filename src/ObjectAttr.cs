/*
 * Data-only component holding an isWorld flag and a default 5.76 by 10.24 size.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ObjectAttr : MonoBehaviour
{
    public bool isWorld = true;
    public Vector2 size = new Vector2(5.76f, 10.24f);
}
