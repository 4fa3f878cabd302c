/*
 * On Awake, moves every direct child whose name contains "Static" onto layer 9; grandchildren and
 * all other children keep their layer.
 */
using UnityEngine;

public class GroupObstacleAttr : ObjectAttr
{
    public bool IsRemove = false;

    public int soul = 1;

    private void Awake()
    {
        InitLayer();
    }

    void InitLayer()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform c = transform.GetChild(i);
            if(c.name.Contains("Static"))
            {
                c.gameObject.layer = 9;
            }

        }

    }
}
