/*
 * Four Transform slots for a road piece, set from outside and not read here.
 */
using UnityEngine;

public class RoadBase : MonoBehaviour
{
    public Transform EnterCollider;
    public Transform LeaveCollider;
    public Transform StartPostion;
    public Transform EndPostion;
}
