/*
 * Switches an Image between its original texture and a grey copy of it. Awake captures the source
 * texture once. Every IsGray assignment then builds a new sprite, destroying the previous
 * generated sprite and any grey texture it owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageGray : MonoBehaviour {

    private bool _IsGray;
    public bool IsGray {
        get { return _IsGray; }
        set {
            _IsGray = value;
            UpdateColor();
        }
    }

    /// <summary>
    /// Luminance weights for red, green and blue; they sum to 1, so white stays white and pure red
    /// (1,0,0) becomes grey 0.299.
    /// </summary>
    Vector3 _NowColor=new Vector3(0.299f,0.587f,0.114f);
    Texture2D _Texture2D;
    // The sprite last made here; it and its grey texture are destroyed when the next update
    // replaces them.
    Sprite _Sprite;

    void Awake() {
        _Texture2D = transform.GetComponent<Image>().sprite.texture;
        UpdateColor();
    }

    void UpdateColor() {
        if (_Sprite != null) {
            // The source texture is still used by the original sprite, so only generated grey
            // textures are destroyed.
            if (_Sprite.texture != _Texture2D) Destroy(_Sprite.texture);
            Destroy(_Sprite);
        }
        if (_IsGray) {
            // GetPixels needs the source texture to be readable.
            Color[] pixels = _Texture2D.GetPixels();
            for (int i = 0; i < pixels.Length; i++) {
                Vector3 vc = new Vector3(pixels[i].r, pixels[i].g, pixels[i].b);
                float value = Vector3.Dot(vc, _NowColor);

            
                pixels[i] = new Vector4(value, value, value, pixels[i].a);
            }

            Texture2D tmp = new Texture2D(_Texture2D.width, _Texture2D.height, TextureFormat.ARGB32, false);
            tmp.SetPixels(pixels);
            tmp.Apply();
            // The sprite covers the whole texture with a centred pivot.
            transform.GetComponent<Image>().sprite = _Sprite = Sprite.Create(tmp, new Rect(0, 0, tmp.width, tmp.height), new Vector2(0.5f, 0.5f));
        } else {
            transform.GetComponent<Image>().sprite = _Sprite = Sprite.Create(_Texture2D, new Rect(0, 0, _Texture2D.width, _Texture2D.height), new Vector2(0.5f, 0.5f));
        }
    }
}
