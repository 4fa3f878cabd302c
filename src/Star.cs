/*
 * Makes every child twinkle forever: each one scales back and forth between its size and a random
 * size over 1 s, and fades its Image to transparent and back over a random 0.5 to 1 s.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Star : MonoBehaviour
{
    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            float scale = Random.Range(0f, 1f);
            float fadeTime = Random.Range(0.5f, 1f);
            Transform child = transform.GetChild(i);
            child.DOScale(scale, 1).SetLoops(-1, LoopType.Yoyo);
            child.GetComponent<Image>().DOFade(0, fadeTime).SetLoops(-1, LoopType.Yoyo);
        }
    }
}
