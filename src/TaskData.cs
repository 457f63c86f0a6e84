/*
 * Describes one level task built by GameTask.GetTask. Clear sets every numeric field to -1 and the
 * point to the origin, and GetTask overwrites only the fields its category uses.
 */
using UnityEngine;

public class TaskData
{
    public TaskCategory m_category;

    public Vector3 m_point;

    public int m_num;

    public float m_amount;

    public float m_depth;

    public int m_specifyRouteWaShuiGou_line;

    public TaskData()
    {
        Clear();
    }

    public void Clear()
    {
        m_category = TaskCategory.None;

        m_point = new Vector3(0, 0, 0);

        m_num = -1;
        m_amount = -1;
        m_depth = -1;

        m_specifyRouteWaShuiGou_line = -1;
    }
}
