/*
 * Stores a road's table index and places its enter and leave colliders 3 units inside its start
 * and end points.
 */
using UnityEngine;

public class Road : RoadBase
{
    [HideInInspector]
    public int tableIndex;

    public void Init(int tableIndex)
    {
        this.tableIndex = tableIndex;
        EnterCollider.localPosition = StartPostion.localPosition + new Vector3(3f, 0, 0);
        LeaveCollider.localPosition = EndPostion.localPosition - new Vector3(3f, 0, 0);
    }
}
