/*
 * Scrolls this object vertically and recycles its child tiles so they loop, while tweening every
 * child through a list of colors. Each frame Update moves the object by speed times a multiplier.
 * Reset then lifts at most one child that has dropped below minus its own height, by the stacked
 * height of all children summed once in Start. A coroutine advances the color index every
 * m_ColorTime seconds.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class BackGround : MonoBehaviour
{
    public float m_Speed;
    private float m_TotalHeight;

    private int m_ColorIndex;

    public List<Color> m_Color = new List<Color>();
    public float m_ColorTime = 1.0f;


    /// <summary>
    /// Scales m_Speed in Update; it stays 1 except while a SetMultipleRate sequence is running.
    /// </summary>
    private float m_MultipleRate = 1;
    // Start is called before the first frame update
    void Start()
    {
        m_ColorIndex = Random.Range(0, m_Color.Count);
        TotalHeight();
        SetColor();
        StartCoroutine(ChangeColor());
    }

    void TotalHeight()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            m_TotalHeight += child.GetComponent<ObjectAttr>().size.y;
        }


    }


    /// <summary>
    /// Reads three dash-separated durations in seconds, e.g. "0.5-2-1": tween to 10 over 0.5 s,
    /// hold for 2 s, then tween back to 1 over 1 s; input with fewer parts does nothing.
    /// </summary>
    public void SetMultipleRate(string time)
    {
        string[] keys = time.Split('-');
        if(keys.Length >= 3)
        {
            var sq = DOTween.Sequence();
            sq.Append(DOTween.To(() => m_MultipleRate, (v) => m_MultipleRate = v, 10, float.Parse(keys[0])));
            sq.AppendInterval(float.Parse(keys[1]));
            sq.Append(DOTween.To(() => m_MultipleRate, (v) => m_MultipleRate = v, 1, float.Parse(keys[2])));
            sq.SetAutoKill();
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y + m_MultipleRate * m_Speed * Time.deltaTime,
                transform.position.z);
        Reset();
    }

    void Reset()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.position.y <= -child.GetComponent<ObjectAttr>().size.y)
            {
                child.position = new Vector3(child.position.x, child.position.y + m_TotalHeight, child.position.z);
                return;                
            }
        }


    }


    IEnumerator ChangeColor()
    {
        while(true)
        {
            yield return new WaitForSeconds(m_ColorTime);
            m_ColorIndex ++;
            SetColor();

        }
    }

    void SetColor()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (m_Color.Count == 1)
                child.GetComponent<SpriteRenderer>().DOColor(m_Color[0], m_ColorTime);
            else
                child.GetComponent<SpriteRenderer>().DOColor(m_Color[m_ColorIndex % m_Color.Count], m_ColorTime);

        }
    }



}
