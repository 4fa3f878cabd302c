/*
 * Runs a looping horizontal carousel. Each frame it scales and fades every child by its distance
 * from this object's pivot. It wraps children to the other end in the drag direction recorded by
 * OnValueChanged. It reports the child that reaches full size through ChageCallFunc. Drag end and
 * MoveAnimate tween the content to a whole multiple of m_ItemSize.x.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class UIScrollView : MonoBehaviour, IEndDragHandler
{
    public delegate void ChangeCall(GameObject obj);

    public Transform m_Content;
    public float m_MinScale;
    public float m_MaxScale = 1f;
    public float m_MinAlpha;
    public float m_MaxAlpha = 1f;
    public Vector2 m_ItemSize;
    public float m_Time = 1f;
    private float m_Ratio;

    //方向  1为左0为停止-1为右
    private Vector2 m_OldPos;
    /// <summary>
    /// Set only by OnValueChanged; while it stays 0, no child wraps.
    /// </summary>
    private float m_Direction;
    /// <summary>
    /// Counts item steps from the start. The content's target x is m_PositionIndex * m_ItemSize.x.
    /// </summary>
    private int m_PositionIndex = 0;
    public ChangeCall ChageCallFunc;
    private GameObject m_OldSelect = null;

    void Start()
    {
        // This is the scale lost per unit of distance, chosen so a child half the view width away
        // reaches m_MinScale. For example, scales 0.6 to 1 and width 600 give 0.4/300, so a child
        // 150 away gets 0.8. Update needs this value.
        m_Ratio = (m_MaxScale - m_MinScale) / (transform.GetComponent<RectTransform>().sizeDelta.x * 0.5f);
        Update();
    }

    public Transform GetContent()
    {
        return m_Content;
    }

    void Update()
    {
        for (int i = 0; i < m_Content.childCount; i++)
        {
            Transform item = m_Content.GetChild(i);
            // Converts the child's position into this object's space; the x value is its offset
            // from the pivot.
            float scale = m_MaxScale - Mathf.Abs(transform.InverseTransformPoint(item.parent.TransformPoint(item.localPosition)).x) * m_Ratio;
            if (scale <= m_MinScale)
            {
                scale = m_MinScale;
            }
            item.localScale = new Vector3(scale, scale, scale);

            // Alpha falls off with distance the same way and is floored at m_MinAlpha. Every child
            // needs a CanvasGroup.
            float alphaValue = m_MaxScale - Mathf.Abs(transform.InverseTransformPoint(item.parent.TransformPoint(item.localPosition)).x) * m_Ratio;
            if (alphaValue <= m_MinAlpha)
            {
                alphaValue = m_MinAlpha;
            }
            item.GetComponent<CanvasGroup>().alpha = alphaValue;

            // The child's x in the content's parent space, which is what the wrap thresholds
            // compare against.
            float valuex = item.localPosition.x + item.parent.transform.localPosition.x;
            //向右移动
            if (m_Direction < 0)
            {
                // With 5 children 200 wide, a child reaching 800 moves back by 1000, for example
                // from 820 to -180, to rejoin the left end.
                if (valuex >= (m_Content.childCount - 1) * m_ItemSize.x)
                {
                    item.localPosition = new Vector3(item.localPosition.x - m_Content.childCount * m_ItemSize.x, item.localPosition.y, item.localPosition.z);
                }
            }
            else if (m_Direction > 0)
            {
                // Mirrors the rightward case: a child past -200 jumps forward by 1000 to the right
                // end.
                if (valuex <= -1 * m_ItemSize.x)
                {
                    item.localPosition = new Vector3(item.localPosition.x + m_Content.childCount * m_ItemSize.x, item.localPosition.y, item.localPosition.z);
                }
            }

            // The callback fires only on a change to a non-null item. A path of A, then none, then
            // A again reports A twice.
            GameObject select = GetSelectItem();
            if (m_OldSelect != select)
            {
                m_OldSelect = select;
                if (select != null && ChageCallFunc != null)
                {
                    ChageCallFunc(select);
                }
            }

        }

    }

    /// <summary>
    /// pos is ignored; the direction comes from the content's x compared with the last call.
    /// </summary>
    public void OnValueChanged(Vector2 pos)
    {
        Vector3 position = m_Content.localPosition;
        if (position.x < m_OldPos.x)
        {
            m_Direction = 1;
        }
        else if (position.x > m_OldPos.x)
        {
            m_Direction = -1;
        }
        else
        {
            m_Direction = 0;
        }
        m_OldPos = position;
    }

    public int GetCount()
    {
        return m_Content.childCount;
    }

    /// <summary>
    /// 通过判断缩放，获取选择项目
    /// </summary>
    /// <returns></returns>
    private GameObject GetSelectItem()
    {
        for (int i = 0; i < m_Content.childCount; i++)
        {
            Transform item = m_Content.GetChild(i);
            float alphaValue = item.GetComponent<CanvasGroup>().alpha;
            // Picks the first child within 0.1 of full scale and with alpha within 0.1 below
            // m_MaxAlpha. With the ratio example above, that means within 75 units of the pivot.
            if (item.localScale.x >= m_MaxScale - 0.1f)
            {
                if (item.localScale.x <= m_MaxScale && alphaValue <= m_MaxAlpha && alphaValue >= m_MaxAlpha - 0.1f)
                {
                    return item.gameObject;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 专门为人物界面写的函数，其他界面不适用
    /// </summary>
    /// <returns></returns>
    private int GetSelectIndex()
    {
        // With 5 children: index 0 gives 1, -2 gives 3, 1 gives 0 and 3 gives 3.
        if (m_PositionIndex <= 0)
        {
            return (-1 * m_PositionIndex + 1) % m_Content.childCount;
        }

        return (m_Content.childCount - (m_PositionIndex % m_Content.childCount - 1) ) % m_Content.childCount;
    }

    /// <summary>
    /// 移动动画
    /// </summary>
    /// <param name="direction"></param>
    public void MoveAnimate(int direction)
    {
        // A positive direction moves the content right by one item width per step. For example,
        // index 2 at width 200 targets x 400.
        m_PositionIndex = m_PositionIndex + direction;
        float valueX = m_PositionIndex * m_ItemSize.x;
        m_Content.DOLocalMoveX(valueX, m_Time).SetEase(Ease.Linear);
    }

    /// <summary>
    /// 拖拽结束
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        // The cast truncates toward zero, so the fraction keeps the sign of x. For example, x -340
        // at width 200 gives value -1.7 and a fraction of -0.7.
        float value = m_Content.localPosition.x / m_ItemSize.x;
        float valueCurrent = value - (int)value;//获取除去整数的后的剩余值
        //根据剩余值判断移动多少，小于0.5往后退，大于0.5往前进
        float timeScale = m_Time;
        // For x 340, the fraction 0.7 advances to index 2 in 0.3 of m_Time. For x -340, it goes to
        // -2. For x 60, the fraction 0.3 snaps back to 0, also in 0.3 of m_Time.
        if (Mathf.Abs(valueCurrent) >= 0.5f)
        {
            if (m_Content.localPosition.x >= 0)
            {
                //向左拉
                m_PositionIndex = (int)(value - valueCurrent + 1);
            }
            else
            {
                //向右拉
                m_PositionIndex = (int)(value - valueCurrent - 1);
            }

            timeScale = 1 - Mathf.Abs(valueCurrent);
        }
        else
        {
            m_PositionIndex = (int)(value - valueCurrent);
            timeScale = Mathf.Abs(valueCurrent);
        }

        float valueX = m_PositionIndex * m_ItemSize.x;
        m_Content.DOLocalMoveX(valueX, timeScale * m_Time).SetEase(Ease.Linear);
    }
}
