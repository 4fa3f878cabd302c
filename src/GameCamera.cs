/*
 * Fits the orthographic camera so the design width fills the screen at 100 pixels per unit, and
 * puts the view's bottom at the design's bottom.
 */
using UnityEngine;

/// <summary>
/// 镜头控制类，适配不同的分辨率
/// </summary>
[ExecuteInEditMode]
public class GameCamera : MonoBehaviour
{
    public Vector2 m_DesignResolution = new Vector2(576, 1024);

    void Awake()
    {
        float ratio = (float)Screen.width / Screen.height;
        // At 1080x1920 the ratio is 0.5625, which gives size 5.12 and camera y 0.
        float size = m_DesignResolution.x / 100 / (2 * ratio);
        this.transform.position = new Vector3(0, size - m_DesignResolution.y / 100 * 0.5f, -1f);
        this.GetComponent<Camera>().orthographicSize = size;
    }
}
