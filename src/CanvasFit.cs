/*
 * Picks how the canvas scaler adapts a 576x1024 design to the device screen, using the screen's
 * width-to-height ratio.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 解决不同手机分辨率导致UI的适配问题
/// </summary>
public class CanvasFit : MonoBehaviour
{
    void Awake()
    {
        //UI分辨率
        float canvas_width = 576;
        float canvas_height = 1024;

        //手机分辨率
        float device_width = 0;
        float device_height = 0;
        float device_ratio = 0;

        device_width = Screen.width;
        device_height = Screen.height;

        float target_ratio = canvas_width / canvas_height;
        float current_ratio = device_width / device_height;
        // device_ratio stays 0 unless the screen is narrower than the design. For example,
        // 1080x2340 gives 0.4615 against 0.5625, so device_ratio becomes about 1.22 and the scaler
        // matches width. A 1080x1920 screen equals the design ratio and leaves it 0.
        if (current_ratio < target_ratio)
        {
            device_ratio = target_ratio / current_ratio;
        }

        CanvasScaler scale = transform.GetComponent<CanvasScaler>();

        // 0 means the screen is at least as wide as the design, so height is matched. Otherwise
        // width is matched, so nothing is cut off at the sides.
        if (device_ratio == 0)
        {
            scale.matchWidthOrHeight = 1f;
        }
        else
        {
            scale.matchWidthOrHeight = 0f;
        }
    }
}
